using System;
using AEMobile.Android.GameFramework;
using AEMobile.Android.GameFramework.Sprite;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using AEMobile.Android.GameFramework.Input;
using AngryChef.Screens;
using AngryChef.Common;
using AngryChef.Bases;
using AngryChef.Helpers;

namespace AngryChef.Sprites
{
    /// <summary>
    /// The base sprite holds the forelimb body. The gear and hand are separate sprites that this
    /// class updates, positions and draws itself.
    /// </summary>
    public class BossArmSprite : UserSprite
    {
        #region Variables
        /// <summary>
        /// Draw reads IsActive from this screen, and the constructor reads its Context to reach the
        /// game services.
        /// </summary>
        PlayScreen PlayScreen;
        /// <summary>
        /// Owned by this sprite alone. UnloadContent releases every texture loaded through it,
        /// including the gear and hand textures.
        /// </summary>
        ContentManager contentManager;
        /// <summary>
        /// Chooses the left-side or right-side constants, the mirroring and the direction of
        /// travel. SetProperty sets it only when asked to randomise, so otherwise the previous
        /// value stays (false, meaning the right side, before any assignment).
        /// </summary>
        bool IsLeftSide;
        /// <summary>
        /// Makes ChangeArmSpriteState apply each pose once, then skip further calls until the hand
        /// shows a different frame.
        /// </summary>
        bool IsMoveHand;
        /// <summary>
        /// Counts seconds during the 0.5 s pause at the top position and the 1.5 s hold on the last
        /// hand frame. It is reset to 0 at each state change that uses it.
        /// </summary>
        float DelayTimeForChangeState;
        /// <summary>
        /// Counts the length of the current flash. The flash ends once it passes 0.5 s.
        /// </summary>
        float TotalChangeColorTime;
        /// <summary>
        /// Counts the time since the last red/white toggle. A toggle happens once it passes 0.1 s.
        /// </summary>
        float DelayTimeForChangeColor;
        Enums.BossArmState BossArmState;
        /// <summary>
        /// The hand frame that ChangeArmSpriteState saw last. It starts at (0,0) by default.
        /// </summary>
        Point LastCurrentFrame;
        MyUserSpriteBase handSprite;
        MyUserSpriteBase armGearSprite;
        /// <summary>
        /// Set from outside to start a flash. ChangeColor clears it when a 0.5 s cycle ends, except
        /// while the arm is fleeing.
        /// </summary>
        public bool IsChangeColor;
        #endregion

        #region Constructor
        /// <summary>
        /// Builds a private ContentManager rooted at "Content" from the game's services. The cast
        /// means PlayScreen.Context must be an AngryChefGame, or the cast throws. Nothing is loaded
        /// here.
        /// </summary>
        public BossArmSprite(PlayScreen playScreen)
        {
            this.PlayScreen = playScreen;
            this.contentManager = new ContentManager(((AngryChefGame)PlayScreen.Context).Services, "Content");
        }
        #endregion

