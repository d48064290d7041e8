/*
 * Drives a multi-part boss enemy as a state machine whose current and previous states live in
 * AngryChefGame.PlayerVariable. SetProperty builds the head, eleven body sprites, three bullets
 * and a knife as children of this layer. Each frame, Update advances BossCurrentState through the
 * appear, gear, arm-swing, arm-explosion, bomb-throwing, body-collapse and flee phases, and runs
 * bullets, the knife and hit flashes beside the switch. ComeBack resumes a boss carried over from
 * an earlier level, and ChangeBossState starts its retreat. SetProperty must run before Update or
 * Draw, since both use the sprites and arrays it creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using AngryChef.Screens;
using AEMobile.Android.GameFramework;
using AngryChef.Helpers;
using AEMobile.Android.GameFramework.Input.Touch;
using AEMobile.Android.GameFramework.Sprite;
using AngryChef.Bases;
using AngryChef.Common;
using AngryChef.Effects;
using AngryChef.Enums;
using Microsoft.Xna.Framework.Audio;

namespace AngryChef.Sprites
{
    /// <summary>
    /// Extends the framework Layer. Ordinary parts are added with AddChild, so base.Update and
    /// base.Draw handle them. The arm and body explosion sprites are kept in separate arrays and
    /// are updated and drawn by hand after the base calls, which puts them on top of the boss.
    /// </summary>
    public class BossSprite : AEMobile.Android.GameFramework.UI.Layer
    {
        /// <summary>
        /// The owning screen. It supplies every texture through Get with the "Boss" group, the chef
        /// sprite's side for bomb aiming, and the IsActive gate checked by Update and Draw.
        /// </summary>
        PlayScreen PlayScreen = null;
        /// <summary>
        /// Created over the game's service provider with the root "Content". UnloadContent releases
        /// whatever it holds.
        /// </summary>
        ContentManager contentManager = null;
        /// <summary>
        /// Frame counter for the idle bob near the end of Update. It wraps at 10, and each wrap
        /// flips the sign of AddPosNum.
        /// </summary>
        int MoveTime = 0;

        /// <summary>
        /// Only stores the screen and creates the content manager. No sprite or array exists until
        /// SetProperty runs, so SetProperty has to be called before the first Update or Draw.
        /// </summary>
        public BossSprite(PlayScreen playScreen)
        {
            PlayScreen = playScreen;
            contentManager = new ContentManager(((PlayScreen.Context as AngryChefGame).Services), "Content");
        }

        /// <summary>
        /// Removes the child sprites first, then stops the boss music, then unloads the content
        /// manager, and only after that runs the base layer's own unload.
        /// </summary>
        public override void UnloadContent()
        {
            Clear();
            AudioHelper.StopBOSSBGM();

            contentManager.Unload();
            base.UnloadContent();
        }

        /// <summary>
        /// Builds or rebuilds the whole boss and resets its timers. The layer is 480 by 800 and
        /// starts at (0, -800), a full height above the screen. The ToAppear case then slides it
        /// down 10 px per frame, so Y reaches 0 eighty frames after its 2 s wait.
        /// </summary>
        public void SetProperty()
        {
            ZIndex = 4;
            Visible = true;
            Height = 800;
            Width = 480;
            Position = new Vector2(0, -Height);
            // Two separate coin flips are made here, so the swinging limb side and the bullet side
            // are chosen independently of each other.
            IsLeftLimb = GetLeftOrRight();
            IsLeftBullet = GetLeftOrRight();
            DelayTimeForChangeState = 0;
            DelayTimeForShowBullet = 0;
            DelayTimeForShowBomb = 0;
            // Every new boss starts in ToAppear. The restore block below changes only
            // BossLatestState, which ToAppear switches to at its end when IsComeBack is set.
            AngryChefGame.PlayerVariable.BossCurrentState = BossState.ToAppear;
            IsPlayWarningSound = false;

            // Update moves this knife to (240, 560) and shows it whenever
            // PlayerVariable.IsKnifeShow is set.
            us_knife = new MyUserSpriteBase(PlayScreen.Get<Texture2D>("Boss", "BOSS_KILL_KNIFE"),
                new Point(1, 1), new Point(0, 0), 1, false);

            // The head is anchored at (239, 184), and every body part below is placed at an offset
            // from this position. A tick is 100 ns, so 833333 ticks is about 0.083 s per animation
            // frame.
            us_BossHead = new MyUserSpriteBase(PlayScreen.Get<Texture2D>("Boss", "BOSS_SMOKING_HEAD"), new Point(5, 3), new Vector2(239, 184))
            {
                IsFrameLoop = true,
                TimeSpanPerFrame = TimeSpan.FromTicks(833333)
            };

            // The rest of the class relies on this fixed index layout. Indices 0–2 are the
            // hindlimb, forelimb and gear used while IsLeftLimb is true, 3–5 are the mirrored set,
            // 6 is the body, 7–10 are the pieces that fall in ToBodyToDrop, and ChangeBombState
            // appends index 11 later. Subtracting a negative offset adds it: index 1 sits at
            // (239+133, 184+145) = (372, 329), which is the frame-0 entry in
            // ChangeForelimbPosition. Index 6 lands at (241, 206), the point where the collapse
            // shake starts and ends.
            us_BossBody = new List<MyUserSpriteBase>(new MyUserSpriteBase[]
            {
                //Index 0
                new MyUserSpriteBase(PlayScreen.Get<Texture2D>("Boss", "BOSS_RIGHT_HINDLIMB"), 
                new Point(7, 1), us_BossHead.Position - new Vector2(-120, -112), SpriteEffects.FlipHorizontally) 
                {IsFrameLoop = false,
                TimeSpanPerFrame = TimeSpan.FromSeconds(0.08)},
                //Index 1
                new MyUserSpriteBase(PlayScreen.Get<Texture2D>("Boss", "BOSS_LEFT_FORELIMB"),
                us_BossHead.Position - new Vector2(-133, -145)),
                //Index 2
                new MyUserSpriteBase(PlayScreen.Get<Texture2D>("Boss", "BOSS_GEAR"),
                us_BossHead.Position - new Vector2(-133, -145) + new Vector2(14, -104)),
                
                //Index 3
                new MyUserSpriteBase(PlayScreen.Get<Texture2D>("Boss", "BOSS_RIGHT_HINDLIMB"),
                new Point(7, 1), us_BossHead.Position - new Vector2(119, -112)){
                IsFrameLoop = false,
                TimeSpanPerFrame = TimeSpan.FromSeconds(0.08)
                },
                //Index 4
                new MyUserSpriteBase(PlayScreen.Get<Texture2D>("Boss", "BOSS_LEFT_FORELIMB"),
                us_BossHead.Position - new Vector2(132, -145), SpriteEffects.FlipHorizontally),
                //Index 5
                new MyUserSpriteBase(PlayScreen.Get<Texture2D>("Boss", "BOSS_GEAR"),
                us_BossHead.Position - new Vector2(132, -145) - new Vector2(14, 104)),

                //Index 6
                new MyUserSpriteBase(PlayScreen.Get<Texture2D>("Boss", "BOSS_BODY"), 
                us_BossHead.Position - new Vector2(-2, -22)),
                
                //Index 7
                new MyUserSpriteBase(PlayScreen.Get<Texture2D>("Boss", "BOSS_LEFT"),
                us_BossHead.Position - new Vector2(51, -24)),

                //Index 8
                new MyUserSpriteBase(PlayScreen.Get<Texture2D>("Boss", "BOSS_RIGHT"),
                us_BossHead.Position - new Vector2(-102, -26)),

                //Index 9
                new MyUserSpriteBase(PlayScreen.Get<Texture2D>("Boss", "BOSS_BOTTOM"),
                us_BossHead.Position - new Vector2(7, -90)),

                //Index 10
                new MyUserSpriteBase(PlayScreen.Get<Texture2D>("Boss", "BOSS_CHIMNEY"),
                us_BossHead.Position - new Vector2(-66, -129)),
                
            });

            // Three bullet sprites make up one volley. Their start position depends on
            // IsLeftBullet, and only the non-left set is flipped horizontally.
            us_Bullet = new MyUserSpriteBase[3];

            if (IsLeftBullet)
            {
                for (int i = 0; i < us_Bullet.Length; i++)
                {
                    us_Bullet[i] = new MyUserSpriteBase(PlayScreen.Get<Texture2D>("Boss", "BOSS_BULLET"),
                        new Point(1, 1), new Point(0, 0), 1, false);
                    // SetProperty starts the bullets at LeftBulletPosition or RightBulletPosition.
                    // ComeBack and each volley reset in Update use the Bezier start positions from
                    // Config instead.
                    us_Bullet[i].Position = Config.LeftBulletPosition;
                    us_Bullet[i].CollisionOffset = 5;
                }
            }
            else
            {
                for (int i = 0; i < us_Bullet.Length; i++)
                {
                    us_Bullet[i] = new MyUserSpriteBase(PlayScreen.Get<Texture2D>("Boss", "BOSS_BULLET"),
                        new Point(1, 1), new Point(0, 0), 1, false);
                    us_Bullet[i].MirrorEffect = SpriteEffects.FlipHorizontally;
                    us_Bullet[i].Position = Config.RightBulletPosition;
                    us_Bullet[i].CollisionOffset = 5;
                }
            }

            // Only the knife, body parts, head and bullets become children here. The bomb sprites
            // join later through ChangeBombState, and the explosion sprites made in Update never
            // join, which is why Update and Draw handle those separately.
            AddChild(us_knife);

            for (int i = 0; i < us_BossBody.Count; i++)
            {
                AddChild(us_BossBody[i]);
            }

            AddChild(us_BossHead);

            for (int i = 0; i < us_Bullet.Length; i++)
            {
                AddChild(us_Bullet[i]);
            }

            //過關讀入前一個boss被打斷的狀態
            if (AngryChefGame.PlayerVariable.IsBossOnActivated)
            {
                // Restores damage from a boss that survived the previous level. A missing arm set
                // is hidden and disabled, and IsLeftLimb points at the other side. If both arms
                // are missing, the second check runs last and IsLeftLimb ends true, but ComeBack
                // then finds both forelimbs hidden and resumes in ToBomb.
                if (AngryChefGame.PlayerVariable.IsBossLeftArmMissing)
                {
                    IsLeftLimb = false;
                    us_BossBody[0].Visible = false; us_BossBody[1].Visible = false; us_BossBody[2].Visible = false;
                    us_BossBody[0].Enabled = false; us_BossBody[1].Enabled = false; us_BossBody[2].Enabled = false;
                }

                if (AngryChefGame.PlayerVariable.IsBossRightArmMissing)
                {
                    IsLeftLimb = true;
                    us_BossBody[3].Visible = false; us_BossBody[4].Visible = false; us_BossBody[5].Visible = false;
                    us_BossBody[3].Enabled = false; us_BossBody[4].Enabled = false; us_BossBody[5].Enabled = false;
                }

                // ComeBack reads the body, head and bullet sprites created above, so this call
                // must stay after them. It also resets the bullet arrays, which are set again just
                // below.
                ComeBack();
            }
            else
            {
                // For a fresh boss, health grows by half of the base 10 for each earlier kill and
                // is truncated to an int. BossKillCount 0 gives 10, 1 gives 15, and 3 gives 10 ×
                // 2.5 = 25.
                AngryChefGame.PlayerVariable.BossLatestState = BossState.ToAppear;
                AngryChefGame.PlayerVariable.BossResidualBlood =
                    (int)(10f * (1f + AngryChefGame.PlayerVariable.BossKillCount * 0.5f));
            }

            // Each array must hold three entries to match us_Bullet. Update indexes them by
            // bullet, and Draw reads IsBulletCollision on every call, even when nothing collided.
            IsBulletInstance = new bool[]{false, false, false};
            IsBulletCollision = new bool[]{false, false, false};
            BulletParticleLiveTime = new float[]{0, 0, 0};
            BulletCollisionPos = new Vector2[]{Vector2.Zero, Vector2.Zero, Vector2.Zero};
            BulletParticle = new ParticleSystem[3];
        }

        /// <summary>
        /// Saves the old current state as BossLatestState and sets the new one. It always raises
        /// IsToUpAsChefDeath, so every call starts the retreat handled at the end of Update: a
        /// pending bomb explodes and the layer rises 20 px per frame until Y reaches -800, then
        /// hides. ComeBack clears the flag again.
        /// </summary>
        public void ChangeBossState(BossState state)
        {
            AngryChefGame.PlayerVariable.BossLatestState = AngryChefGame.PlayerVariable.BossCurrentState;
            AngryChefGame.PlayerVariable.BossCurrentState = state;
            IsToUpAsChefDeath = true;
        }

        //過關時如果boss還存在會撥放才回來坦克上的節目
        public void ComeBack()
        {
            // Replays the entrance and then resumes from the state saved in BossLatestState. The
            // last step of ToAppear copies that state into BossCurrentState because IsComeBack is
            // set here.
            Visible = true;
            IsComeBack = true;
            IsToUpAsChefDeath = false;
            DelayTimeForChangeState = 0;
            AngryChefGame.PlayerVariable.BossCurrentState = BossState.ToAppear;
            IsPlayWarningSound = false;

            // Maps the saved state to a resume point. Arm phases restart at ToGears with the limbs
            // back at frame 0, and bomb phases restart at ToBomb with a fresh throw cycle. The
            // last three states leave BossLatestState as it was.
            switch (AngryChefGame.PlayerVariable.BossLatestState)
            {
                case BossState.ToAppear:
                    AngryChefGame.PlayerVariable.BossLatestState = BossState.ToGears;
                    break;

                case BossState.ToGears:
                case BossState.ToArmToDown:
                case BossState.ToArmToUp:
                case BossState.ToArmToDrop:
                    // Only an arm set whose forelimb is still visible is reset. The positions
                    // repeat the SetProperty offsets, which gives (372, 329) for the left forelimb
                    // and (107, 329) for the right.
                    if (us_BossBody[1].Visible)
                    {
                        us_BossBody[0].CurrentFrame = Point.Zero;
                        us_BossBody[1].Position = us_BossHead.Position - new Vector2(-133, -145);
                        us_BossBody[2].Position = us_BossHead.Position - new Vector2(-133, -145) + new Vector2(14, -104);
                    }

                    if (us_BossBody[4].Visible)
                    {
                        us_BossBody[3].CurrentFrame = Point.Zero;
                        us_BossBody[4].Position = us_BossHead.Position - new Vector2(132, -145);
                        us_BossBody[5].Position = us_BossHead.Position - new Vector2(132, -145) - new Vector2(14, 104);
                    }

                    // With both forelimbs gone, the boss can only throw bombs. The null and count
                    // checks keep ChangeBombState from running when the throw sprite and all three
                    // bomb sprites already exist, because each call creates new bomb sprites.
                    if (!us_BossBody[1].Visible && !us_BossBody[4].Visible)
                    {
                        AngryChefGame.PlayerVariable.BossLatestState = BossState.ToBomb;

                        if (us_BossBody.Count == 11 || us_Bomb == null || us_BombFire == null || us_BombExplosion == null)
                        {
                            ChangeBombState();
                        }
                    }
                    else
                    {
                        AngryChefGame.PlayerVariable.BossLatestState = BossState.ToGears;
                    }
                    break;

                case BossState.ToBomb:
                case BossState.ToBombBoss:
                    if (us_BossBody.Count == 11 || us_Bomb == null || us_BombFire == null || us_BombExplosion == null)
                    {
                        ChangeBombState();
                    }

                    // The check above makes sure us_Bomb exists at this point. Clearing
                    // IsRadBombShowTime makes the next ToBomb frame draw a new 2–3 s wait before
                    // the next throw.
                    us_Bomb.Visible = false;
                    DelayTimeForShowBomb = 0;
                    ShowBomb = 0;
                    IsRadBombShowTime = false;

                    AngryChefGame.PlayerVariable.BossLatestState = BossState.ToBomb;

                    break;

                case BossState.ToBodyToDrop:
                    break;

                case BossState.ToFlee:
                    break;

                case BossState.ToUpAsChefDeath:
                    break;
            }

            // Setting BulletBezierMove to null makes Update rebuild the three curves. The volley
            // flags are cleared so all three bullets can fire again, starting hidden at scale 0.8
            // from the newly chosen side.
            BulletBezierMove = null;
            DelayTimeForShowBullet = 0;
            IsBulletInstance = new bool[] { false, false, false };
            IsBulletCollision = new bool[] { false, false, false };
            BulletParticleLiveTime = new float[] { 0, 0, 0 };
            BulletCollisionPos = new Vector2[] { Vector2.Zero, Vector2.Zero, Vector2.Zero };

            IsLeftBullet = GetLeftOrRight();
            if (IsLeftBullet)
            {
                for (int i = 0; i < us_Bullet.Length; i++)
                {
                    us_Bullet[i].Position = Config.LeftBulletBezierPosition;
                    us_Bullet[i].Scale = 0.8f;
                    us_Bullet[i].Visible = false;
                    us_Bullet[i].Opacity = 1;
                }
            }
            else
            {
                for (int i = 0; i < us_Bullet.Length; i++)
                {
                    us_Bullet[i].Position = Config.RightBulletBezierPosition;
                    us_Bullet[i].Scale = 0.8f;
                    us_Bullet[i].Visible = false;
                    us_Bullet[i].Opacity = 1;
                }
            }
        }

        bool GetLeftOrRight()
        {
            // Next(20) yields 0–19 and ten of those values are even, so true and false each have a
            // 50% chance.
            int mirror = RandomManager.Current.Next(20) % 2;

            //true左 false右
            if (mirror == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //是否到牆壁
        bool IsGetToWall()
        {
            //true 沿牆走
            if (RandomManager.Current.Next(100) <= 70)
            {
                // Next(100) yields 0–99 and 71 of those values are 70 or less, so a bomb aims at a
                // wall 71% of the time.
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Flashes the given sprites red for just over 0.08 s and reports when the flash is done.
        /// Each call turns any white sprite red. Once the accumulated time passes 0.08, the timer
        /// resets, every listed sprite goes back to white and true is returned, which callers use
        /// to clear their hit flag. DelayTimeForChangeColor is one field shared by the bomb, arm
        /// and knife flashes, so every call in a frame adds to the same timer. At 60 fps the fifth
        /// call passes the limit (5 × 0.0167 ≈ 0.083).
        /// </summary>
        bool ChangeColor(TimeSpan elapsedTime, MyUserSpriteBase us1, params MyUserSpriteBase[] us)
        {
            if (us1.TintColor == Color.White)
            {
                us1.TintColor = Color.Red;
            }

            for (int i = 0; i < us.Length; i++)
            {
                if (us[i].TintColor == Color.White)
                {
                    us[i].TintColor = Color.Red;
                }
            }

            DelayTimeForChangeColor += (float)elapsedTime.TotalSeconds;
            if (DelayTimeForChangeColor > 0.08f)
            {
                DelayTimeForChangeColor = 0;

                us1.TintColor = Color.White;

                for (int i = 0; i < us.Length; i++)
                {
                    us[i].TintColor = Color.White;
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Switches the boss to its bomb-throwing look. The head takes the angry sheet and moves
        /// onto the body at (241, 206). The throw sprite is appended as us_BossBody[11] only while
        /// the list holds 11 entries. New bomb, fire and explosion sprites are created hidden and
        /// added as children on every call. ToBomb reads index 11 and all three bomb sprites, so
        /// this must run before that state starts.
        /// </summary>
        void ChangeBombState()
        {
            us_BossHead.ChangeState(PlayScreen.Get<Texture2D>("Boss", "BOSS_ANGRY_HEAD"),
                new Point(3, 2), new Point(0, 0), 1, true);

            us_BossHead.Origin = new Vector2(95, 115);
            us_BossHead.Position = us_BossBody[6].Position;
            us_BossHead.TimeSpanPerFrame = TimeSpan.FromSeconds(0.15);

            if (us_BossBody.Count == 11)
            {
                us_BossBody.Add(new MyUserSpriteBase(PlayScreen.Get<Texture2D>("Boss", "BOSS_THROWING_BOMB"),
                    new Point(4, 2), new Vector2(240, 216))
                {
                    Visible = false,
                    IsFrameLoop = false,
                    TimeSpanPerFrame = TimeSpan.FromSeconds(0.12),
                    MirrorEffect = SpriteEffects.FlipHorizontally
                });

                AddChild(us_BossBody[us_BossBody.Count - 1]);
            }

            // The bomb starts at Config.BombInisPosition, the same point that every throw curve in
            // ToBomb starts from.
            us_Bomb = new MyUserSpriteBase(PlayScreen.Get<Texture2D>("Boss", "BOSS_BOMB"),
                new Point(1, 1), Config.BombInisPosition)
            {
                Visible = false,
                IsFrameLoop = false,
                MirrorEffect = SpriteEffects.FlipHorizontally
            };
            AddChild(us_Bomb);

            // The fire has no position of its own. In the bomb states, Update copies the bomb's
            // position, rotation, opacity and visibility onto it.
            us_BombFire = new MyUserSpriteBase(PlayScreen.Get<Texture2D>("Boss", "BOSS_BOMB_FIRE"),
                new Point(10, 1))
            {
                Scale = 2,
                Visible = false,
                IsFrameLoop = true,
                Origin = new Vector2(24, 48),
                TimeSpanPerFrame = TimeSpan.FromSeconds(0.2),
            };
            AddChild(us_BombFire);

            // Each use restarts this sprite at frame 0 with looping on, and the state code hides
            // it again once IsLastFrame reports the end.
            us_BombExplosion = new MyUserSpriteBase(PlayScreen.Get<Texture2D>("Boss", "BOSS_BOMB_EXPLOSION"),
                new Point(5, 2))
            {
                Visible = false,
                IsFrameLoop = false,
                CollisionOffset = 60,
                TimeSpanPerFrame = TimeSpan.FromSeconds(0.1),
            };
            AddChild(us_BombExplosion);
        }

        /// <summary>
        /// Sets up the flee pose. The head takes the flee sheet at (241, 206), where the shake
        /// curve ended, and every body sprite is hidden. A short gravity curve is also prepared,
        /// which ToFlee applies to the layer's Position during its first 0.3 s.
        /// </summary>
        void ChangeFleeState()
        {
            us_BossHead.ChangeState(PlayScreen.Get<Texture2D>("Boss", "BOSS_FLEE"),
                new Point(3, 1), new Point(0, 0), 1, true);

            us_BossHead.Position = new Vector2(241, 206);
            us_BossHead.TimeSpanPerFrame = TimeSpan.FromSeconds(0.2);

            gravityCurvesForDown = new GravityCurves()
            {
                DownDelta = 1,
                Vector2s = new List<Vector2>(new Vector2[]
                {
                    new Vector2(241, 206), new Vector2(241, 246),
                })
            };

            for (int i = 0; i < us_BossBody.Count; i++)
            {
                us_BossBody[i].Visible = false;
            }
        }

        //頭的擺動位置改變後手臂要跟著改變
        void ChangeForelimbPosition()
        {
            // Keeps the forelimb attached to the animating hindlimb by reading only the hindlimb's
            // frame index. When that index changes, IsMoveForeLimb is cleared so the matching
            // table entry is applied once, and the gear is then set at a fixed offset from the
            // forelimb. The frame-0 entries equal the SetProperty positions, so editing one table
            // means editing the other. Each right-side x plus its left-side partner gives 479 or
            // 480, the layer width.
            if (IsLeftLimb)
            {
                if (LastCurrentFrame != us_BossBody[0].CurrentFrame)
                {
                    IsMoveForeLimb = false;
                    LastCurrentFrame = us_BossBody[0].CurrentFrame;
                }

                // Only hindlimb frames (0, 0) to (6, 0) have entries. Any other frame leaves the
                // forelimb wherever it was last placed.
                if (us_BossBody[0].CurrentFrame == new Point(0, 0))
                {
                    if (!IsMoveForeLimb)
                    {
                        us_BossBody[1].Position = new Vector2(372, 329);
                        IsMoveForeLimb = true;
                    }
                }
                else if 
                   (us_BossBody[0].CurrentFrame == new Point(1, 0))
                {
                    if (!IsMoveForeLimb)
                    {
                        us_BossBody[1].Position = new Vector2(378, 332);
                        IsMoveForeLimb = true;
                    }
                }
                else if
                   (us_BossBody[0].CurrentFrame == new Point(2, 0))
                {
                    if (!IsMoveForeLimb)
                    {
                        us_BossBody[1].Position= new Vector2(389, 338);
                        IsMoveForeLimb = true;
                    }
                }
                else if
                   (us_BossBody[0].CurrentFrame == new Point(3, 0))
                {
                    if (!IsMoveForeLimb)
                    {
                        us_BossBody[1].Position = new Vector2(403, 353);
                        IsMoveForeLimb = true;
                    }
                }
                else if
                   (us_BossBody[0].CurrentFrame == new Point(4, 0))
                {
                    if (!IsMoveForeLimb)
                    {
                        us_BossBody[1].Position = new Vector2(420, 379);
                        IsMoveForeLimb = true;
                    }
                }
                else if
                   (us_BossBody[0].CurrentFrame == new Point(5, 0))
                {
                    if (!IsMoveForeLimb)
                    {
                        us_BossBody[1].Position = new Vector2(425, 425);
                        IsMoveForeLimb = true;
                    }
                }
                else if
                   (us_BossBody[0].CurrentFrame == new Point(6, 0))
                {
                    if (!IsMoveForeLimb)
                    {
                        us_BossBody[1].Position = new Vector2(356, 500);
                        IsMoveForeLimb = true;
                    }
                }

                // The gear is moved on every call, not just when the frame changes. At frame 0
                // this puts it at (372+14, 329-104) = (386, 225).
                us_BossBody[2].Position = us_BossBody[1].Position + new Vector2(14, -104);
            }
            else
            {
                if(LastCurrentFrame != us_BossBody[3].CurrentFrame)
                {
                    IsMoveForeLimb = false;
                    LastCurrentFrame = us_BossBody[3].CurrentFrame;
                }

                if (us_BossBody[3].CurrentFrame == new Point(0, 0))
                {
                    if (!IsMoveForeLimb)
                    {
                        us_BossBody[4].Position = new Vector2(107, 329);
                        IsMoveForeLimb = true;
                    }
                }
                else if 
                   (us_BossBody[3].CurrentFrame == new Point(1, 0))
                {
                    if (!IsMoveForeLimb)
                    {
                        us_BossBody[4].Position = new Vector2(102, 332);
                        IsMoveForeLimb = true;
                    }
                }
                else if
                   (us_BossBody[3].CurrentFrame == new Point(2, 0))
                {
                    if (!IsMoveForeLimb)
                    {
                        us_BossBody[4].Position = new Vector2(90, 338);
                        IsMoveForeLimb = true;
                    }
                }
                else if
                   (us_BossBody[3].CurrentFrame == new Point(3, 0))
                {
                    if (!IsMoveForeLimb)
                    {
                        us_BossBody[4].Position = new Vector2(76, 353);
                        IsMoveForeLimb = true;
                    }
                }
                else if
                   (us_BossBody[3].CurrentFrame == new Point(4, 0))
                {
                    if (!IsMoveForeLimb)
                    {
                        us_BossBody[4].Position = new Vector2(60, 379);
                        IsMoveForeLimb = true;
                    }
                }
                else if
                   (us_BossBody[3].CurrentFrame == new Point(5, 0))
                {
                    if (!IsMoveForeLimb)
                    {
                        us_BossBody[4].Position = new Vector2(55, 425);
                        IsMoveForeLimb = true;
                    }
                }
                else if
                   (us_BossBody[3].CurrentFrame == new Point(6, 0))
                {
                    if (!IsMoveForeLimb)
                    {
                        us_BossBody[4].Position = new Vector2(123, 500);
                        IsMoveForeLimb = true;
                    }
                }

                // The right gear uses the mirrored offset, so at frame 0 it sits at (107-14,
                // 329-104) = (93, 225).
                us_BossBody[5].Position = us_BossBody[4].Position - new Vector2(14, 104);
            }
        }

        /// <summary>
        /// Runs the boss only while the game is Playing, the layer is visible and the screen is
        /// active. Otherwise only the base update and the hand-held explosion sprites advance. When
        /// PlayerVariable.IsBossAttack is false, the method returns before any of that, so child
        /// animations stop as well.
        /// </summary>
        public override void Update(TimeSpan elapsedTime, TimeSpan totalTime)
        {
            if (AngryChefGame.GameVariable.CurrentState == GameState.Playing && Visible && PlayScreen.IsActive)
            {
                //如果從地圖路克出場，boss一開始不會攻擊
                if (!AngryChefGame.PlayerVariable.IsBossAttack)
                {
                   return;
                }

                // Boss music starts once, on the first frame after the entrance ends. Its guard,
                // IsPlayBossMusic, lives in PlayerVariable rather than in this class.
                if (!AngryChefGame.PlayerVariable.IsPlayBossMusic 
                    && AngryChefGame.PlayerVariable.BossCurrentState != BossState.ToAppear)
                {
                    AudioHelper.PlayBOSSBGM();
                    AngryChefGame.PlayerVariable.IsPlayBossMusic = true;
                }

                //BOSS目前的狀態
                switch (AngryChefGame.PlayerVariable.BossCurrentState)
                {
                    //從首列飄入
                    case BossState.ToAppear:
                        // The warning plays once per entrance, because SetProperty and ComeBack
                        // clear IsPlayWarningSound. While the chef's state is Death the sound is
                        // held back, and it can still play on a later frame of the same entrance.
                        if (!IsPlayWarningSound && AngryChefGame.PlayerVariable.ChefCurrentState != ChefState.Death)
                        {
                            AudioHelper.PlayBOSS_WARNING();
                            IsPlayWarningSound = true;
                        }

                        // The layer waits 2 s and then moves down 10 px per frame while Y is
                        // negative. Starting from -800 that takes 80 frames, after which the next
                        // state is chosen.
                        DelayTimeForChangeState += (float)elapsedTime.TotalSeconds;
                        if (DelayTimeForChangeState >= 2)
                        {
                            if (Position.Y < 0)
                            {
                                Position += new Vector2(0, 10);
                            }
                            else
                            {
                                IsPlayGearsSound = false;
                                DelayTimeForChangeState = 0;
                                //確認最後位置在最首列為止
                                Position = Vector2.Zero;

                                //過關時如果boss還存在 會撥放前一個狀態
                                if (IsComeBack)
                                {
                                    AngryChefGame.PlayerVariable.BossCurrentState = AngryChefGame.PlayerVariable.BossLatestState;
                                }
                                else
                                {
                                    AngryChefGame.PlayerVariable.BossCurrentState = BossState.ToGears;
                                }
                            }
                        }
                        break;

                        //機械聲音+轉齒輪
                    case BossState.ToGears:
                        // The gear sound plays once per visit to this state. After more than 0.8
                        // s, the active hindlimb is set to loop forward with no Indexer and the
                        // state moves to ToArmToDown. Until then the active side's gear turns 12
                        // degrees per frame, and the two sides turn in opposite directions.
                        if (!IsPlayGearsSound)
                        {
                            AudioHelper.PlayBOSS_GEAR();
                            IsPlayGearsSound = true;
                        }

                        DelayTimeForChangeState += (float)elapsedTime.TotalSeconds;
                        if (DelayTimeForChangeState > 0.8f)
                        {
                            IsPlayGearsSound = false;
                            DelayTimeForChangeState = 0;
                            AngryChefGame.PlayerVariable.BossCurrentState = BossState.ToArmToDown;
                            // IsArmCollision is public and is cleared at the start of each swing.
                            IsArmCollision = false;

                            if (IsLeftLimb)
                            {
                                us_BossBody[0].IsFrameLoop = true;
                                us_BossBody[0].Indexer = null;
                            }
                            else
                            {
                                us_BossBody[3].IsFrameLoop = true;
                                us_BossBody[3].Indexer = null;
                            }
                        }
                        
                        //轉齒輪
                        if (IsLeftLimb)
                        {
                            us_BossBody[2].Rotation += MathHelper.ToRadians(12);
                        }
                        else
                        {
                            us_BossBody[5].Rotation -= MathHelper.ToRadians(12);
                        }
                        break;

                        //同上
                    case BossState.ToArmToDown:

                        // The hindlimb animates forward until it shows frame (6, 0). The timer
                        // advances only while the limb rests on that frame with looping off. After
                        // 0.5 s, the Indexer replays frames 6 down to 0, and ToArmToUp waits for
                        // the way back.
                        if (IsLeftLimb)
                        {
                            if (us_BossBody[0].CurrentFrame == new Point(6, 0))
                            {
                                us_BossBody[0].IsFrameLoop = false;
                                DelayTimeForChangeState += (float)elapsedTime.TotalSeconds;
                                if (DelayTimeForChangeState > 0.5f)
                                {
                                    us_BossBody[0].IsFrameLoop = true;
                                    us_BossBody[0].Indexer = new Point[]{
                                        new Point(6, 0), new Point(5, 0),
                                        new Point(4, 0), new Point(3, 0),
                                        new Point(2, 0), new Point(1, 0),
                                        new Point(0, 0)};
                                    DelayTimeForChangeState = 0;
                                    AngryChefGame.PlayerVariable.BossCurrentState = BossState.ToArmToUp;
                                }
                            }
                        }
                        else
                        {
                            if (us_BossBody[3].CurrentFrame == new Point(6, 0))
                            {
                                us_BossBody[3].IsFrameLoop = false;
                                DelayTimeForChangeState += (float)elapsedTime.TotalSeconds;
                                if (DelayTimeForChangeState > 0.5f)
                                {
                                    us_BossBody[3].IsFrameLoop = true;
                                    us_BossBody[3].Indexer = new Point[]{
                                        new Point(6, 0), new Point(5, 0),
                                        new Point(4, 0), new Point(3, 0),
                                        new Point(2, 0), new Point(1, 0),
                                        new Point(0, 0)};
                                    DelayTimeForChangeState = 0;
                                    AngryChefGame.PlayerVariable.BossCurrentState = BossState.ToArmToUp;
                                }
                            }
                        }

                        break;

                        //同上
                    case BossState.ToArmToUp:
                        // Waits for frame (0, 0), holds it for 0.5 s, then returns to ToGears and
                        // picks the next side. If the other forelimb is hidden (index 4 for the
                        // left set, 1 for the right set), the same side is kept; otherwise the
                        // side is a coin flip.
                        if (IsLeftLimb)
                        {
                            if (us_BossBody[0].CurrentFrame == new Point(0, 0))
                            {
                                us_BossBody[0].IsFrameLoop = false;
                                DelayTimeForChangeState += (float)elapsedTime.TotalSeconds;
                                if (DelayTimeForChangeState > 0.5f)
                                {
                                    DelayTimeForChangeState = 0;
                                    AngryChefGame.PlayerVariable.BossCurrentState = BossState.ToGears;

                                    //左手換右
                                    if (!us_BossBody[4].Visible)
                                    {
                                        IsLeftLimb = true;
                                    }
                                    else
                                    {
                                        IsLeftLimb = GetLeftOrRight();
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (us_BossBody[3].CurrentFrame == Point.Zero)
                            {
                                us_BossBody[3].IsFrameLoop = false;
                                DelayTimeForChangeState += (float)elapsedTime.TotalSeconds;
                                if (DelayTimeForChangeState > 0.5f)
                                {

                                    DelayTimeForChangeState = 0;
                                    AngryChefGame.PlayerVariable.BossCurrentState = BossState.ToGears;

                                    //左手換右
                                    if (!us_BossBody[1].Visible)
                                    {
                                        IsLeftLimb = false;
                                    }
                                    else
                                    {
                                        IsLeftLimb = GetLeftOrRight();
                                    }
                                }
                            }
                        }
                        break;

                    //手被擊中5次後
                    case BossState.ToArmToDrop:
                        // The case does nothing until LeftArmCollisionCount or
                        // RightArmCollisionCount, both public, reaches 5. The left count is tested
                        // first, so a frame where both are at 5 handles only the left arm.
                        if (LeftArmCollisionCount >= 5)
                        {
                            if (!IsPlayArmBombSound)
                            {
                                AudioHelper.PlayBOSS_ARM_BOMB();
                                IsPlayArmBombSound = true;
                            }

                            // SetProperty reads IsBossLeftArmMissing to rebuild a damaged boss in
                            // a later level.
                            AngryChefGame.PlayerVariable.IsBossLeftArmMissing = true;

                            DelayTimeForChangeState += (float)elapsedTime.TotalSeconds;

                            //決定algorithm
                            if (MovePosForLeftArmExplosion == null)
                            {
                                // The curves are built on the first frame from where the three
                                // left pieces are at that moment, so the fall starts from the
                                // current swing pose. Each curve has seven control points ending
                                // 900 px lower. The pieces get AddSpeed 0.05, 0.06 and 0.07 so
                                // they drift apart while falling.
                                MovePosForLeftArmExplosion = new BezierCurves[3];
                                for (int i = 0; i < MovePosForLeftArmExplosion.Length; i++)
                                {
                                    MovePosForLeftArmExplosion[i] = new BezierCurves();
                                }

                                MovePosForLeftArmExplosion[0].AddSpeed = 0.05f;
                                MovePosForLeftArmExplosion[1].AddSpeed = 0.06f;
                                MovePosForLeftArmExplosion[2].AddSpeed = 0.07f;

                                MovePosForLeftArmExplosion[0].Vector2s = new List<Vector2>(new Vector2[]
                                {
                                    us_BossBody[0].Position, us_BossBody[0].Position + new Vector2(20, 20),
                                    us_BossBody[0].Position + new Vector2(70, 150),
                                    us_BossBody[0].Position + new Vector2(100, 220),
                                    us_BossBody[0].Position + new Vector2(70, 330),
                                    us_BossBody[0].Position + new Vector2(50, 500),
                                    us_BossBody[0].Position + new Vector2(70, 900)
                                });

                                MovePosForLeftArmExplosion[1].Vector2s = new List<Vector2>(new Vector2[]
                                {
                                    us_BossBody[1].Position, us_BossBody[1].Position + new Vector2(40, 40),
                                    us_BossBody[1].Position + new Vector2(50, 130),
                                    us_BossBody[1].Position + new Vector2(90, 250),
                                    us_BossBody[1].Position + new Vector2(50, 350),
                                    us_BossBody[1].Position + new Vector2(50, 500),
                                    us_BossBody[1].Position + new Vector2(90, 900)
                                });

                                MovePosForLeftArmExplosion[2].Vector2s = new List<Vector2>(new Vector2[]
                                {
                                    us_BossBody[2].Position, us_BossBody[2].Position + new Vector2(60, 50),
                                    us_BossBody[2].Position + new Vector2(90, 150),
                                    us_BossBody[2].Position + new Vector2(60, 250),
                                    us_BossBody[2].Position + new Vector2(90, 350),
                                    us_BossBody[2].Position + new Vector2(80, 600),
                                    us_BossBody[2].Position + new Vector2(60, 900)
                                });

                                LeftArmFallTime = new float[3];
                                us_BossBody[0].IsFrameLoop = false;
                            }

                            // Falling starts 0.8 s into the state. Each frame, a piece is placed
                            // at the sum of its control points weighted by BernsteinBasis(j, 6,
                            // t), the Bézier form. Then t grows by the piece's accumulated fall
                            // time times AddSpeed, so the step itself grows every frame. With 16
                            // ms frames, the first piece's steps are 0.0008, 0.0016, 0.0024 and so
                            // on, reaching t ≥ 1 after about 50 frames, when the piece is hidden.
                            if (DelayTimeForChangeState > 0.8f)
                            {
                                //爆炸碎片跌落
                                for (int i = 0; i < MovePosForLeftArmExplosion.Length; i++)
                                {
                                    LeftArmFallTime[i] += (float)elapsedTime.Milliseconds * 0.001f;

                                    // The position is rebuilt from zero because the weighted sum
                                    // gives an absolute point, not an offset from the previous
                                    // frame.
                                    us_BossBody[i].Position = Vector2.Zero;
                                    for (int j = 0; j < MovePosForLeftArmExplosion[i].Vector2s.Count; j++)
                                    {
                                        us_BossBody[i].Position += MovePosForLeftArmExplosion[i].BernsteinBasis(j,
                                            MovePosForLeftArmExplosion[i].Vector2s.Count - 1,
                                            MovePosForLeftArmExplosion[i].t) * MovePosForLeftArmExplosion[i].Vector2s[j];
                                    }

                                    MovePosForLeftArmExplosion[i].t += LeftArmFallTime[i] * MovePosForLeftArmExplosion[i].AddSpeed;
                                    if (MovePosForLeftArmExplosion[i].t >= 1)
                                    {
                                        us_BossBody[i].Visible = false;
                                    }
                                }

                                // Only the hindlimb and forelimb spin, in opposite directions, by
                                // 0.015 rad per frame. The gear keeps whatever angle it had.
                                us_BossBody[0].Rotation -= 0.015f;
                                us_BossBody[1].Rotation += 0.015f;
                            }

                            //爆炸動畫
                            if (us_LeftArmExplosion == null)
                            {
                                // Three explosion sprites are made once per arm loss and kept
                                // outside the child list. Update advances them and hides them
                                // after base.Update, and Draw paints them above the boss.
                                // 1,250,000 ticks is 0.125 s per frame.
                                us_LeftArmExplosion = new MyUserSpriteBase[3];
                                for (int i = 0; i < us_LeftArmExplosion.Length; i++)
                                {
                                    us_LeftArmExplosion[i] = new MyUserSpriteBase(PlayScreen.Get<Texture2D>("Boss", "BOSS_EXPLOSION"),
                                        new Point(3, 3), new Point(0, 0), 2, false)
                                    {
                                        IsFrameLoop = true,
                                        TimeSpanPerFrame = TimeSpan.FromTicks(1250000),
                                    };
                                }
                            }

                            // The else-if chain staggers the bursts: the third sprite starts after
                            // 0.03 s, the second after 0.4 s and the first after 0.8 s. A sprite
                            // is restarted whenever it is hidden while its time window is active.
                            // The first sprite's window lasts from 0.8 s until the 3 s reset, so
                            // that burst can play more than once.
                            if (DelayTimeForChangeState > 0.8f)
                            {
                                if (!us_LeftArmExplosion[0].Visible)
                                {
                                    us_LeftArmExplosion[0].Visible = true;
                                    us_LeftArmExplosion[0].CurrentFrame = Point.Zero;
                                }
                            }
                            else if (DelayTimeForChangeState > 0.4f)
                            {
                                if (!us_LeftArmExplosion[1].Visible)
                                {
                                    us_LeftArmExplosion[1].Visible = true;
                                    us_LeftArmExplosion[1].CurrentFrame = Point.Zero;
                                }
                            }
                            else if (DelayTimeForChangeState > 0.03f)
                            {
                                if (!us_LeftArmExplosion[2].Visible)
                                {
                                    us_LeftArmExplosion[2].Visible = true;
                                    us_LeftArmExplosion[2].CurrentFrame = Point.Zero;
                                }
                            }

                            // The bursts track the falling forelimb every frame, at fixed offsets
                            // above it, on it and below it.
                            us_LeftArmExplosion[0].Position = us_BossBody[1].Position + new Vector2(15, -110);
                            us_LeftArmExplosion[1].Position = us_BossBody[1].Position;
                            us_LeftArmExplosion[2].Position = us_BossBody[1].Position + new Vector2(-30, 95);

                            // After 3 s, the timer and hit counter are cleared and the per-loss
                            // arrays are dropped, so the next arm loss rebuilds them. If the other
                            // forelimb is still visible, the boss swings that one. Otherwise it
                            // takes the bomb look and moves to ToBomb.
                            if (DelayTimeForChangeState > 3)
                            {
                                DelayTimeForChangeState = 0;
                                LeftArmCollisionCount = 0;

                                us_LeftArmExplosion = null; 
                                MovePosForLeftArmExplosion = null;

                                if (us_BossBody[4].Visible)
                                {
                                    IsPlayArmBombSound = false;
                                    IsLeftLimb = false;
                                    AngryChefGame.PlayerVariable.BossCurrentState = BossState.ToGears;
                                }
                                else
                                {
                                    ChangeBombState();
                                    AngryChefGame.PlayerVariable.BossCurrentState = BossState.ToBomb;
                                }
                            }
                        }
                        else if (RightArmCollisionCount >= 5)
                        {
                            // Mirror of the left branch for indices 3–5. The x offsets are
                            // negated, the spins swap direction, and the bursts track
                            // us_BossBody[4].
                            if (!IsPlayArmBombSound)
                            {
                                AudioHelper.PlayBOSS_ARM_BOMB();
                                IsPlayArmBombSound = true;
                            }

                            // IsBossRightArmMissing feeds the same restore path in SetProperty as
                            // the left flag.
                            AngryChefGame.PlayerVariable.IsBossRightArmMissing = true;

                            DelayTimeForChangeState += (float)elapsedTime.TotalSeconds;
                            if (MovePosForRightArmExplosion == null)
                            {
                                MovePosForRightArmExplosion = new BezierCurves[3];
                                for (int i = 0; i < MovePosForRightArmExplosion.Length; i++)
                                {
                                    MovePosForRightArmExplosion[i] = new BezierCurves();
                                }

                                MovePosForRightArmExplosion[0].AddSpeed = 0.05f;
                                MovePosForRightArmExplosion[1].AddSpeed = 0.06f;
                                MovePosForRightArmExplosion[2].AddSpeed = 0.07f;

                                MovePosForRightArmExplosion[0].Vector2s = new List<Vector2>(new Vector2[]
                                {
                                    us_BossBody[3].Position,
                                    us_BossBody[3].Position + new Vector2(-20, 20),
                                    us_BossBody[3].Position + new Vector2(-70, 150),
                                    us_BossBody[3].Position + new Vector2(-100, 220),
                                    us_BossBody[3].Position + new Vector2(-70, 330),
                                    us_BossBody[3].Position + new Vector2(-50, 500),
                                    us_BossBody[3].Position + new Vector2(-70, 900)
                                });

                                MovePosForRightArmExplosion[1].Vector2s = new List<Vector2>(new Vector2[]
                                {
                                    us_BossBody[4].Position,
                                    us_BossBody[4].Position + new Vector2(-40, 40),
                                    us_BossBody[4].Position + new Vector2(-50, 130),
                                    us_BossBody[4].Position + new Vector2(-90, 250),
                                    us_BossBody[4].Position + new Vector2(-50, 350),
                                    us_BossBody[4].Position + new Vector2(-50, 500),
                                    us_BossBody[4].Position + new Vector2(-90, 900)
                                });

                                MovePosForRightArmExplosion[2].Vector2s = new List<Vector2>(new Vector2[]
                                {
                                    us_BossBody[5].Position,
                                    us_BossBody[5].Position + new Vector2(-60, 50),
                                    us_BossBody[5].Position + new Vector2(-90, 150),
                                    us_BossBody[5].Position + new Vector2(-60, 250),
                                    us_BossBody[5].Position + new Vector2(-90, 350),
                                    us_BossBody[5].Position + new Vector2(-80, 600),
                                    us_BossBody[5].Position + new Vector2(-60, 900)
                                });

                                RightArmFallTime = new float[3];
                                us_BossBody[3].IsFrameLoop = false;
                            }

                            if (DelayTimeForChangeState > 0.8f)
                            {
                                for (int i = 0; i < MovePosForRightArmExplosion.Length; i++)
                                {
                                    RightArmFallTime[i] += (float)elapsedTime.Milliseconds * 0.001f;

                                    // Adding 3 to i maps curves 0–2 onto body sprites 3–5.
                                    us_BossBody[i + 3].Position = Vector2.Zero;
                                    for (int j = 0; j < MovePosForRightArmExplosion[i].Vector2s.Count; j++)
                                    {
                                        us_BossBody[i + 3].Position += MovePosForRightArmExplosion[i].BernsteinBasis(j,
                                            MovePosForRightArmExplosion[i].Vector2s.Count - 1,
                                            MovePosForRightArmExplosion[i].t) * MovePosForRightArmExplosion[i].Vector2s[j];
                                    }

                                    MovePosForRightArmExplosion[i].t += RightArmFallTime[i] * MovePosForRightArmExplosion[i].AddSpeed;
                                    if (MovePosForRightArmExplosion[i].t >= 1)
                                    {
                                        us_BossBody[i + 3].Visible = false;
                                    }
                                }

                                us_BossBody[3].Rotation += 0.015f;
                                us_BossBody[4].Rotation -= 0.015f;
                            }

                            //爆炸動畫
                            if (us_RightArmExplosion == null)
                            {
                                us_RightArmExplosion = new MyUserSpriteBase[3];
                                for (int i = 0; i < us_RightArmExplosion.Length; i++)
                                {
                                    us_RightArmExplosion[i] = new MyUserSpriteBase(PlayScreen.Get<Texture2D>("Boss", "BOSS_EXPLOSION"),
                                        new Point(3, 3), new Point(0, 0), 2, false)
                                    {
                                        IsFrameLoop = true,
                                        TimeSpanPerFrame = TimeSpan.FromTicks(1250000),
                                    };
                                }
                            }

                            if (DelayTimeForChangeState > 0.8f)
                            {
                                if (!us_RightArmExplosion[0].Visible)
                                {
                                    us_RightArmExplosion[0].Visible = true;
                                    us_RightArmExplosion[0].CurrentFrame = Point.Zero;
                                }
                            }
                            else if (DelayTimeForChangeState > 0.4f)
                            {
                                if (!us_RightArmExplosion[1].Visible)
                                {
                                    us_RightArmExplosion[1].Visible = true;
                                    us_RightArmExplosion[1].CurrentFrame = Point.Zero;
                                }
                            }
                            else if (DelayTimeForChangeState > 0.03f)
                            {
                                if (!us_RightArmExplosion[2].Visible)
                                {
                                    us_RightArmExplosion[2].Visible = true;
                                    us_RightArmExplosion[2].CurrentFrame = Point.Zero;
                                }
                            }

                            us_RightArmExplosion[0].Position = us_BossBody[4].Position + new Vector2(-15, -110);
                            us_RightArmExplosion[1].Position = us_BossBody[4].Position;
                            us_RightArmExplosion[2].Position = us_BossBody[4].Position + new Vector2(30, 95);

                            // Same 3 s ending as the left side, except the boss switches to the
                            // left set if that forelimb is still visible.
                            if (DelayTimeForChangeState > 3)
                            {
                                DelayTimeForChangeState = 0;
                                RightArmCollisionCount = 0;

                                us_RightArmExplosion = null;
                                MovePosForRightArmExplosion = null;

                                if (us_BossBody[1].Visible)
                                {
                                    IsPlayArmBombSound = false;
                                    IsLeftLimb = true;
                                    AngryChefGame.PlayerVariable.BossCurrentState = BossState.ToGears;
                                }
                                else
                                {
                                    ChangeBombState();
                                    AngryChefGame.PlayerVariable.BossCurrentState = BossState.ToBomb;
                                }
                            }
                        }
                        break;

                    //手臂都不見，boss決定丟炸彈
                    //只有炸彈或爆炸碰到玩家會有傷害
                    case BossState.ToBomb:
                        // Runs one throw cycle. It picks a random wait, throws when the wait
                        // passes, shows the bomb once the throw animation reaches frame (3, 0),
                        // flies it on a gravity curve, and ends the cycle when the curve finishes.
                        // DelayTimeForShowBomb counts from the start of the current cycle.
                        DelayTimeForShowBomb += (float)elapsedTime.TotalSeconds;

                        // This block runs once per cycle, because IsRadBombShowTime stays true
                        // until the bomb's flight ends. It also clears IsBombBomb so that a later
                        // ToBombBoss builds a new return curve.
                        if (!IsRadBombShowTime)
                        {
                            // RandomHelper.Next is used here with a float range, so the throw
                            // comes 2 to 3 s after the cycle begins.
                            RandomTimeForShowBomb = RandomHelper.Next(RandomManager.Current, 2f, 3f);

                            // The bomb explosion's downward drift per frame is computed from this
                            // frame's time, and only while it is still zero. For example,
                            // speedPercent 1, direction.Y 1, speed 300 and a 1/60 s frame give 300
                            // / 60 / 3 ≈ 1.67 px per frame.
                            if (PositionDeltaY == 0)
                            {
                                //花瓶下落速度
                                float speedPercent = AngryChefGame.PlayerVariable.SpeedPercent;
                                Vector2 direction = AngryChefGame.PlayerVariable.SpriteDirection;
                                float speed = AngryChefGame.PlayerVariable.Speed;

                                PositionDeltaY = speedPercent * direction.Y * speed * (float)elapsedTime.TotalSeconds / 3;
                            }

                            IsBombBomb = false;
                            IsRadBombShowTime = true;
                            IsBombInstance = true;
                        }

                        // IsBombInstance limits each cycle to one throw. It is cleared as soon as
                        // the throw is set up.
                        if (DelayTimeForShowBomb > RandomTimeForShowBomb && IsBombInstance)
                        {
                            bool wall = IsGetToWall();
                            bool isLeftSide = PlayScreen.ChefSprite.IsLeftSide;
                            float x, y;

                            // A wall throw lands at x from -60 to 42 or from 438 to 540 on the
                            // chef's side, with y from 500 to 840 and a stronger DownDelta of
                            // 1.8–2. An open throw stays inside the chef's half, at x 50–240 or
                            // 240–430, ends at y 840, and uses DownDelta 1–1.2.
                            if (wall)
                            {
                                //如果廚師在左邊
                                if (isLeftSide)
                                {
                                    //在左邊外
                                    x = RandomHelper.Next(RandomManager.Current, -60f, 42f);
                                }
                                else
                                {
                                    x = RandomHelper.Next(RandomManager.Current, 438f, 540f);
                                }
                                y = RandomHelper.Next(RandomManager.Current, 500f, 840f);
                            }
                            else
                            {
                                //玩家在螢幕左邊
                                if (isLeftSide)
                                {
                                    x = RandomHelper.Next(RandomManager.Current, 50f, 240f);
                                }
                                else
                                {
                                    x = RandomHelper.Next(RandomManager.Current, 240f, 430f);
                                }
                                y = 840f;
                            }

                            BombGravityMove = new GravityCurves();

                            BombGravityMove.DownDelta = wall ? 
                                RandomHelper.Next(RandomManager.Current, 1.8f, 2f) :
                                RandomHelper.Next(RandomManager.Current, 1f, 1.2f);
                            BombGravityMove.Vector2s = new List<Vector2>(new Vector2[]
                            {
                               Config.BombInisPosition, new Vector2(x, y)
                            });

                            // Each throw resets the bomb to full opacity at the start point and
                            // clears the public collision flags, so hits from the previous bomb do
                            // not carry over. Making us_BossBody[11] visible and looping starts
                            // the throw animation. Index 11 exists only after ChangeBombState has
                            // appended it.
                            us_Bomb.Opacity = 1;
                            us_Bomb.Position = Config.BombInisPosition;
                            us_BombFire.CurrentFrame = Point.Zero;
                            us_BossBody[11].Visible = true;
                            us_BossBody[11].IsFrameLoop = true;

                            IsBombCollision = false;
                            IsBombExplosionCollision = false;
                            IsBombCollisionForChefShieldBreak = false;
                            IsBombInstance = false;
                            IsPlayBombFireSound = false;

                            AudioHelper.PlayBOSS_THROW_BOMB();
                        }

                        // At 0.12 s per frame, frame (3, 0) of the throw animation lasts about
                        // 0.12 s. The bomb appears once ShowBomb exceeds that frame time minus
                        // 0.05, which is about 0.07 s in. ShowBomb is reset only when the cycle
                        // ends.
                        if (us_BossBody[11].CurrentFrame == new Point(3, 0))
                        {
                            //火焰點燃後會展現炸彈
                            ShowBomb += (float)elapsedTime.TotalSeconds;

                            if (ShowBomb > us_BossBody[11].TimeSpanPerFrame.TotalSeconds - 0.05f)
                            {
                                us_Bomb.Visible = true;
                            }

                            //炸彈飛行的音效
                            if (!IsPlayBombFireSound)
                            {
                                AudioHelper.PlayBOSS_BOMB_FIRE();
                                IsPlayBombFireSound = true;
                            }
                        }

                        //炸彈發射狀態的動畫完成
                        if (us_BossBody[11].IsLastFrame())
                        {
                            // When the throw animation finishes, it is rewound, stopped and hidden
                            // until the next throw.
                            us_BossBody[11].CurrentFrame = Point.Zero;
                            us_BossBody[11].IsFrameLoop = false;
                            us_BossBody[11].Visible = false;
                        }

                        //炸彈移動
                        if (BombGravityMove.IsNotNull() && !BombGravityMove.IsMoveFinish)
                        {
                            // Before the first throw BombGravityMove is null, so the else branch
                            // runs with the bomb hidden and nothing happens. The bomb moves only
                            // while visible and spins π/12 rad (15°) per frame. After 10 s in the
                            // cycle, the flight is forced to finish.
                            if (us_Bomb.Visible)
                            {
                                us_Bomb.Position = BombGravityMove.GravityMove(elapsedTime, us_Bomb.Position, false);
                                us_Bomb.Rotation += (float)Math.PI  * 1 / 12;
                            }

                            if (DelayTimeForShowBomb > 10)
                            {
                                BombGravityMove.IsMoveFinish = true;
                            }
                        }
                        //炸彈掉落
                        else
                        {
                            if (us_Bomb.Visible)
                            {
                                // Ending the flight hides the bomb, resets the cycle timers and
                                // stops the flying sound. Clearing IsRadBombShowTime starts a new
                                // cycle on the next frame.
                                us_Bomb.Visible = false;
                                DelayTimeForShowBomb = 0;
                                ShowBomb = 0;
                                IsRadBombShowTime = false;
                                AudioHelper.StopBOSS_BOMB_FIRE();
                            }
                        }

                        //如果碰到兩邊，會展現爆炸動畫
                        if (us_Bomb.Position.X < 42f ||
                            us_Bomb.Position.X > 438f)
                        {
                            // A bomb past x 42 or 438 and still above y 800 explodes 30 px above
                            // its own position. Setting Opacity to 0 marks the bomb as spent: it
                            // keeps flying unseen until its curve ends, the fire copies the zero
                            // opacity, and the Opacity > 0 test stops repeat explosions.
                            if (us_Bomb.Position.Y < 800f && us_Bomb.Opacity > 0)
                            {
                                us_Bomb.Opacity = 0;
                                us_BombExplosion.Visible = true;
                                us_BombExplosion.CurrentFrame = Point.Zero;
                                us_BombExplosion.IsFrameLoop = true;
                                us_BombExplosion.Position = us_Bomb.Position - new Vector2(0, 30);
                            }
                        }

                        //如果撞上廚師
                        if (IsBombCollisionForChefShieldBreak && us_Bomb.Opacity > 0)
                        {
                            // IsBombCollisionForChefShieldBreak is public and cleared at each
                            // throw. When it is set while the bomb is live, the bomb explodes the
                            // same way as at a wall.
                            us_Bomb.Opacity = 0;
                            us_BombExplosion.Visible = true;
                            us_BombExplosion.CurrentFrame = Point.Zero;
                            us_BombExplosion.IsFrameLoop = true;
                            us_BombExplosion.Position = us_Bomb.Position - new Vector2(0, 30);
                        }

                        //爆炸本身會下垂
                        if (us_BombExplosion.Visible)
                        {
                            us_BombExplosion.Position += new Vector2(0, PositionDeltaY);
                        }

                        //爆炸結束
                        if (us_BombExplosion.IsLastFrame())
                        {
                            us_BombExplosion.Visible = false;
                        }

                        break;

                    //決定炸到BOSS
                    case BossState.ToBombBoss:

                        //射中目標
                        if (!IsBombBomb)
                        {
                            // On the first frame of this state, the bomb is sent back from where
                            // it is now to a random point drawn between BombInisPosition minus
                            // (70, 70) and plus (70, 70), using UpDelta 3–5 instead of DownDelta.
                            // IsBombBomb keeps that curve from being rebuilt, and ToBomb clears it
                            // when its next cycle starts.
                            BombGravityMove = new GravityCurves();
                            BombGravityMove.UpDelta = RandomHelper.Next(RandomManager.Current, 3f, 5f);
                            BombGravityMove.Vector2s = new List<Vector2>(new Vector2[]
                            {
                               us_Bomb.Position, 
                               RandomHelper.Next(RandomManager.Current,
                               Config.BombInisPosition - new Vector2(70, 70),
                               Config.BombInisPosition + new Vector2(70, 70))
                            });

                            IsBombBomb = true;
                        }

                        //移動時間
                        if (!BombGravityMove.IsMoveFinish)
                        {
                            us_Bomb.Position = BombGravityMove.GravityMove(elapsedTime, us_Bomb.Position, false);
                            us_Bomb.Rotation -= (float)Math.PI * 1 / 12;
                        }
                        //弱點射中結束
                        else 
                        {
                            // Arrival hides the bomb, ends its cycle, starts the boss flash and
                            // starts the explosion at the bomb's last position.
                            if (us_Bomb.Visible)
                            {
                                us_Bomb.Visible = false;
                                DelayTimeForShowBomb = 0;
                                ShowBomb = 0;
                                IsRadBombShowTime = false;
                                IsBombHitChangeColor = true;

                                us_BombExplosion.Visible = true;
                                us_BombExplosion.CurrentFrame = Point.Zero;
                                us_BombExplosion.IsFrameLoop = true;
                                us_BombExplosion.Position = us_Bomb.Position;
                            }
                        }

                        // The boss loses 2 health and returns to ToBomb only when that explosion
                        // finishes. The health check after the switch then decides whether the
                        // boss collapses.
                        if (us_BombExplosion.Visible && us_BombExplosion.IsLastFrame())
                        {
                            us_BombExplosion.Visible = false;
                            AngryChefGame.PlayerVariable.BossResidualBlood -= 2;
                            AngryChefGame.PlayerVariable.BossCurrentState = BossState.ToBomb;
                        }
                        break;

                    //BOSS準備逃跑
                    case BossState.ToBodyToDrop:
                        // Runs the collapse sequence, timed by DelayTimeForChangeState. First any
                        // visible bomb explodes and the throw sprite hides. On the first frame,
                        // curves are built for the two side pieces 7 and 8, and pieces 9 and 10
                        // are pinned to them with new origins. Piece 8 starts falling at 1.5 s and
                        // piece 7 at 1.8 s, eight explosions fire on the BeginExplosionTime
                        // schedule, and once piece 7 falls the body shakes before the boss flees.
                        if (us_Bomb.Visible)
                        {
                            us_Bomb.Visible = false;
                            us_BombFire.Visible = false;

                            us_BombExplosion.Visible = true;
                            us_BombExplosion.CurrentFrame = Point.Zero;
                            us_BombExplosion.IsFrameLoop = true;
                            us_BombExplosion.Position = us_Bomb.Position;
                        }

                        if (us_BombExplosion.IsValid() && us_BombExplosion.IsLastFrame())
                        {
                            us_BombExplosion.Visible = false;
                        }

                        if (us_BossBody[11].IsValid())
                        {
                            us_BossBody[11].Visible = false;
                        }

                        //物件掉落
                        DelayTimeForChangeState += (float)elapsedTime.TotalSeconds;
                        // Curves 2 and 3 get no points here. They are filled only when their
                        // pieces break off, which the Count == 0 checks below detect.
                        if(MovePosForBodyExplosion == null)
                        {
                            MovePosForBodyExplosion = new BezierCurves[4];
                            for (int i = 0; i < MovePosForBodyExplosion.Length; i++)
                            {
                                MovePosForBodyExplosion[i] = new BezierCurves();
                            }

                            MovePosForBodyExplosion[0].AddSpeed = 0.04f;
                            MovePosForBodyExplosion[1].AddSpeed = 0.02f;
                            MovePosForBodyExplosion[2].AddSpeed = 0.18f;
                            MovePosForBodyExplosion[3].AddSpeed = 0.15f;

                            MovePosForBodyExplosion[0].Vector2s = new List<Vector2>(new Vector2[]
                            {
                                us_BossBody[7].Position,
                                new Vector2(120,250),
                                new Vector2(50,350),
                                new Vector2(-20,400),
                                new Vector2(50,550),
                                new Vector2(100,750),
                                new Vector2(120,900),
                            });

                            MovePosForBodyExplosion[1].Vector2s = new List<Vector2>(new Vector2[]
                            {
                                us_BossBody[8].Position,
                                new Vector2(372,300),
                                new Vector2(415,450),
                                new Vector2(430,670),
                                new Vector2(415,780),
                                new Vector2(390,900),
                            });

                            BodyFallTime = new float[4];
                            IsMoveBody = new bool[]{false,false,false,false};
                            // Pieces 9 and 10 are placed on pieces 7 and 8 with offset origins, so
                            // they are drawn attached to them until they break off.
                            us_BossBody[9].Origin = new Vector2(11, -30);
                            us_BossBody[9].Position = us_BossBody[7].Position;
                            us_BossBody[10].Origin = new Vector2(57, -75);
                            us_BossBody[10].Position = us_BossBody[8].Position;
                        }

                        // Flag 1 (piece 8) is raised after 1.5 s and flag 0 (piece 7) after 1.8 s.
                        // Nothing in this state lowers them again.
                        if(DelayTimeForChangeState > 1.5f )
                        {
                            IsMoveBody[1] = true;
                        }

                        if(DelayTimeForChangeState > 1.8f)
                        {
                            IsMoveBody[0] = true;
                        }

                        // Piece 7 follows its curve the same way as the arm pieces. While above y
                        // 400 it tilts and carries piece 9 along. The first frame at or below y
                        // 400 sets IsMoveBody[2], which releases piece 9.
                        if(IsMoveBody[0])
                        {
                            BodyFallTime[0] += (float)elapsedTime.Milliseconds * 0.001f;

                            us_BossBody[7].Position = Vector2.Zero;
                            for (int j = 0; j < MovePosForBodyExplosion[0].Vector2s.Count; j++)
                            {
                                us_BossBody[7].Position += MovePosForBodyExplosion[0].BernsteinBasis(j,
                                       MovePosForBodyExplosion[0].Vector2s.Count - 1,
                                       MovePosForBodyExplosion[0].t) * MovePosForBodyExplosion[0].Vector2s[j];
                            }
                            MovePosForBodyExplosion[0].t += BodyFallTime[0] * MovePosForBodyExplosion[0].AddSpeed;
                            if (MovePosForBodyExplosion[0].t > 1)
                            {
                                us_BossBody[7].Visible = false;
                            }

                            if(us_BossBody[7].Position.Y < 400)
                            {
                                us_BossBody[7].Rotation -= 0.02f;

                                if(!IsMoveBody[2])
                                {
                                    us_BossBody[9].Rotation = us_BossBody[7].Rotation;
                                    us_BossBody[9].Position = us_BossBody[7].Position;
                                }
                            }
                            else
                            {
                                IsMoveBody[2] = true;
                            }
                        }

                        // Piece 8 turns one way above y 400 and back faster below it. It carries
                        // piece 10 until y 600 and then releases it through IsMoveBody[3].
                        if (IsMoveBody[1])
                        {
                            BodyFallTime[1] += (float)elapsedTime.Milliseconds * 0.001f;

                            us_BossBody[8].Position = Vector2.Zero;
                            for (int j = 0; j < MovePosForBodyExplosion[1].Vector2s.Count; j++)
                            {
                                us_BossBody[8].Position += MovePosForBodyExplosion[1].BernsteinBasis(j,
                                       MovePosForBodyExplosion[1].Vector2s.Count - 1,
                                       MovePosForBodyExplosion[1].t) * MovePosForBodyExplosion[1].Vector2s[j];
                            }

                            MovePosForBodyExplosion[1].t += BodyFallTime[1] * MovePosForBodyExplosion[1].AddSpeed;
                            if (MovePosForBodyExplosion[1].t > 1)
                            {
                                us_BossBody[8].Visible = false;
                            }

                            if(us_BossBody[8].Position.Y < 400)
                            {
                                us_BossBody[8].Rotation += 0.04f;
                            }
                            else
                            {
                                us_BossBody[8].Rotation -= 0.06f;
                            }

                            if (us_BossBody[8].Position.Y < 600)
                            {
                                if (!IsMoveBody[3])
                                {
                                    us_BossBody[10].Rotation = us_BossBody[8].Rotation;
                                    us_BossBody[10].Position = us_BossBody[8].Position;
                                }
                            }
                            else
                            {
                                IsMoveBody[3] = true;
                            }
                        }

                        // Piece 9 breaks off with a new origin and a fixed start at (120, 438), on
                        // a five-point curve down to y 900. It spins 0.2 rad per frame while piece
                        // 7 also turns 0.06 rad per frame.
                        if(IsMoveBody[2])
                        {
                            //決定choppy
                            if(MovePosForBodyExplosion[2].Vector2s.Count == 0)
                            {
                                us_BossBody[9].Origin = new Vector2(55, 36);
                                us_BossBody[9].Rotation = us_BossBody[7].Rotation;
                                us_BossBody[9].Position = new Vector2(120, 438);
                                MovePosForBodyExplosion[2].Vector2s = new List<Vector2>(new Vector2[]
                                {
                                   us_BossBody[9].Position,
                                   new Vector2(150, 500),
                                   new Vector2(200, 600),
                                   new Vector2(160, 700),
                                   new Vector2(220, 900),
                                });
                            }

                            us_BossBody[7].Rotation += 0.06f;
                            us_BossBody[9].Rotation += 0.2f;

                            BodyFallTime[2] += (float)elapsedTime.Milliseconds * 0.001f;
                            us_BossBody[9].Position = Vector2.Zero;
                            for (int j = 0; j < MovePosForBodyExplosion[2].Vector2s.Count; j++)
                            {
                                us_BossBody[9].Position += MovePosForBodyExplosion[2].BernsteinBasis(j,
                                       MovePosForBodyExplosion[2].Vector2s.Count - 1,
                                       MovePosForBodyExplosion[2].t) * MovePosForBodyExplosion[2].Vector2s[j];
                            }

                            MovePosForBodyExplosion[2].t += BodyFallTime[2] * MovePosForBodyExplosion[2].AddSpeed;
                            if (MovePosForBodyExplosion[2].t > 1)
                            {
                                us_BossBody[9].Visible = false;
                            }
                        }

                        // Piece 10 breaks off the same way from (315, 666). Its nine-point curve
                        // first rises to y 550 and then falls to y 900, and the piece spins 0.6
                        // rad per frame.
                        if(IsMoveBody[3])
                        {
                            //決定choppy
                            if (MovePosForBodyExplosion[3].Vector2s.Count == 0)
                            {
                                us_BossBody[10].Origin = new Vector2(21, 28);
                                us_BossBody[10].Rotation = us_BossBody[8].Rotation;
                                us_BossBody[10].Position = new Vector2(315, 666);
                                MovePosForBodyExplosion[3].Vector2s = new List<Vector2>(new Vector2[]
                                {
                                   us_BossBody[10].Position,
                                   new Vector2(300, 630),
                                   new Vector2(280, 610),
                                   new Vector2(260, 580),
                                   new Vector2(240, 550),
                                   new Vector2(220, 600),
                                   new Vector2(200, 650),
                                   new Vector2(190, 750),
                                   new Vector2(180, 900),
                                });
                            }

                            us_BossBody[8].Rotation += 0.06f;
                            us_BossBody[10].Rotation += 0.6f;

                            BodyFallTime[3] += (float)elapsedTime.Milliseconds * 0.001f;
                            us_BossBody[10].Position = Vector2.Zero;
                            for (int j = 0; j < MovePosForBodyExplosion[3].Vector2s.Count; j++)
                            {
                                us_BossBody[10].Position += MovePosForBodyExplosion[3].BernsteinBasis(j,
                                       MovePosForBodyExplosion[3].Vector2s.Count - 1,
                                       MovePosForBodyExplosion[3].t) * MovePosForBodyExplosion[3].Vector2s[j];
                            }

                            MovePosForBodyExplosion[3].t += BodyFallTime[3] * MovePosForBodyExplosion[3].AddSpeed;
                            if (MovePosForBodyExplosion[3].t > 1)
                            {
                                us_BossBody[10].Visible = false;
                            }
                        }

                        //決定爆炸的時間
                        if (us_BodyExplosion == null)
                        {
                            // The eight body explosions are made once. Update sets
                            // IsBodyItemExplosion[i] when explosion i finishes, and that flag
                            // blocks a restart. The fixed spots 0–5 start after 0.2, 0.6, 0.8,
                            // 1.2, 1.5 and 1.8 s. Bursts 6 and 7 start after 1 s but also wait for
                            // pieces 9 and 10 to break off.
                            us_BodyExplosion = new MyUserSpriteBase[8];
                            for (int i = 0; i < us_BodyExplosion.Length; i++)
                            {
                                us_BodyExplosion[i] = new MyUserSpriteBase(PlayScreen.Get<Texture2D>("Boss", "BOSS_EXPLOSION"),
                                    new Point(3, 3), new Point(0, 0), 2, false)
                                {
                                    IsFrameLoop = false,
                                    TimeSpanPerFrame = TimeSpan.FromTicks(1250000),
                                };
                            }

                            IsBodyItemExplosion = new bool[8];
                            IsBodyItemExplosionSound = new bool[2];
                            BeginExplosionTime = new float[] { 0.2f, 0.6f, 0.8f, 1.2f, 1.5f, 1.8f, 1f, 1f };
                        }

                        for(int i = 0; i < BeginExplosionTime.Length; i++)
                        {
                            if(DelayTimeForChangeState > BeginExplosionTime[i])
                            {
                                // The arm explosion sound plays twice: with burst 0 after 0.2 s
                                // and with burst 5 after 1.8 s.
                                if(!IsBodyItemExplosionSound[0] && i == 0)
                                {
                                    IsBodyItemExplosionSound[0] = true;
                                    AudioHelper.PlayBOSS_ARM_BOMB();
                                }
                                else if (!IsBodyItemExplosionSound[1] && i == 5)
                                {
                                    IsBodyItemExplosionSound[1] = true;
                                    AudioHelper.PlayBOSS_ARM_BOMB();
                                }

                                // Bursts 6 and 7 are placed once, wherever pieces 9 and 10 are on
                                // the frame the burst starts. They do not follow the pieces
                                // afterwards.
                                if (i == 6)
                                {
                                    if (!us_BodyExplosion[i].Visible && !IsBodyItemExplosion[i] && IsMoveBody[2])
                                    {
                                        us_BodyExplosion[i].Visible = true;
                                        us_BodyExplosion[i].IsFrameLoop = true;
                                        us_BodyExplosion[i].CurrentFrame = Point.Zero;
                                        us_BodyExplosion[i].Position = us_BossBody[9].Position;
                                    }
                                }
                                else if (i == 7)
                                {
                                    if (!us_BodyExplosion[i].Visible && !IsBodyItemExplosion[i] && IsMoveBody[3])
                                    {
                                        us_BodyExplosion[i].Visible = true;
                                        us_BodyExplosion[i].IsFrameLoop = true;
                                        us_BodyExplosion[i].CurrentFrame = Point.Zero;
                                        us_BodyExplosion[i].Position = us_BossBody[10].Position;
                                    }
                                }
                                else
                                {
                                    if (!us_BodyExplosion[i].Visible && !IsBodyItemExplosion[i])
                                    {
                                        us_BodyExplosion[i].Visible = true;
                                        us_BodyExplosion[i].IsFrameLoop = true;
                                        us_BodyExplosion[i].CurrentFrame = Point.Zero;

                                        if (i == 0)
                                        {
                                            us_BodyExplosion[i].Position = new Vector2(340, 235);
                                        }
                                        else if (i == 1)
                                        {
                                            us_BodyExplosion[i].Position = new Vector2(195, 290);
                                        }
                                        else if (i == 2)
                                        {
                                            us_BodyExplosion[i].Position = new Vector2(165, 205);
                                        }
                                        else if (i == 3)
                                        {
                                            us_BodyExplosion[i].Position = new Vector2(345, 120);
                                        }
                                        else if (i == 4)
                                        {
                                            us_BodyExplosion[i].Position = new Vector2(95, 135);
                                        }
                                        else if (i == 5)
                                        {
                                            us_BodyExplosion[i].Position = new Vector2(300, 290);
                                        }
                                    }
                                }
                            }
                        }

                        // The body shake starts when piece 7 starts falling. Body sprite 6 follows
                        // a thirteen-point curve that starts and ends at (241, 206), its
                        // SetProperty position, while its rotation wobbles. At the end of each
                        // frame, the head is pinned to the body's position and rotation.
                        if(IsMoveBody[0])
                        {
                            //振動動畫顯示
                            if(MovePosForBodyShake == null)
                            {
                                MovePosForBodyShake = new BezierCurves() { AddSpeed = 0.03f };
                                MovePosForBodyShake.Vector2s = new List<Vector2>(new Vector2[]{
                                new Vector2(241, 206), new Vector2(215, 230),
                                new Vector2(195, 250), new Vector2(185, 260),
                                new Vector2(200, 230), new Vector2(230, 210),
                                new Vector2(260, 160), new Vector2(210, 180),
                                new Vector2(250, 190), new Vector2(270, 200),
                                new Vector2(220, 220), new Vector2(250, 210),
                                new Vector2(241, 206)});
                            }

                            // BodyShakeTime keeps growing across the whole shake, so the curve
                            // speeds up. Once the IsRightShank phase begins, AddSpeed drops to
                            // 0.005 and slows it down.
                            BodyShakeTime += (float)elapsedTime.Milliseconds * 0.001f;

                            us_BossBody[6].Position = Vector2.Zero;
                            for (int j = 0; j < MovePosForBodyShake.Vector2s.Count; j++)
                            {
                                us_BossBody[6].Position += MovePosForBodyShake.BernsteinBasis(j,
                                       MovePosForBodyShake.Vector2s.Count - 1,
                                       MovePosForBodyShake.t) * MovePosForBodyShake.Vector2s[j];
                            }

                            MovePosForBodyShake.t += BodyShakeTime * MovePosForBodyShake.AddSpeed;
                            // After the curve ends, the tilt is eased back toward zero by 0.01 rad
                            // per frame. Once the tilt is within ±0.01, the flee setup runs and
                            // break leaves the whole switch, skipping the explosion count below
                            // for this frame. Until then the body is held at (241, 206).
                            if (MovePosForBodyShake.t > 1)
                            {
                                if(us_BossBody[6].Rotation <= -0.01f)
                                {
                                    us_BossBody[6].Rotation += 0.01f;
                                }
                                else if(us_BossBody[6].Rotation >= 0.01f)
                                {
                                    us_BossBody[6].Rotation -= 0.01f;
                                }

                                if(us_BossBody[6].Rotation <= 0.01f && us_BossBody[6].Rotation >= -0.01f)
                                {
                                    ChangeFleeState();
                                    AngryChefGame.PlayerVariable.BossCurrentState = BossState.ToFlee;
                                    DelayTimeForChangeState = 0;
                                    break;
                                }
                                us_BossBody[6].Position = new Vector2(241, 206);
                            }
                            else
                            {
                                // In the IsRightShank phase, the tilt swings between about -0.12
                                // and 0.12 rad. IsShake holds the direction and is flipped at each
                                // end.
                                if (IsRightShank)
                                {
                                    MovePosForBodyShake.AddSpeed = 0.005f;
                                    if (us_BossBody[6].Rotation >= -0.12f && !IsShake)
                                    {
                                        us_BossBody[6].Rotation -= 0.015f;
                                    }

                                    if (us_BossBody[6].Rotation <= 0.15f && IsShake)
                                    {
                                        us_BossBody[6].Rotation += 0.012f;
                                    }

                                    if (us_BossBody[6].Rotation <= -0.12f)
                                    {
                                        IsShake = true;
                                    }

                                    if (us_BossBody[6].Rotation >= 0.12f)
                                    {
                                        IsShake = false;
                                    }
                                }

                                // In the first phase, the body tilts negative down to -0.2 while
                                // its y keeps growing, and positive by 0.03 per frame otherwise.
                                // Passing 0.15 starts IsRightShank. LastPositionY starts at 0, so
                                // the first frames count as descending.
                                if (!IsRightShank)
                                {
                                    if (us_BossBody[6].Position.Y > LastPositionY)
                                    {
                                        LastPositionY = us_BossBody[6].Position.Y;
                                        if (us_BossBody[6].Rotation >= -0.2)
                                        {
                                            us_BossBody[6].Rotation -= 0.015f;
                                        }
                                    }
                                    else
                                    {
                                        if (us_BossBody[6].Rotation <= 0.15)
                                        {
                                            us_BossBody[6].Rotation += 0.03f;
                                        }
                                        else
                                        {
                                            IsRightShank = true;
                                        }
                                    }
                                }
                            }

                            //組成boss
                            us_BossHead.Position = us_BossBody[6].Position;
                            us_BossHead.Rotation = us_BossBody[6].Rotation;
                        }

                        // Counts neighbouring pairs of finished explosions. With eight flags there
                        // are seven pairs, so count reaches 7 only when all eight bursts have
                        // finished, and then the state timer is set back to 0.
                        int count = 0;
                        for (int i = 0; i < IsBodyItemExplosion.Length - 1; i++)
                        {
                            if (IsBodyItemExplosion[i] == IsBodyItemExplosion[i + 1] && IsBodyItemExplosion[i])
                            {
                                count++;
                            }
                        }

                        //所有爆炸狀態都結束了
                        if (count == 7)
                        {
                            DelayTimeForChangeState = 0;
                        }
                        break;

                    //boss逃跑
                    case BossState.ToFlee:
                        // For the first 0.3 s, the layer drops along the short gravity curve set
                        // up in ChangeFleeState. After that it rises 35 px per frame and hides
                        // once Y is below -300. From Y = 0 that takes nine steps and ends at -315.
                        DelayTimeForChangeState += (float)elapsedTime.TotalSeconds;

                        //折服動畫閉眼
                        if (us_BossHead.IsLastFrame() && !IsSetIndex)
                        {
                            // When the flee animation first reaches its last frame, the Indexer
                            // restricts it to frames (1, 0) and (2, 0). IsSetIndex makes this
                            // happen only once.
                            us_BossHead.Indexer = new Point[] { 
                                new Point(1,0), new Point(2,0)
                            };
                            IsSetIndex = true;
                        }

                        if (DelayTimeForChangeState >= 0.3f)
                        {
                            if (Position.Y >= -300f)
                            {
                                Position -= new Vector2(0, 35);  
                            }
                            else
                            {
                                Visible = false;
                            }
                        }
                        else if (!gravityCurvesForDown.IsMoveFinish)
                        {
                            //跌落
                            Position = gravityCurvesForDown.GravityMove(elapsedTime, Position, false);
                        }
                        break;

                    // This state has no work in the switch. The retreat is driven by
                    // IsToUpAsChefDeath near the end of Update.
                    case BossState.ToUpAsChefDeath:
                        break;
                }

                //炸彈要有火焰
                if (AngryChefGame.PlayerVariable.BossCurrentState == BossState.ToBomb ||
                    AngryChefGame.PlayerVariable.BossCurrentState == BossState.ToBombBoss ||
                    AngryChefGame.PlayerVariable.BossCurrentState == BossState.ToUpAsChefDeath)
                {
                    // Guarded because the bomb sprites exist only after ChangeBombState. The fire
                    // copies position and rotation only while the bomb is visible, but always
                    // copies opacity and visibility, so the fire of a spent bomb is unseen too.
                    if (us_Bomb.IsNotNull() && us_BombFire.IsNotNull())
                    {
                        //跟著炸彈走
                        if (us_Bomb.Visible)
                        {
                            us_BombFire.Position = us_Bomb.Position;
                            us_BombFire.Rotation = us_Bomb.Rotation;
                        }

                        //火焰跟著炸彈狀態改變
                        us_BombFire.Opacity = us_Bomb.Opacity;
                        us_BombFire.Visible = us_Bomb.Visible;
                    }
                }

                // Each hit-flash flag stays set until ChangeColor reports that its 0.08 s flash is
                // done. The arm flash runs only during the arm states, so a flag set at another
                // time waits for the next swing.
                if (IsBombHitChangeColor && ChangeColor(elapsedTime, us_BossHead, us_BossBody.ToArray()))
                {
                    IsBombHitChangeColor = false;
                }

                if (IsArmHitChangeColor)
                {
                    if (AngryChefGame.PlayerVariable.BossCurrentState == BossState.ToArmToDown ||
                        AngryChefGame.PlayerVariable.BossCurrentState == BossState.ToArmToUp ||
                        AngryChefGame.PlayerVariable.BossCurrentState == BossState.ToArmToDrop)
                    {
                        if (ChangeColor(elapsedTime, us_BossHead, us_BossBody.ToArray()))
                        {
                            IsArmHitChangeColor = false;
                        }
                    }
                }

                //如果刀子射出去
                if (AngryChefGame.PlayerVariable.IsKnifeShow)
                {
                    // The knife appears at (240, 560) and rises 15 px per frame. The 240 px to y
                    // 320 take 16 steps, and on the next frame the knife counts as a hit: 1 health
                    // off, a flash, and IsKnifeShow cleared. The knife can hit in any state,
                    // including ToAppear.
                    if (!us_knife.Visible)
                    {
                        us_knife.Position = new Vector2(240, 560);
                        us_knife.Visible = true;
                    }

                    if (us_knife.Visible)
                    {
                        if (us_knife.Position.Y > 320f)
                        {
                            us_knife.Position -= new Vector2(0, 15);
                        }
                        else
                        {
                            us_knife.Visible = false;
                            IsKnifeHitBoss = true;
                            AngryChefGame.PlayerVariable.BossResidualBlood -= 1;
                            AngryChefGame.PlayerVariable.IsKnifeShow = false;
                        }
                    }
                }

                if(IsKnifeHitBoss && ChangeColor(elapsedTime, us_BossHead, us_BossBody.ToArray()))
                {
                    IsKnifeHitBoss = false;
                }

                //boss子彈攻擊
                if (AngryChefGame.PlayerVariable.BossCurrentState != BossState.ToAppear
                    &&
                    AngryChefGame.PlayerVariable.BossCurrentState != BossState.ToFlee)
                {
                    // Bullets run in every state except the entrance and flee. The three curves
                    // and fall times are made lazily, and ComeBack sets BulletBezierMove to null
                    // to force a rebuild.
                    if(BulletBezierMove == null)
                    {
                        BulletBezierMove = new BezierCurves[3];
                        for (int i = 0; i < BulletBezierMove.Length; i++)
                        {
                            BulletBezierMove[i] = new BezierCurves();
                        }
                        BulletFallTime = new float[3];
                    }

                    DelayTimeForShowBullet += (float)elapsedTime.TotalSeconds;
                    // Bullets launch one at a time. Each launch resets DelayTimeForShowBullet, so
                    // the next bullet waits another 0.6 s, and launches happen only in the four
                    // states listed below. Bullets already flying keep moving in the other states.
                    for (int i = 0; i < IsBulletInstance.Length; i++)
                    {
                        //此狀態boss可以射擊
                        if (AngryChefGame.PlayerVariable.BossCurrentState == BossState.ToArmToDown
                            ||
                            AngryChefGame.PlayerVariable.BossCurrentState == BossState.ToArmToUp
                            ||
                            AngryChefGame.PlayerVariable.BossCurrentState == BossState.ToBomb
                            ||
                            AngryChefGame.PlayerVariable.BossCurrentState == BossState.ToArmToDrop)
                        {
                            if (!IsBulletInstance[i] && DelayTimeForShowBullet > 0.6f)
                            {
                                float x;
                                bool isOut;
                                float y;
                                // A left volley aims at x 240–600 and a right volley at x
                                // -120–240. A target past -20 or 500 is clamped to -25 or 505,
                                // with y from 600 to 820 and a slower AddSpeed of 0.1–0.12. Other
                                // targets land at y 820–825 with AddSpeed 0.12–0.15. For example,
                                // x = 550 becomes 505 with a random y between 600 and 820.
                                if (IsLeftBullet)
                                {
                                    x = RandomHelper.Next(RandomManager.Current, 240f, 600f);
                                }
                                else
                                {
                                    x = RandomHelper.Next(RandomManager.Current, -120f, 240f);
                                }

                                //判斷子彈是否在建築物外
                                if (x < -20)
                                {
                                    isOut = true;
                                    x = -25;
                                    y = RandomHelper.Next(RandomManager.Current, 600f, 820f);
                                }
                                else if (x > 500)
                                {
                                    isOut = true;
                                    x = 505;
                                    y = RandomHelper.Next(RandomManager.Current, 600f, 820f);
                                }
                                else
                                {
                                    isOut = false;
                                    y = RandomHelper.Next(RandomManager.Current, 820f, 825f);
                                }

                                BulletBezierMove[i].AddSpeed = isOut ?
                                    RandomHelper.Next(RandomManager.Current, 0.1f, 0.12f) :
                                    RandomHelper.Next(RandomManager.Current, 0.12f, 0.15f);
                                // A two-point curve is a straight line. It runs from the bullet's
                                // current spot, which is the volley start after a reset, to the
                                // target.
                                BulletBezierMove[i].Vector2s = new List<Vector2>(new Vector2[]
                                {
                                     us_Bullet[i].Position, new Vector2(x, y),
                                });

                                us_Bullet[i].Visible = true;
                                IsBulletInstance[i] = true;
                                DelayTimeForShowBullet = 0;
                                AudioHelper.PlayBOSS_BULLET();
                            }
                        }

                        // A visible bullet grows by 0.015 per frame from the 0.8 set at each reset
                        // until it reaches at least 1, which takes about 14 frames.
                        if (us_Bullet[i].Scale < 1 && us_Bullet[i].Visible)
                        {
                            us_Bullet[i].Scale += 0.015f;
                        }

                        //決定運動curve
                        if (us_Bullet[i].Visible)
                        {
                            BulletFallTime[i] += (float)elapsedTime.Milliseconds * 0.001f;

                            us_Bullet[i].Position = Vector2.Zero;
                            for (int j = 0; j < BulletBezierMove[i].Vector2s.Count; j++)
                            {
                                us_Bullet[i].Position += BulletBezierMove[i].BernsteinBasis(j,
                                       BulletBezierMove[i].Vector2s.Count - 1,
                                       BulletBezierMove[i].t) * BulletBezierMove[i].Vector2s[j];
                            }

                            // As with the falling pieces, the step grows with the accumulated fall
                            // time. At AddSpeed 0.12 and 16 ms frames the steps are 0.00192 × k,
                            // so t passes 1 after about 32 frames.
                            BulletBezierMove[i].t += BulletFallTime[i] * BulletBezierMove[i].AddSpeed;
                            if (BulletBezierMove[i].t >= 1)
                            {
                                // Only the third bullet's arrival ends the volley. All launch
                                // flags and fall times are then cleared and a new side is drawn,
                                // so the next volley starts from that side after 0.6 s. Earlier
                                // bullets that finish only rewind themselves.
                                if (i == us_Bullet.Length - 1)
                                {
                                    IsBulletInstance = new bool[]{false, false, false};
                                    BulletFallTime = new float[] { 0, 0, 0 };
                                    DelayTimeForShowBullet = 0;

                                    IsLeftBullet = GetLeftOrRight();
                                    if (IsLeftBullet)
                                    {
                                        for (int j = 0; j < us_Bullet.Length; j++)
                                        {
                                            us_Bullet[j].Position = Config.LeftBulletBezierPosition;
                                        }
                                    }
                                    else
                                    {
                                        for (int j = 0; j < us_Bullet.Length; j++)
                                        {
                                            us_Bullet[j].Position = Config.RightBulletBezierPosition;
                                        }
                                    }
                                }

                                BulletBezierMove[i].t = 0;
                                us_Bullet[i].Scale = 0.8f;
                                us_Bullet[i].Visible = false;
                                us_Bullet[i].Opacity = 1;
                            }
                        }
                    }

                    // IsBulletCollision and BulletCollisionPos are public. A set flag shows a
                    // particle burst at the stored position for 0.6 s, with the particle system
                    // created on its first frame. After that, everything for that slot is cleared.
                    for (int i = 0; i < IsBulletCollision.Length; i++)
                    {
                        if (IsBulletCollision[i])
                        {
                            BulletParticleLiveTime[i] = BulletParticleLiveTime[i] + (float)elapsedTime.TotalSeconds;

                            if (BulletParticleLiveTime[i] <= 0.6f)
                            {
                                if (BulletParticle[i] == null)
                                {
                                    BulletParticle[i] = new ParticleSystem(PlayScreen.Get<Texture2D>("Boss", "BOSS_BULLET_EFFECT"), 1, (Context as AngryChefGame).EffectList.DefaultEffectList[4]);
                                    BulletParticle[i].AddParticles(BulletCollisionPos[i]);
                                }

                                BulletParticle[i].Update(elapsedTime);
                            }
                            else
                            {
                                IsBulletCollision[i] = false;
                                BulletParticleLiveTime[i] = 0;
                                BulletParticle[i] = null;
                                BulletCollisionPos[i] = Vector2.Zero;
                            }
                        }
                    }
                }

                // This is the idle bob. Position changes by AddPosNum each frame and the sign
                // flips every 10 frames, so the layer moves +5 px and then -5 px over 20 frames.
                // It is counted per update, not per second.
                if (AngryChefGame.PlayerVariable.BossCurrentState != BossState.ToAppear
                    &&
                    AngryChefGame.PlayerVariable.BossCurrentState != BossState.ToFlee)
                {
                    //Boss有自動盪動盪動的動畫
                    if (MoveTime >= 10)
                    {
                        MoveTime = 0;
                        AddPosNum *= -1;
                    }

                    Position += new Vector2(0, AddPosNum);
                    MoveTime++;
                }

                //Boss狀態到扔炸彈或扔炸彈出現碰撞
                if (AngryChefGame.PlayerVariable.BossCurrentState == BossState.ToBomb
                    ||
                    AngryChefGame.PlayerVariable.BossCurrentState == BossState.ToBombBoss)
                {
                    // Defeat is checked only in the two bomb states. If a knife takes health to
                    // zero earlier, the collapse waits until ToBomb or ToBombBoss.
                    if (AngryChefGame.PlayerVariable.BossResidualBlood <= 0)
                    {
                        AngryChefGame.PlayerVariable.IsBossFlee = true;
                        AngryChefGame.PlayerVariable.BossCurrentState = BossState.ToBodyToDrop;
                    }
                }

                //有廚師死掉的話會狀態改變
                if (IsToUpAsChefDeath)
                {
                    // A bomb for which IsValid holds is hidden and replaced by an explosion at its
                    // position. The throw sprite is hidden, both hindlimb loops stop, and the
                    // layer lifts 20 px per frame. From Y = 0 it reaches -800 after 40 steps and
                    // is then hidden.
                    if (us_Bomb.IsValid())
                    {
                        us_Bomb.Visible = false;
                        us_BombExplosion.Visible = true;
                        us_BombExplosion.CurrentFrame = Point.Zero;
                        us_BombExplosion.IsFrameLoop = true;
                        us_BombExplosion.Position = us_Bomb.Position;
                    }

                    if (us_BombExplosion.IsValid() && us_BombExplosion.IsLastFrame())
                    {
                        us_BombExplosion.Visible = false;
                    }

                    // The count check keeps index 11 from being read before ChangeBombState has
                    // appended it.
                    if (us_BossBody.Count == 12 && us_BossBody[11].IsValid())
                    {
                        us_BossBody[11].Visible = false;
                    }

                    us_BossBody[0].IsFrameLoop = false;
                    us_BossBody[3].IsFrameLoop = false;
                    if (Position.Y > -800f)
                    {
                        Position -= new Vector2(0, 20);
                    }
                    else
                    {
                        Visible = false;
                    }
                }
            }

            // base.Update advances the child sprites. The explosion arrays are not children, so
            // they are advanced here afterwards and hidden at their last frame. For body
            // explosions, that moment also sets IsBodyItemExplosion, which ToBodyToDrop counts.
            base.Update(elapsedTime, totalTime);

            if (us_LeftArmExplosion.IsNotNull())
            {
                for (int i = 0; i < us_LeftArmExplosion.Length; i++)
                {
                    if (us_LeftArmExplosion[i].IsNotNull())
                    {
                        us_LeftArmExplosion[i].Update(elapsedTime, totalTime);

                        if (us_LeftArmExplosion[i].Visible && us_LeftArmExplosion[i].IsLastFrame())
                        {
                            us_LeftArmExplosion[i].Visible = false;
                        }
                    }
                }
            }

            if (us_RightArmExplosion.IsNotNull())
            {
                for (int i = 0; i < us_RightArmExplosion.Length; i++)
                {
                    if (us_RightArmExplosion[i].IsNotNull())
                    {
                        us_RightArmExplosion[i].Update(elapsedTime, totalTime);

                        if (us_RightArmExplosion[i].Visible && us_RightArmExplosion[i].IsLastFrame())
                        {
                            us_RightArmExplosion[i].Visible = false;
                        }
                    }
                }
            }

            if (us_BodyExplosion.IsNotNull())
            {
                for (int i = 0; i < us_BodyExplosion.Length; i++)
                {
                    if (us_BodyExplosion[i].IsNotNull())
                    {
                        us_BodyExplosion[i].Update(elapsedTime, totalTime);

                        if (us_BodyExplosion[i].Visible && us_BodyExplosion[i].IsLastFrame())
                        {
                            us_BodyExplosion[i].Visible = false;
                            IsBodyItemExplosion[i] = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the children through base.Draw, then opens its own sprite batch for the explosions
        /// and bullet particles so they appear over the boss. Forelimb placement runs first, under
        /// the same gate as Update, and only in the two arm-swing states and ToUpAsChefDeath.
        /// </summary>
        public override void Draw(AEMobile.Android.GameFramework.XNA.Graphics.AESpriteBatch spriteBatch, TimeSpan elapsedTime, TimeSpan totalTime)
        {
            if (AngryChefGame.GameVariable.CurrentState == GameState.Playing && Visible && PlayScreen.IsActive)
            {
                if (!AngryChefGame.PlayerVariable.IsBossAttack)
                {
                    return;
                }

                if (AngryChefGame.PlayerVariable.BossCurrentState == BossState.ToArmToUp
                    || 
                    AngryChefGame.PlayerVariable.BossCurrentState == BossState.ToArmToDown
                    ||
                    AngryChefGame.PlayerVariable.BossCurrentState == BossState.ToUpAsChefDeath)
                {
                    //手臂的位置需要跟著改變
                    ChangeForelimbPosition();
                }
            }

            //可以在上面顯示爆炸動畫
            base.Draw(spriteBatch, elapsedTime, totalTime);

            // Begin and End pair around the extra drawing. The loop below reads IsBulletCollision,
            // so SetProperty must have run before the first Draw.
            spriteBatch.Begin();

            if (us_LeftArmExplosion.IsNotNull())
            {
                for (int i = 0; i < us_LeftArmExplosion.Length; i++)
                {
                    if (us_LeftArmExplosion[i].IsNotNull() && us_LeftArmExplosion[i].Visible)
                    {
                        us_LeftArmExplosion[i].Draw(spriteBatch, elapsedTime, totalTime);
                    }
                }
            }

            if (us_RightArmExplosion.IsNotNull())
            {
                for (int i = 0; i < us_RightArmExplosion.Length; i++)
                {
                    if (us_RightArmExplosion[i].IsNotNull() && us_RightArmExplosion[i].Visible)
                    {
                        us_RightArmExplosion[i].Draw(spriteBatch, elapsedTime, totalTime);
                    }
                }
            }

            if (us_BodyExplosion.IsNotNull())
            {
                for (int i = 0; i < us_BodyExplosion.Length; i++)
                {
                    if (us_BodyExplosion[i].IsNotNull() && us_BodyExplosion[i].Visible)
                    {
                        us_BodyExplosion[i].Draw(spriteBatch, elapsedTime, totalTime);
                    }
                }
            }

            for(int i = 0; i < IsBulletCollision.Length; i++)
            {
                if(IsBulletCollision[i] && BulletParticle[i].IsNotNull())
                {
                    BulletParticle[i].Draw(spriteBatch);
                }
            }

            spriteBatch.End();
        }

        #region
        /// <summary>
        /// Public so collision code can reach the bullets. Each index matches the same index in
        /// IsBulletInstance, BulletBezierMove, BulletFallTime and the collision arrays.
        /// </summary>
        public MyUserSpriteBase[] us_Bullet;
        /// <summary>
        /// A bullet hit sets this to start the particle burst at BulletCollisionPos. Update clears
        /// it after 0.6 s.
        /// </summary>
        public bool[] IsBulletCollision;
        public Vector2[] BulletCollisionPos;
        float[] BulletParticleLiveTime;
        /// <summary>
        /// True selects the left start position and the 240–600 target range. It is redrawn after
        /// each full volley and in ComeBack.
        /// </summary>
        bool IsLeftBullet;
        GravityCurves[] BulletGravityMove;
        /// <summary>
        /// One curve per bullet. It is null until the first bullet frame and again after ComeBack.
        /// </summary>
        BezierCurves[] BulletBezierMove;
        /// <summary>
        /// Accumulated seconds per bullet that scale each curve step. All three are reset when the
        /// last bullet lands.
        /// </summary>
        float[] BulletFallTime;
        Vector2[] BulletMoveDistance;
        /// <summary>
        /// Marks the bullets launched in the current volley, so each bullet fires once per volley.
        /// </summary>
        bool[] IsBulletInstance;
        /// <summary>
        /// Seconds since the last launch. A new bullet needs more than 0.6.
        /// </summary>
        float DelayTimeForShowBullet;

        MyUserSpriteBase us_knife;
        /// <summary>
        /// Shared by every ChangeColor call, whichever flash started it.
        /// </summary>
        float DelayTimeForChangeColor;
        int ChangeColorCount;
        bool IsKnifeHitBoss;
        ParticleSystem[] BulletParticle;
        #endregion

        #region 左右主腿改變
        /// <summary>
        /// Chooses the set that swings: true uses indices 0–2 and false uses 3–5.
        /// </summary>
        bool IsLeftLimb;
        /// <summary>
        /// A timer reused by every state. Each state sets it back to 0 when it hands over to the
        /// next.
        /// </summary>
        float DelayTimeForChangeState;
        public bool IsArmCollision;
        public bool IsArmHitChangeColor;
        /// <summary>
        /// The last hindlimb frame seen by ChangeForelimbPosition. Together with IsMoveForeLimb, it
        /// allows one placement per frame change.
        /// </summary>
        Point LastCurrentFrame;
        bool IsMoveForeLimb;

        /// <summary>
        /// Hits on the left set. At 5, ToArmToDrop runs that arm's explosion, and the end of that
        /// sequence resets the count.
        /// </summary>
        public int LeftArmCollisionCount;
        BezierCurves[] MovePosForLeftArmExplosion;
        float[] LeftArmFallTime;
        /// <summary>
        /// Created in ToArmToDrop and set back to null after 3 s. These sprites are not children of
        /// the layer.
        /// </summary>
        MyUserSpriteBase[] us_LeftArmExplosion;

        public int RightArmCollisionCount;
        BezierCurves[] MovePosForRightArmExplosion;
        float[] RightArmFallTime;
        MyUserSpriteBase[] us_RightArmExplosion;
        #endregion

        #region 八個物件下馬時爆炸
        /// <summary>
        /// The eight bursts of the collapse. They are not children, so Update and Draw handle them
        /// directly.
        /// </summary>
        MyUserSpriteBase[] us_BodyExplosion;
        /// <summary>
        /// One finished flag per burst. All eight set makes the end-of-case count reach 7.
        /// </summary>
        bool[] IsBodyItemExplosion;
        /// <summary>
        /// Start time in seconds for each of the eight bursts.
        /// </summary>
        float[] BeginExplosionTime;

        BezierCurves[] MovePosForBodyExplosion;
        float[] BodyFallTime;
        /// <summary>
        /// Release flags: 0 for piece 7, 1 for piece 8, and 2 and 3 for pieces 9 and 10 breaking
        /// off.
        /// </summary>
        bool[] IsMoveBody;

        /// <summary>
        /// Set once the flee animation's Indexer has been narrowed.
        /// </summary>
        bool IsSetIndex;

        //頭下馬擺動
        float BodyShakeTime;
        /// <summary>
        /// Created on the first shake frame. Its t passing 1 starts the return to level.
        /// </summary>
        BezierCurves MovePosForBodyShake;
        /// <summary>
        /// The last y of body sprite 6 during the first shake phase. It starts at 0.
        /// </summary>
        float LastPositionY;
        /// <summary>
        /// Set when the first-phase tilt passes 0.15, which starts the second shake phase.
        /// </summary>
        bool IsRightShank;
        /// <summary>
        /// Swing direction within the IsRightShank phase: false turns negative and true turns
        /// positive.
        /// </summary>
        bool IsShake;

        /// <summary>
        /// Created by ChangeFleeState and used only during the first 0.3 s of ToFlee.
        /// </summary>
        GravityCurves gravityCurvesForDown;
        #endregion

        #region 炸彈系統
        /// <summary>
        /// Null until ChangeBombState runs. Opacity 0 marks a spent bomb that has exploded but may
        /// still be flying.
        /// </summary>
        public MyUserSpriteBase us_Bomb;
        public MyUserSpriteBase us_BombExplosion;
        public MyUserSpriteBase us_BombFire;

        public bool IsBombCollision;
        /// <summary>
        /// Public flags cleared at each throw. A set IsBombCollisionForChefShieldBreak makes a live
        /// bomb explode.
        /// </summary>
        public bool IsBombCollisionForChefShieldBreak;
        public bool IsBombExplosionCollision;
        public bool IsBombToBoss;
        /// <summary>
        /// Seconds since the current bomb cycle began. It also forces the flight to end once it
        /// passes 10.
        /// </summary>
        float DelayTimeForShowBomb;
        /// <summary>
        /// The wait before the throw, 2–3 s, drawn once per cycle.
        /// </summary>
        float RandomTimeForShowBomb;
        /// <summary>
        /// Time spent on throw frame (3, 0). The bomb shows after about 0.07 s of it.
        /// </summary>
        float ShowBomb;
        /// <summary>
        /// Allows one throw per cycle.
        /// </summary>
        bool IsBombInstance;
        /// <summary>
        /// True while a cycle is running. False makes ToBomb start a new one.
        /// </summary>
        bool IsRadBombShowTime;
        /// <summary>
        /// True once ToBombBoss has built its return curve.
        /// </summary>
        bool IsBombBomb;
        bool IsBombHitChangeColor;
        /// <summary>
        /// The current bomb curve, either a throw toward the chef's side or a return toward the
        /// launch point.
        /// </summary>
        GravityCurves BombGravityMove;
        /// <summary>
        /// Per-frame sink of the bomb explosion, kept once it has a non-zero value.
        /// </summary>
        float PositionDeltaY;

        #endregion

        #region head & Body
        /// <summary>
        /// Follows the index layout set up in SetProperty. Index 11 exists only after
        /// ChangeBombState.
        /// </summary>
        public List<MyUserSpriteBase> us_BossBody;
        public MyUserSpriteBase us_BossHead;
        /// <summary>
        /// Bob step in pixels per frame. Its sign flips every 10 frames.
        /// </summary>
        float AddPosNum = 0.5f;
        /// <summary>
        /// Set by ComeBack so that ToAppear resumes BossLatestState instead of going to ToGears.
        /// </summary>
        bool IsComeBack;
        /// <summary>
        /// Raised by ChangeBossState and cleared by ComeBack. It drives the retreat at the end of
        /// Update.
        /// </summary>
        bool IsToUpAsChefDeath;
        #endregion
        #region 撥放音效使用
        /// <summary>
        /// Each guard makes its sound play once per phase until the code that owns it clears it.
        /// </summary>
        bool IsPlayGearsSound;
        bool IsPlayArmBombSound;
        bool IsPlayBombFireSound;
        /// <summary>
        /// One guard for each of the two collapse explosion sounds, at bursts 0 and 5.
        /// </summary>
        bool[] IsBodyItemExplosionSound;
        bool IsPlayWarningSound;
        #endregion
    }
}