        #region Public
        /// <summary>
        /// Resets the limb to its starting pose and state. Pass true to pick a new random side, or
        /// false to keep the previous one. Each call creates new gear and hand sprites. Assets
        /// already loaded under the same name come back from this manager's cache.
        /// </summary>
        public void SetProperty(bool IsSetRdmSide)
        {
            if (IsSetRdmSide)
            { this.IsLeftSide = GetLeftOrRight(); }

            // Both sides use the left forelimb texture. The right side mirrors it with
            // FlipHorizontally further down. FrameSize covers the whole texture because the sheet
            // is 1x1.
            this.Texture = this.contentManager.Load<Texture2D>(Resources.T_PLAY_BOSS_LEFT_FORELIMB);
            this.SheetSize = new Point(1, 1);
            this.CurrentFrame = new Point(0, 0);
            this.FrameSize = new Point(this.Texture.Width, this.Texture.Height);
            this.Rotation = 0;
            this.Visible = true;
            this.IsFrameLoop = false;

            // The gear has one frame and starts rotated 24 degrees, which is 24*pi/180, about
            // 0.419 rad.
            this.armGearSprite = new MyUserSpriteBase(
                this.contentManager.Load<Texture2D>(Resources.T_PLAY_BOSS_GEAR),
                new Point(1, 1),
                new Point(0, 0),
                1f,
                true)
                {
                    IsFrameLoop = false,
                    Rotation = 24 * MathHelper.Pi / 180,
                };

            // The hand sheet is 7 frames wide, (0,0) to (6,0), at 0.1 s per frame, so one full
            // sweep takes about 0.7 s. IsFrameLoop starts false. Update sets it true when the
            // sweep should begin.
            this.handSprite = new MyUserSpriteBase(
                this.contentManager.Load<Texture2D>(Resources.T_PLAY_BOSS_LEFT_HINDLIMB),
                new Point(7, 1),
                new Point(0, 0),
                1f,
                true)
            {
                IsFrameLoop = false,
                TimeSpanPerFrame = TimeSpan.FromSeconds(0.1f),
            };

            // The left limb starts in ToRight and the right limb starts in ToLeft. Each moves
            // toward its own top position, 5 px per update. The gear and hand are placed at fixed
            // Config offsets from the body.
            if (IsLeftSide)
            {
                BossArmState = Enums.BossArmState.ToRight;
                this.MirrorEffect = SpriteEffects.None;
                this.handSprite.MirrorEffect = SpriteEffects.None;
                this.Origin = new Vector2(54, 90);
                this.Position = Config.LeftForelimbStartPos;
                this.armGearSprite.Position = this.Position + Config.LeftGearSpriteOffsetPos;
                this.handSprite.Position = this.Position + Config.LeftHindlimbOffsetPos;
            }
            else
            {
                BossArmState = Enums.BossArmState.ToLeft;
                // The body and the hand are mirrored on the right side. The gear is not, because a
                // gear looks the same either way. Its spin direction is reversed in Update and
                // Draw instead.
                this.MirrorEffect = SpriteEffects.FlipHorizontally;
                this.handSprite.MirrorEffect = SpriteEffects.FlipHorizontally;
                this.Origin = new Vector2(76, 90);
                this.Position = Config.RightForelimbStartPos;
                this.armGearSprite.Position = this.Position + Config.RightGearSpriteOffsetPos;
                this.handSprite.Position = this.Position + Config.RightHindlimbOffsetPos;
            }
            this.CollisionOffset(0, 60, 0, 0);
        }

        /// <summary>
        /// Unloads the whole private ContentManager before the base cleanup. After this, none of
        /// the three sprites should be drawn.
        /// </summary>
        public override void UnloadContent()
        {
            this.contentManager.Unload();
            base.UnloadContent();
        }
        #endregion

        #region Private
        /// <summary>
        /// Next(20) returns 0 to 19, and ten of those values are even, so each side has a
        /// one-in-two chance. For example, 7 is odd and gives false, which places the limb on the
        /// right.
        /// </summary>
        bool GetLeftOrRight()
        {
            if (RandomManager.Current.Next(20) % 2 == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Flashes the body, hand and gear together between Red and White. With steps of 1/60 s,
        /// the toggle timer passes 0.1 s after 7 calls (0.1167 s). Toggles land near 0.117, 0.233,
        /// 0.35 and 0.467 s, four in all, before the 0.5 s limit. Then all three are forced back to
        /// White.
        /// </summary>
        void ChangeColor(TimeSpan elapsedTime)
        {
            TotalChangeColorTime += (float)elapsedTime.TotalSeconds;
            DelayTimeForChangeColor += (float)elapsedTime.TotalSeconds;
            if (TotalChangeColorTime <= 0.5f)
            {
                if (DelayTimeForChangeColor > 0.1f)
                {
                    DelayTimeForChangeColor = 0;
                    // If the starting tint is not Red, the first toggle turns everything Red.
                    if (this.TintColor == Color.Red)
                    {
                        this.TintColor = Color.White;
                        this.handSprite.TintColor = Color.White;
                        this.armGearSprite.TintColor = Color.White;
                    }
                    else
                    {
                        this.TintColor = Color.Red;
                        this.handSprite.TintColor = Color.Red;
                        this.armGearSprite.TintColor = Color.Red;
                    }
                }
            }
            else
            {
                // Both timers are reset here. While the arm is fleeing, IsChangeColor stays true,
                // so the next call begins a fresh 0.5 s flash and the flashing repeats.
                this.TintColor = Color.White;
                this.handSprite.TintColor = Color.White;
                this.armGearSprite.TintColor = Color.White;
                TotalChangeColorTime = 0;
                DelayTimeForChangeColor = 0;
                if (!AngryChefGame.PlayerVariable.IsBossArmFlee)
                {
                    IsChangeColor = false;
                }
            }
        }

        void ChangeArmSpriteState()
        {
            if (IsLeftSide)
            {
                // When the hand frame changes, the latch is cleared, so the new frame's pose is
                // applied once on this call.
                if (LastCurrentFrame != handSprite.CurrentFrame)
                {
                    IsMoveHand = false;
                    LastCurrentFrame = handSprite.CurrentFrame;
                }
                if (handSprite.CurrentFrame == new Point(0, 0))
                {
                    if (!IsMoveHand)
                    {
                        this.Position = AngryChef.Common.Config.LeftForelimbTopPos;
                        this.Rotation = 0;
                        this.armGearSprite.Position = this.Position + Config.LeftGearSpriteOffsetPos;
                        IsMoveHand = true;
                    }
                }
                else if (handSprite.CurrentFrame == new Point(1, 0))
                {
                    if (!IsMoveHand)
                    {
                        // Left-side rotations step through 0, -0.1, -0.25, -0.4, -0.6 and -0.8
                        // rad, then back to 0 at the bottom frame, which tilts the limb as the
                        // hand comes down.
                        this.Position = new Vector2(116, 194);
                        this.Rotation = -0.1f;
                        this.armGearSprite.Position = new Vector2(138, 168);
                        IsMoveHand = true;
                    }
                }
                else if (handSprite.CurrentFrame == new Point(2, 0))
                {
                    if (!IsMoveHand)
                    {
                        this.Position = new Vector2(130, 205);
                        this.Rotation = -0.25f;
                        this.armGearSprite.Position = new Vector2(149, 176);
                        IsMoveHand = true;
                    }
                }
                else if (handSprite.CurrentFrame == new Point(3, 0))
                {
                    if (!IsMoveHand)
                    {
                        this.Position = new Vector2(150, 229);
                        this.Rotation = -0.4f;
                        this.armGearSprite.Position = new Vector2(165, 200);
                        IsMoveHand = true;
                    }
                }
                else if (handSprite.CurrentFrame == new Point(4, 0))
                {
                    if (!IsMoveHand)
                    {
                        this.Position = new Vector2(174, 269);
                        this.Rotation = -0.6f;
                        this.armGearSprite.Position = new Vector2(180, 237);
                        IsMoveHand = true;
                    }
                }
                else if (handSprite.CurrentFrame == new Point(5, 0))
                {
                    if (!IsMoveHand)
                    {
                        this.Position = new Vector2(181, 343);
                        this.Rotation = -0.8f;
                        this.armGearSprite.Position = new Vector2(182, 309);
                        IsMoveHand = true;
                    }
                }
                else if (handSprite.CurrentFrame == new Point(6, 0))
                {
                    if (!IsMoveHand)
                    {
                        this.Position = AngryChef.Common.Config.LeftForelimbDownPos;
                        this.Rotation = 0;
                        this.armGearSprite.Position = this.Position + Config.LeftGearSpriteOffsetPos;
                        IsMoveHand = true;
                    }
                }
            }
            else
            {
                // Mirror of the left branch. It uses positive rotations, the right-side Config
                // positions and x coordinates reflected across the screen.
                if (LastCurrentFrame != handSprite.CurrentFrame)
                {
                    IsMoveHand = false;
                    LastCurrentFrame = handSprite.CurrentFrame;
                }
                if (handSprite.CurrentFrame == new Point(0, 0))
                {
                    if (!IsMoveHand)
                    {
                        this.Position = AngryChef.Common.Config.RightForelimbTopPos;
                        this.Rotation = 0;
                        this.armGearSprite.Position = this.Position + Config.RightGearSpriteOffsetPos;
                        IsMoveHand = true;
                    }
                }
                else if (handSprite.CurrentFrame == new Point(1, 0))
                {
                    if (!IsMoveHand)
                    {
                        this.Position = new Vector2(363, 194);
                        this.Rotation = 0.1f;
                        this.armGearSprite.Position = new Vector2(342, 167);
                        IsMoveHand = true;
                    }
                }
                else if (handSprite.CurrentFrame == new Point(2, 0))
                {
                    if (!IsMoveHand)
                    {
                        this.Position = new Vector2(349, 205);
                        this.Rotation = 0.25f;
                        this.armGearSprite.Position = new Vector2(331, 176);
                        IsMoveHand = true;
                    }
                }
                else if (handSprite.CurrentFrame == new Point(3, 0))
                {
                    if (!IsMoveHand)
                    {
                        this.Position = new Vector2(330, 230);
                        this.Rotation = 0.4f;
                        this.armGearSprite.Position = new Vector2(317, 198);
                        IsMoveHand = true;
                    }
                }
                else if (handSprite.CurrentFrame == new Point(4, 0))
                {
                    if (!IsMoveHand)
                    {
                        this.Position = new Vector2(305, 270);
                        this.Rotation = 0.6f;
                        this.armGearSprite.Position = new Vector2(299, 237);
                        IsMoveHand = true;
                    }
                }
                else if (handSprite.CurrentFrame == new Point(5, 0))
                {
                    if (!IsMoveHand)
                    {
                        this.Position = new Vector2(298, 343);
                        this.Rotation = 0.8f;
                        this.armGearSprite.Position = new Vector2(298, 308);
                        IsMoveHand = true;
                    }
                }
                else if (handSprite.CurrentFrame == new Point(6, 0))
                {
                    if (!IsMoveHand)
                    {
                        this.Position = AngryChef.Common.Config.RightForelimbDownPos;
                        this.Rotation = 0;
                        this.armGearSprite.Position = this.Position + Config.RightGearSpriteOffsetPos;
                        IsMoveHand = true;
                    }
                }
            }
        }
        #endregion

        #region Override
        /// <summary>
        /// Runs the arm's states only while the game is Playing and the arm is visible. Once the
        /// arm is hidden, the outer check stops all further movement, including the flee motions.
        /// </summary>
        public override void Update(TimeSpan elapsedTime, TimeSpan totalTime)
        {
            if (AngryChefGame.GameVariable.CurrentState == Enums.GameState.Playing && this.Visible)
            {
                // This return leaves Update completely, so base.Update is also skipped while the
                // boss arm is not attacking.
                if (!AngryChefGame.PlayerVariable.IsBossArmAttack) return;
                // The shared flag makes the obstacle music resume once, instead of on every
                // update.
                if (!AngryChefGame.PlayerVariable.IsPlayObstacleMusic)
                {
                    AngryChefGame.PlayerVariable.IsPlayObstacleMusic = true;
                    AngryChefGame.MusicHelper.ResumeMusic(Resources.S_NON_BOSS_BGM);
                }
                if (AngryChefGame.PlayerVariable.IsBossArmFlee)
                {
                    this.handSprite.IsFrameLoop = false;
                    // If the player's SpriteDirection is anything other than the negated
                    // FirstPlayingDirection, the limb slides off sideways. Otherwise it rises
                    // straight up.
                    if (AngryChefGame.PlayerVariable.SpriteDirection != -AngryChef.Common.Config.FirstPlayingDirection)
                    {
                        if (IsLeftSide)
                        {
                            switch (BossArmState)
                            {
                                // Any normal state is turned into ToCollision on the first fleeing
                                // update. Movement starts on the next update.
                                case Enums.BossArmState.ToLeft:
                                case Enums.BossArmState.ToDown:
                                case Enums.BossArmState.ToUp:
                                case Enums.BossArmState.ToRight:
                                    BossArmState = Enums.BossArmState.ToCollision;
                                    break;
                                case Enums.BossArmState.ToCollision:
                                    {
                                        // The body, hand and gear move by the same 5 px each
                                        // update, so their offsets are kept. For example, the limb
                                        // is hidden once the body's X drops below
                                        // LeftForelimbEndPosX.
                                        this.Position -= new Vector2(5, 0);
                                        this.handSprite.Position -= new Vector2(5, 0);
                                        this.armGearSprite.Position -= new Vector2(5, 0);
                                        if (this.Position.X < AngryChef.Common.Config.LeftForelimbEndPosX)
                                        {
                                            this.Visible = false;
                                            this.armGearSprite.Visible = false;
                                            this.handSprite.Visible = false;
                                        }
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            switch (BossArmState)
                            {
                                case Enums.BossArmState.ToLeft:
                                case Enums.BossArmState.ToDown:
                                case Enums.BossArmState.ToUp:
                                case Enums.BossArmState.ToRight:
                                    BossArmState = Enums.BossArmState.ToCollision;
                                    break;
                                case Enums.BossArmState.ToCollision:
                                    {
                                        this.Position += new Vector2(5, 0);
                                        this.handSprite.Position += new Vector2(5, 0);
                                        this.armGearSprite.Position += new Vector2(5, 0);
                                        if (this.Position.X > AngryChef.Common.Config.RightForelimbEndPosX)
                                        {
                                            this.Visible = false;
                                            this.armGearSprite.Visible = false;
                                            this.handSprite.Visible = false;
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // The limb rises 20 px per update, four times the speed of the sideways
                        // slide. It is hidden once the body's Y goes above ForelimbToUpPosY, which
                        // is the point where Y becomes smaller than it.
                        BossArmState = Enums.BossArmState.ToUpSinceChefDeath;
                        this.Position -= new Vector2(0, 20);
                        this.handSprite.Position -= new Vector2(0, 20);
                        this.armGearSprite.Position -= new Vector2(0, 20);
                        if (this.Position.Y < AngryChef.Common.Config.ForelimbToUpPosY)
                        {
                            this.Visible = false;
                            this.armGearSprite.Visible = false;
                            this.handSprite.Visible = false;
                        }
                    }
                }
                else
                {
                    if (IsLeftSide)
                    {
                        switch (BossArmState)
                        {
                            case Enums.BossArmState.ToLeft:
                                {
                                    // In the exit move, the hand is re-attached to the body each
                                    // update. The gear is re-attached later, in the shared block
                                    // below the switch.
                                    this.Position -= new Vector2(5, 0);
                                    this.handSprite.Position = this.Position + Config.LeftHindlimbOffsetPos;
                                    if (this.Position.X < AngryChef.Common.Config.LeftForelimbEndPosX)
                                    {
                                        this.Visible = false;
                                        this.armGearSprite.Visible = false;
                                        this.handSprite.Visible = false;
                                    }
                                }
                                break;
                            case Enums.BossArmState.ToRight:
                                {
                                    this.Position += new Vector2(5, 0);
                                    this.handSprite.Position = this.Position + Config.LeftHindlimbOffsetPos;
                                    // Snaps the body onto LeftForelimbTopPos, which removes an
                                    // overshoot of up to 4 px. The 0.5 s pause then needs about 31
                                    // updates at 1/60 s, because the check is strictly greater
                                    // than.
                                    if (this.Position.X >= AngryChef.Common.Config.LeftForelimbTopPos.X)
                                    {
                                        this.Position = AngryChef.Common.Config.LeftForelimbTopPos;
                                        this.handSprite.Position = this.Position + Config.LeftHindlimbOffsetPos;
                                        DelayTimeForChangeState += (float)elapsedTime.TotalSeconds;
                                        if (DelayTimeForChangeState > 0.5f)
                                        {
                                            // Looping the hand starts the downward sweep. The gear
                                            // sound plays once at this change.
                                            this.handSprite.IsFrameLoop = true;
                                            BossArmState = Enums.BossArmState.ToDown;
                                            AngryChef.Helpers.AudioHelper.PlayBOSS_GEAR();
                                            DelayTimeForChangeState = 0;
                                        }
                                    }
                                }
                                break;
                            case Enums.BossArmState.ToDown:
                                {
                                    // Waits for the last hand frame, then holds it. The hand stops
                                    // looping, and the 1.5 s hold needs about 90 updates at 1/60
                                    // s.
                                    if (handSprite.CurrentFrame == new Point(6, 0))
                                    {
                                        this.handSprite.IsFrameLoop = false;
                                        DelayTimeForChangeState += (float)elapsedTime.TotalSeconds;
                                        if (DelayTimeForChangeState >= 1.5f)
                                        {
                                            this.handSprite.IsFrameLoop = true;
                                            // Replaces the frame order with 6 down to 0, so the
                                            // restarted loop plays the sweep backwards while the
                                            // limb is in ToUp.
                                            this.handSprite.Indexer = new Point[] {
                                            new Point(6, 0),
                                            new Point(5, 0),
                                            new Point(4, 0),
                                            new Point(3, 0),
                                            new Point(2, 0),
                                            new Point(1, 0),
                                            new Point(0, 0),
                                            };
                                            BossArmState = Enums.BossArmState.ToUp;
                                            DelayTimeForChangeState = 0;
                                        }
                                    }
                                }
                                break;
                            case Enums.BossArmState.ToUp:
                                {
                                    // Reaching frame (0,0) ends the upward sweep and sends the
                                    // limb off to the left.
                                    if (handSprite.CurrentFrame == new Point(0, 0))
                                    {
                                        this.handSprite.IsFrameLoop = false;
                                        BossArmState = Enums.BossArmState.ToLeft;
                                    }
                                }
                                break;
                        }
                    }
                    else
                    {
                        // Mirror of the left cycle. The limb enters with ToLeft, pauses at
                        // RightForelimbTopPos, sweeps, then exits with ToRight past
                        // RightForelimbEndPosX.
                        switch (BossArmState)
                        {
                            case Enums.BossArmState.ToLeft:
                                {
                                    this.Position -= new Vector2(5, 0);
                                    this.handSprite.Position = this.Position + Config.RightHindlimbOffsetPos;
                                    // Clamps with less-than-or-equal, because the right limb
                                    // approaches its top position from larger X values.
                                    if (this.Position.X <= AngryChef.Common.Config.RightForelimbTopPos.X)
                                    {
                                        this.Position = AngryChef.Common.Config.RightForelimbTopPos;
                                        this.handSprite.Position = this.Position + Config.RightHindlimbOffsetPos;
                                        DelayTimeForChangeState += (float)elapsedTime.TotalSeconds;
                                        if (DelayTimeForChangeState > 0.5f)
                                        {
                                            this.handSprite.IsFrameLoop = true;
                                            BossArmState = Enums.BossArmState.ToDown;
                                            AngryChef.Helpers.AudioHelper.PlayBOSS_GEAR();
                                            DelayTimeForChangeState = 0;
                                        }
                                    }
                                }
                                break;
                            case Enums.BossArmState.ToRight:
                                {
                                    this.Position += new Vector2(5, 0);
                                    this.handSprite.Position = this.Position + Config.RightHindlimbOffsetPos;
                                    if (this.Position.X > AngryChef.Common.Config.RightForelimbEndPosX)
                                    {
                                        this.Visible = false;
                                        this.armGearSprite.Visible = false;
                                        this.handSprite.Visible = false;
                                    }
                                }
                                break;
                            case Enums.BossArmState.ToDown:
                                {
                                    if (handSprite.CurrentFrame == new Point(6, 0))
                                    {
                                        this.handSprite.IsFrameLoop = false;
                                        DelayTimeForChangeState += (float)elapsedTime.TotalSeconds;
                                        if (DelayTimeForChangeState >= 1.5f)
                                        {
                                            this.handSprite.IsFrameLoop = true;
                                            this.handSprite.Indexer = new Point[] {
                                            new Point(6, 0),
                                            new Point(5, 0),
                                            new Point(4, 0),
                                            new Point(3, 0),
                                            new Point(2, 0),
                                            new Point(1, 0),
                                            new Point(0, 0),
                                            };
                                            BossArmState = Enums.BossArmState.ToUp;
                                            DelayTimeForChangeState = 0;
                                        }
                                    }
                                }
                                break;
                            case Enums.BossArmState.ToUp:
                                {
                                    if (handSprite.CurrentFrame == new Point(0, 0))
                                    {
                                        this.handSprite.IsFrameLoop = false;
                                        BossArmState = Enums.BossArmState.ToRight;
                                    }
                                }
                                break;
                        }
                    }
                }

                if (BossArmState == Enums.BossArmState.ToDown || BossArmState == Enums.BossArmState.ToRight || BossArmState == Enums.BossArmState.ToLeft)
                {
                    if (IsLeftSide)
                    {
                        // The left gear turns by adding to its angle and the right gear by
                        // subtracting, so the two sides spin in opposite directions.
                        this.armGearSprite.Rotation += 12 * MathHelper.Pi / 180;
                        this.armGearSprite.Position = this.Position + Config.LeftGearSpriteOffsetPos;
                    }
                    else
                    {
                        this.armGearSprite.Rotation -= 12 * MathHelper.Pi / 180;
                        this.armGearSprite.Position = this.Position + Config.RightGearSpriteOffsetPos;
                    }
                }

                // This sprite drives the updates of its gear and hand, but only while each one is
                // visible.
                if (this.armGearSprite.Visible)
                {
                    this.armGearSprite.Update(elapsedTime, totalTime);
                }
                if (this.handSprite.Visible)
                {
                    this.handSprite.Update(elapsedTime, totalTime);
                }
                // The flash runs only while an external caller keeps IsChangeColor set.
                // ChangeColor clears it at the end of each cycle, except while the arm is fleeing.
                if (this.IsChangeColor)
                {
                    ChangeColor(elapsedTime);
                }
            }
            // Runs even when the game is not Playing or the arm is hidden. It is skipped only by
            // the early return above.
            base.Update(elapsedTime, totalTime);
        }
        public override void Draw(AEMobile.Android.GameFramework.XNA.Graphics.AESpriteBatch spriteBatch, TimeSpan elapsedTime, TimeSpan totalTime)
        {
            if (AngryChefGame.GameVariable.CurrentState == Enums.GameState.Playing && this.Visible && PlayScreen.IsActive)
            {
                // This return skips all drawing, including the hand, the body and the gear.
                if (!AngryChefGame.PlayerVariable.IsBossArmAttack) return;
                if (IsLeftSide)
                {
                    switch (BossArmState)
                    {
                        case Enums.BossArmState.ToDown:
                            ChangeArmSpriteState();
                            break;
                        case Enums.BossArmState.ToUp:
                            ChangeArmSpriteState();
                            break;
                    }
                    if (BossArmState == Enums.BossArmState.ToDown || BossArmState == Enums.BossArmState.ToUp)
                    {
                        this.armGearSprite.Rotation += 12 * MathHelper.Pi / 180;
                    }
                }
                else
                {
                    switch (BossArmState)
                    {
                        case Enums.BossArmState.ToDown:
                            ChangeArmSpriteState();
                            break;
                        case Enums.BossArmState.ToUp:
                            ChangeArmSpriteState();
                            break;
                    }
                    if (BossArmState == Enums.BossArmState.ToDown || BossArmState == Enums.BossArmState.ToUp)
                    {
                        this.armGearSprite.Rotation -= 12 * MathHelper.Pi / 180;
                    }
                }
            }
            // These draws happen outside the Playing check. Drawing the hand first, then the body,
            // then the gear puts the hand behind the body and the gear in front.
            if (this.handSprite.Visible)
            {
                this.handSprite.Draw(spriteBatch, elapsedTime, totalTime);
            }
            base.Draw(spriteBatch, elapsedTime, totalTime);
            if (this.armGearSprite.Visible)
            {
                this.armGearSprite.Draw(spriteBatch, elapsedTime, totalTime);
            }
        }
        #endregion
    }
}
