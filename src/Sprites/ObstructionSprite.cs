/*
 * Drives one on-screen obstacle in the play screen. SetProperty resets it for reuse and calls
 * ChangeState(Attack), which loads the texture, sprite-sheet layout, collision box and animation
 * speed for its category. Update then moves it each frame while the game state is Playing, scaling
 * motion by the shared player speed and direction, playing each category's attack and death sounds
 * once, and raising or clearing shared flags such as border shake. ChangeState(Death) starts
 * particle bursts through SetDeathEffect; Draw plays those bursts out and hides the sprite when
 * they end, and also draws the plunger sprite that a housefly owns.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using AEMobile.Android.GameFramework;
using AEMobile.Android.GameFramework.CircleSprite;
using AEMobile.Android.GameFramework.Extension;
using AEMobile.Android.GameFramework.Screens;
using AEMobile.Android.GameFramework.Sprite;
using AEMobile.Android.GameFramework.XNA;
using AEMobile.Android.GameFramework.XNA.Graphics;
using AngryChef.Bases;
using AngryChef.Common;
using AngryChef.Effects;
using AngryChef.Enums;
using AngryChef.Helpers;
using AngryChef.Sprites;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace AngryChef.Sprites
{
    #region ObstructionSprite
    /// <summary>
    /// One instance is reused across spawns, so the per-spawn flags and counters are reset in
    /// SetProperty rather than in the constructor; Update's once-only sound logic relies on those
    /// flags starting false.
    /// </summary>
    public class ObstructionSprite : MyUserSpriteBase
    {
        /// <summary>
        /// Source of every texture lookup, always from the "Play" group.
        /// </summary>
        AngryChef.Screens.PlayScreen PlayScreen;

        /// <summary>
        /// Chooses the mirror effect (a sprite that is not on the left side is flipped) and the
        /// horizontal direction of cockroach, spider and plunger movement; a monkey flips this
        /// value each time it reaches a wall.
        /// </summary>
        public bool IsLeftSide;

        /// <summary>
        /// Category picks the texture setup in ChangeState and the movement branch in Update; State
        /// picks Attack or Death inside that branch.
        /// </summary>
        public ObstructionCategory Category;
        public ObstructionState State;

        //Index of the obstruction (use this when detecting collision and killing chef).
        public int ObstructionIndex;

        //Check whether chef/obstruction got collision or not.
        public bool IsCollision;

        //Check whether obstruction got collision for chef death or not.
        public bool IsCollisionForChefDeath;

        /// <summary>
        /// Vertical speed factor, random per spawn: the cockroach multiplies its step by it (0.9 to
        /// 1.5) and the spider divides by it (1 to 2); both force a fixed value while
        /// IsResetRuningPos is set.
        /// </summary>
        float RandomOffsetY;

        /// <summary>
        /// Seconds the cockroach has spent inside its Y band of 130 to 820; it only starts its
        /// sideways run once this reaches 0.5.
        /// </summary>
        float DelayTimeForAction;

        /// <summary>
        /// Frames since the plunger started moving; multiplies WeaponDeltaY so the plunger's
        /// vertical drift grows every frame. Reset only by SetProperty, not when a new plunger is
        /// created.
        /// </summary>
        int UpdateCount;

        /// <summary>
        /// Once-per-spawn sound guards: attack sound started, attack sound stopped, death sound
        /// played.
        /// </summary>
        bool IsPlayAttachSound;
        bool IsStopAttachSound;
        bool IsPlayDeathSound;
        /// <summary>
        /// This frame's vertical movement, computed in Update before the category switch and shared
        /// by every branch.
        /// </summary>
        float PositionDeltaY;

        /// <summary>
        /// The housefly's plunger; null when there is none, and recreated by Update whenever it is
        /// null while the fly is on screen.
        /// </summary>
        public MyUserSpriteBase us_Weapon;
        public bool IsWeaponCollision;

        /// <summary>
        /// Per-frame horizontal step of the plunger: 10 to 12 to the right for a left-side fly, -12
        /// to -10 to the left otherwise.
        /// </summary>
        float WeaponOffsetX;
        /// <summary>
        /// Random value from -0.25 to 0.25, used both as the plunger's starting rotation and as its
        /// per-frame vertical drift factor.
        /// </summary>
        float WeaponDeltaY;

        /// <summary>
        /// Loaded only for Monkey and Spider respectively, and drawn in Draw only for those
        /// categories.
        /// </summary>
        Texture2D txr_branch;
        Texture2D txr_spiderline;


        /// <summary>
        /// Non-null only while a death burst is playing; Update skips its off-screen visibility
        /// check while either list exists.
        /// </summary>
        public List<ParticleSystem> DeathParticle;
        public List<ParticleSystem> WeaponDeathParticle;

        #region Initialize
        public ObstructionSprite(AngryChef.Screens.PlayScreen playScreen)
        {
            PlayScreen = playScreen;

            MyInitialize();
        }

        private void MyInitialize()
        {

        }
        #endregion

        //Call when dissappeared effect.
        private void SetDeathEffect(string category)
        {
            // Tracks a kill streak by category text: the same text as the previous kill adds one,
            // any other text restarts at 1. Example: cockroach, cockroach, cockroach gives counts
            // 1, 2, 3. Plunger kills take part too, so a plunger kill between two cockroach kills
            // breaks the streak.
            if (AngryChefGame.PlayerVariable.LatestKillObstacleString != category)
            {
                AngryChefGame.PlayerVariable.KillSameObstacleCount = 1;
                AngryChefGame.PlayerVariable.LatestKillObstacleString = category;
            }
            else
            {
                AngryChefGame.PlayerVariable.KillSameObstacleCount += 1;
            }

            // Enum names are lowercased for the asset, so "Stone" loads "stone_death".
            string texture = category.ToLower() + "_death";

            //Call this method if plunger is dissappeared.
            if (category == "plunger")
            {
                // Five particle systems are spawned at the plunger's position, so us_Weapon must
                // still be set here; ChangeWeaponState clears it only after this call. Assigning a
                // new list drops any plunger burst still in progress.
                WeaponDeathParticle = new List<ParticleSystem>();

                for (int i = 0; i < 5; i++)
                {
                    // Only a count of exactly 3 picks effect 6; the first, second, fourth and
                    // later kills in a streak all use effect 5.
                    if (AngryChefGame.PlayerVariable.KillSameObstacleCount == 3)
                    {
                        WeaponDeathParticle.Add(new ParticleSystem(PlayScreen.Get<Texture2D>("Play", texture), 1, (Context as AngryChefGame).EffectList.DefaultEffectList[6]));
                    }
                    else
                    {
                        WeaponDeathParticle.Add(new ParticleSystem(PlayScreen.Get<Texture2D>("Play", texture), 1, (Context as AngryChefGame).EffectList.DefaultEffectList[5]));
                    }
                    WeaponDeathParticle[i].AddParticles(us_Weapon.Position);
                }
            }

            //Call this method if obstruction is dissappeared.
            else
            {
                // Same five-system burst as the plunger case, but at the obstacle's own position;
                // a new list replaces any burst still playing.
                DeathParticle = new List<ParticleSystem>();

                for (int i = 0; i < 5; i++)
                {
                    if (AngryChefGame.PlayerVariable.KillSameObstacleCount == 3)
                    {
                        DeathParticle.Add(new ParticleSystem(PlayScreen.Get<Texture2D>("Play", texture), 1, (Context as AngryChefGame).EffectList.DefaultEffectList[6]));
                    }
                    else
                    {
                        DeathParticle.Add(new ParticleSystem(PlayScreen.Get<Texture2D>("Play", texture), 1, (Context as AngryChefGame).EffectList.DefaultEffectList[5]));
                    }

                    DeathParticle[i].AddParticles(Position);
                }
            }
        }

        /// <summary>
        /// Shrinks Scale by deltaScale on each call and, if asked, fades Opacity by deltaOpacity,
        /// then returns true once Scale is at or below scaleReturnTrue. Example: Scale 1,
        /// deltaScale 0.25, threshold 0.5 gives 0.75 (false), then 0.5 (true). Each value is
        /// checked before it is lowered, so it can dip below 0 once before the next call clamps it
        /// to 0.
        /// </summary>
        private bool SetDeathProperty(bool isDecreaseOpacity, float deltaScale, float deltaOpacity, float scaleReturnTrue)
        {
            if (Scale > 0f)
            {
                Scale -= deltaScale;
            }
            else
            {
                Scale = 0f;
            }

            if (isDecreaseOpacity)
            {
                if (Opacity > 0f)
                {
                    Opacity -= deltaOpacity;
                }
                else
                {
                    Opacity = 0f;
                }
            }

            if (Scale <= scaleReturnTrue)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Prepares a pooled obstacle for a new spawn. IsLeftSide and Category must be set before
        /// ChangeState(Attack), because that call picks the texture by Category and the mirror
        /// effect by IsLeftSide. us_Weapon, RandomOffsetY and the particle lists are not reset
        /// here.
        /// </summary>
        public void SetProperty(ObstructionCategory category, bool leftSide, Vector2 position)
        {
            DelayTimeForAction = 0;
            UpdateCount = 0;
            IsLeftSide = leftSide;
            Category = category;
            Position = position;
            IsCollision = false;
            IsCollisionForChefDeath = false;
            IsWeaponCollision = false;
            IsPlayAttachSound = false;
            IsStopAttachSound = false;
            IsPlayDeathSound = false;

            ChangeState(ObstructionState.Attack);
        }

        /// <summary>
        /// Only Housefly has a weapon. Attack creates and places the plunger; Death starts its
        /// particle burst, plays its death sound and drops the reference; Normal and other
        /// categories do nothing.
        /// </summary>
        public void ChangeWeaponState(ObstructionState state)
        {
            switch (state)
            {
                case ObstructionState.Attack:

                    switch (Category)
                    {
                        case ObstructionCategory.None:
                            break;
                        case ObstructionCategory.Housefly:

                            // The plunger uses a 3 by 2 sheet that loops, with a frame every
                            // 1,000,000 ticks, which is 0.1 s at 100 ns per tick.
                            us_Weapon = new MyUserSpriteBase(PlayScreen.Get<Texture2D>("Play", "plunger"), new Point(3, 2), new Point(0, 0), 1f, true) { IsFrameLoop = true, TimeSpanPerFrame = TimeSpan.FromTicks(1000000) };
                            ExtensionHelper.CollisionOffset(us_Weapon, 22, 5, 22, 8);

                            // The same random value becomes the starting tilt in radians and the
                            // drift factor used each frame in Update.
                            WeaponDeltaY = RandomHelper.Next(RandomManager.Current, -0.25f, 0.25f);
                            us_Weapon.Rotation = WeaponDeltaY;
                            us_Weapon.Origin = new Vector2(55, 30);

                            //If obstruction is come from left side.
                            if (IsLeftSide)
                            {
                                WeaponOffsetX = RandomHelper.Next(RandomManager.Current, 10f, 12f);
                                // Subtracting (-30, 18) puts the plunger 30 px to the right of and
                                // 18 px above a left-side fly; the right-side branch puts it 30 px
                                // to the left. The flip rule here is the opposite of the body's
                                // rule in ChangeState.
                                us_Weapon.Position = Position - new Vector2(-30f, 18f);
                                us_Weapon.MirrorEffect = SpriteEffects.FlipHorizontally;
                            }

                            //If obstruction is come from right side.
                            else
                            {
                                WeaponOffsetX = RandomHelper.Next(RandomManager.Current, -12f, -10f);
                                us_Weapon.Position = Position - new Vector2(30f, 18f);
                                us_Weapon.MirrorEffect = SpriteEffects.None;
                            }

                            break;
                    }

                    break;
                case ObstructionState.Death:

                    switch (Category)
                    {
                        case ObstructionCategory.None:
                            break;
                        case ObstructionCategory.Housefly:

                            // SetDeathEffect reads us_Weapon.Position, so it has to run before the
                            // reference is cleared below.
                            SetDeathEffect("plunger");
                            AudioHelper.PlayPLUNGER_DEATH();

                            us_Weapon = null;

                            break;
                    }

                    break;
                case ObstructionState.Normal:
                    break;
            }
        }

        /// <summary>
        /// Attack sets up the sprite for the current Category and IsLeftSide and may be called
        /// again mid-flight, as the monkey does on each bounce. Death only starts the particle
        /// burst; hiding is left to Update, which sets Opacity to 0, and to Draw, which clears
        /// Visible when the burst ends.
        /// </summary>
        public void ChangeState(ObstructionState state)
        {
            State = state;

            switch (State)
            {
                case ObstructionState.Attack:

                    //Change current attack/run frame obstruction.
                    switch (Category)
                    {
                        case ObstructionCategory.Cockroach:
                            Texture = PlayScreen.Get<Texture2D>("Play", "cockroach_left");
                            // Frame size is the texture divided by the sheet's columns and rows,
                            // and the origin is half a frame, so the sprite is placed and turned
                            // about its frame centre. Example: a 200x300 cockroach texture gives
                            // 100x100 frames and origin (50, 50).
                            FrameSize = new Point(Texture.Width / 2, Texture.Height / 3);
                            SheetSize = new Point(2, 3);
                            Origin = new Vector2(Texture.Width / 4, Texture.Height / 6);
                            Scale = 1.15f;
                            IsFrameLoop = true;
                            RandomOffsetY = RandomHelper.Next(RandomManager.Current, 0.9f, 1.5f);

                            // The cockroach sets CollisionOffset directly; the other categories
                            // use the four-value helper.
                            CollisionOffset = 13;

                            break;
                        case ObstructionCategory.Flower:
                            Texture = PlayScreen.Get<Texture2D>("Play", "flower_left");
                            FrameSize = new Point(Texture.Width / 4, Texture.Height / 3);
                            SheetSize = new Point(4, 3);
                            Origin = new Vector2(Texture.Width / 8, Texture.Height / 6);
                            Scale = 1.15f;
                            IsFrameLoop = true;

                            ExtensionHelper.CollisionOffset(this, 25, 25, 33, 25);

                            break;
                        case ObstructionCategory.Monkey:
                            Texture = PlayScreen.Get<Texture2D>("Play", "monkey_left");
                            FrameSize = new Point(Texture.Width / 7, Texture.Height / 2);
                            SheetSize = new Point(7, 2);
                            Origin = new Vector2(Texture.Width / 14, Texture.Height / 4);
                            Scale = 1.15f;
                            IsFrameLoop = true;

                            ExtensionHelper.CollisionOffset(this, 6, 35, 20, 35);

                            // Drawn by Draw as a full-width strip above the monkey.
                            txr_branch = PlayScreen.Get<Texture2D>("Play", "branch");

                            break;
                        case ObstructionCategory.Housefly:
                            Texture = PlayScreen.Get<Texture2D>("Play", "housefly_left");
                            FrameSize = new Point(Texture.Width / 2, Texture.Height / 2);
                            SheetSize = new Point(2, 2);
                            Origin = new Vector2(Texture.Width / 4, Texture.Height / 4);
                            Scale = 1;
                            IsFrameLoop = true;

                            ExtensionHelper.CollisionOffset(this, 10, 12, 16, 12);

                            break;
                        case ObstructionCategory.Spider:
                            Texture = PlayScreen.Get<Texture2D>("Play", "spider");
                            FrameSize = new Point(Texture.Width / 9, Texture.Height / 1);
                            SheetSize = new Point(9, 1);
                            Origin = new Vector2(Texture.Width / 18, Texture.Height / 2);
                            Scale = 1f;
                            IsFrameLoop = true;
                            RandomOffsetY = RandomHelper.Next(RandomManager.Current, 1f, 2f);

                            ExtensionHelper.CollisionOffset(this, 20, 28, 20, 28);

                            // Drawn by Draw as a long vertical line above the spider until it
                            // dies.
                            txr_spiderline = PlayScreen.Get<Texture2D>("Play", "spider_line");

                            break;
                        case ObstructionCategory.Stump:
                            Texture = PlayScreen.Get<Texture2D>("Play", "stump");
                            FrameSize = new Point(Texture.Width, Texture.Height);
                            SheetSize = new Point(1, 1);
                            Origin = new Vector2(Texture.Width / 2, Texture.Height / 2);
                            Scale = 1f;
                            IsFrameLoop = false;

                            ExtensionHelper.CollisionOffset(this, 20, 25, 20, 20);

                            break;
                        case ObstructionCategory.Stone:
                            Texture = PlayScreen.Get<Texture2D>("Play", "stone");
                            FrameSize = new Point(Texture.Width, Texture.Height);
                            SheetSize = new Point(1, 1);
                            Origin = new Vector2(Texture.Width / 2, Texture.Height / 2);
                            Scale = 1f;
                            IsFrameLoop = false;

                            ExtensionHelper.CollisionOffset(this, 15, 15, 15, 15);

                            break;
                    }

                    // Shared resets for every category; Rotation matters for the stone, which
                    // spins in Update, and the frame restarts at (0, 0) on every call, monkey
                    // bounces included.
                    Rotation = 0f;
                    Opacity = 1f;
                    CurrentFrame = new Point(0, 0);

                    // Above 10000 points the monkey's frame time halves from 0.1 s to 0.05 s.
                    // Because the monkey calls ChangeState(Attack) on each bounce, the score is
                    // checked again at each wall.
                    if (AngryChefGame.PlayerVariable.TotalScorePerRounds > 10000 && Category == ObstructionCategory.Monkey)
                    {
                        TimeSpanPerFrame = TimeSpan.FromTicks(500000);
                    }
                    else
                    {
                        TimeSpanPerFrame = TimeSpan.FromTicks(1000000);
                    }

                    // Textures named "_left" are drawn as they are for a left-side sprite and
                    // flipped horizontally for a right-side one.
                    if (!IsLeftSide)
                        MirrorEffect = SpriteEffects.FlipHorizontally;
                    else
                        MirrorEffect = SpriteEffects.None;

                    break;
                case ObstructionState.Death:

                    // The enum name is the streak key and asset prefix, for example Cockroach
                    // gives "cockroach_death". The housefly's plunger has its own burst through
                    // ChangeWeaponState.
                    SetDeathEffect(Category.ToString());

                    break;
            }

        }

        /// <summary>
        /// Moves and animates the obstacle by category and state; nothing moves unless the game is
        /// in the Playing state, but base.Update still runs in other states.
        /// </summary>
        public override void Update(TimeSpan elapsedTime, TimeSpan totalTime)
        {
            if (AngryChefGame.GameVariable.CurrentState == GameState.Playing)
            {
                // Off-screen culling applies only to a live obstacle with no burst running. The
                // spider runs sideways and is tested with ContainsXScreen; every other category
                // uses ContainsAboveScreen.
                if (Visible && DeathParticle == null && WeaponDeathParticle == null)
                {
                    if (Category == ObstructionCategory.Spider)
                    {
                        if (!this.ContainsXScreen())
                        {
                            Visible = false;
                        }
                    }
                    else
                    {
                        if (!this.ContainsAboveScreen())
                        {
                            Visible = false;
                        }
                    }
                }

                // While the obstacle is parked more than a texture height above the top and
                // IsObstructionAttack is not set, it only clears both border-shake flags and
                // returns early, which also skips base.Update, so it neither moves nor animates.
                if (Position.Y < -Texture.Height && !AngryChefGame.PlayerVariable.IsObstructionAttack)
                {
                    if (AngryChefGame.PlayerVariable.IsShakeLeftBorder)
                    {
                        AngryChefGame.PlayerVariable.IsShakeLeftBorder = false;
                    }

                    if (AngryChefGame.PlayerVariable.IsShakeRightBorder)
                    {
                        AngryChefGame.PlayerVariable.IsShakeRightBorder = false;
                    }

                    return;
                }

                if (Visible)
                {
                    // SpeedPercent scales both the vertical step below and the fixed sideways
                    // steps of the cockroach, monkey and spider.
                    var speed = AngryChefGame.PlayerVariable.SpeedPercent;

                    // The first visible obstacle resumes the non-boss music; the shared flag stops
                    // later obstacles from resuming it again until it is cleared elsewhere.
                    if (!AngryChefGame.PlayerVariable.IsPlayObstacleMusic)
                    {
                        AngryChefGame.PlayerVariable.IsPlayObstacleMusic = true;
                        AngryChefGame.MusicHelper.ResumeMusic(Common.Resources.S_NON_BOSS_BGM);
                    }

                    var direction = AngryChefGame.PlayerVariable.SpriteDirection;
                    var sprite_speed = AngryChefGame.PlayerVariable.Speed;


                    // Shared vertical step for this frame. Example: SpeedPercent 1, direction.Y 1,
                    // Speed 300 and a 1/60 s frame give 5 px downward, since Y grows downward on
                    // screen; a negative direction.Y moves everything up.
                    PositionDeltaY = speed * direction.Y * sprite_speed * (float)elapsedTime.TotalSeconds;

                    #region Obstruction

                    switch (Category)
                    {
                        #region Cockroach

                        case ObstructionCategory.Cockroach:

                            switch (State)
                            {
                                case ObstructionState.Attack:

                                    // Each category's attack sound starts once, on the first frame
                                    // the obstacle is below the top edge.
                                    if (!IsPlayAttachSound && Position.Y > 0)
                                    {
                                        AudioHelper.PlayCockroachAttack();
                                        IsPlayAttachSound = true;
                                    }

                                    // Inside the 130 to 820 band the cockroach stays still until
                                    // it has spent 0.5 s there, then runs 15 * speed px sideways
                                    // per frame (not scaled by frame time) while moving vertically
                                    // at RandomOffsetY times the screen step. Outside the band it
                                    // only drifts with the screen.
                                    if (Position.Y < 820 && Position.Y > 130)
                                    {
                                        DelayTimeForAction += (float)elapsedTime.TotalSeconds;

                                        if (DelayTimeForAction >= 0.5f)
                                        {
                                            if (AngryChefGame.PlayerVariable.IsResetRuningPos)
                                            {
                                                RandomOffsetY = 1.2f;
                                            }

                                            if (IsLeftSide)
                                            {
                                                Position += new Vector2(15f * speed, PositionDeltaY * RandomOffsetY);
                                            }
                                            else
                                            {
                                                // Subtracting a vector with a negated Y gives the
                                                // same vertical step as the left-side case and the
                                                // opposite horizontal one.
                                                Position -= new Vector2(15f * speed, -PositionDeltaY * RandomOffsetY);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        Position += new Vector2(0f, PositionDeltaY);
                                    }

                                    // Y 800 is treated as the bottom edge: the attack sound stops
                                    // once after the obstacle passes it.
                                    if (Position.Y > 800 && !IsStopAttachSound)
                                    {
                                        IsStopAttachSound = true;
                                        AudioHelper.StopCockroachAttack();
                                    }

                                    break;
                                case ObstructionState.Death:

                                    // Each category's Death case stops the attack sound, plays the
                                    // death sound once, and keeps Opacity at 0 while Draw plays
                                    // the burst.
                                    if (!IsPlayDeathSound)
                                    {
                                        AudioHelper.StopCockroachAttack();
                                        AudioHelper.PlayCockroachDeath();
                                        IsPlayDeathSound = true;
                                    }

                                    Opacity = 0f;

                                    break;
                            }

                            break;

                        #endregion

                        #region Monkey

                        case ObstructionCategory.Monkey:

                            // The monkey drifts with the screen in both states, before its state
                            // logic runs.
                            Position += new Vector2(0f, PositionDeltaY);

                            switch (State)
                            {
                                case ObstructionState.Attack:

                                    if (!IsPlayAttachSound && Position.Y > 0)
                                    {
                                        AudioHelper.PlayMonkeyAttack();
                                        IsPlayAttachSound = true;
                                    }

                                    if (IsLeftSide)
                                    {
                                        //if left side reach 60 px then change left to right with delta percent
                                        if (Position.X <= 60)
                                        {
                                            IsLeftSide = false;
                                            Position = new Vector2(60, Position.Y);
                                            ChangeState(ObstructionState.Attack);
                                        }
                                        else
                                        {
                                            if (AngryChefGame.PlayerVariable.TotalScorePerRounds > 10000)
                                            {
                                                Position -= new Vector2(10f * speed, 0f);
                                            }
                                            else
                                            {
                                                Position -= new Vector2(5f * speed, 0f);
                                            }
                                       }
                                   }
                                    else
                                    {
                                        //if right side reach 420 px then change right to left with delta percent
                                        if (Position.X >= 420)
                                        {
                                            IsLeftSide = true;
                                            Position = new Vector2(420, Position.Y);
                                            ChangeState(ObstructionState.Attack);
                                        }
                                        else
                                        {
                                            if (AngryChefGame.PlayerVariable.TotalScorePerRounds > 10000)
                                            {
                                                Position += new Vector2(10f * speed, 0f);
                                            }
                                            else
                                            {
                                                Position += new Vector2(5f * speed, 0f);
                                            }
                                        }
                                    }

                                    if (Position.Y > 800 && !IsStopAttachSound)
                                    {
                                        IsStopAttachSound = true;
                                        AudioHelper.StopMonkeyAttack();
                                    }

                                    break;
                                case ObstructionState.Death:

                                    if (!IsPlayDeathSound)
                                    {
                                        AudioHelper.StopMonkeyAttack();
                                        AudioHelper.PlayMonkeyDeath();
                                        IsPlayDeathSound = true;
                                    }

                                    Opacity = 0f;

                                    break;
                            }

                            break;

                        #endregion

                        #region Housefly

                        case ObstructionCategory.Housefly:

                            switch (State)
                            {
                                case ObstructionState.Attack:

                                    // Once the fly is on screen it moves at 1.2 times the screen
                                    // step and creates a plunger whenever none exists, so a new
                                    // one follows each plunger that leaves the screen. Above the
                                    // top it drifts at 1x.
                                    if (Position.Y >= 0f)
                                    {
                                        //Play sound attack when housefly attack screen.
                                        if (!IsPlayAttachSound)
                                        {
                                            AudioHelper.PlayHouseflyAttack();
                                            IsPlayAttachSound = true;
                                        }

                                        Position += new Vector2(0f, PositionDeltaY * 1.2f);

                                        if (us_Weapon == null)
                                        {
                                            ChangeWeaponState(ObstructionState.Attack);
                                        }
                                    }
                                    else
                                    {
                                        Position += new Vector2(0f, PositionDeltaY);
                                    }

                                    if (Position.Y > 800)
                                    {
                                        if (!IsStopAttachSound)
                                        {
                                            AudioHelper.StopHouseflyAttack();
                                            IsStopAttachSound = true;
                                        }
                                    }

                                    break;
                                case ObstructionState.Death:

                                    if (!IsPlayDeathSound)
                                    {
                                        AudioHelper.StopHouseflyAttack();
                                        AudioHelper.PlayHouseflyDeath();
                                        IsPlayDeathSound = true;
                                    }

                                    //Opacity must be 0f. why? if housefly is death. game play screen will detected plunger collision continuously.
                                    Opacity = 0f;

                                    break;
                            }

                            //Check if plunger is still existing.
                            if (us_Weapon.IsValid())
                            {
                                // UpdateCount grows by one every frame, so the drift term
                                // WeaponDeltaY * UpdateCount keeps growing. Example: WeaponDeltaY
                                // 0.2 gives an extra 2 px on frame 10 and 4 px on frame 20, added
                                // to 1.2 or 0.8 times the screen step.
                                UpdateCount += 1;

                                if (direction.Y > 0)
                                {
                                    //Weapon going up.
                                    us_Weapon.Position += new Vector2(WeaponOffsetX, PositionDeltaY * 1.2f + WeaponDeltaY * UpdateCount);
                                }

                                else
                                {
                                    //Weapon going down.
                                    us_Weapon.Position += new Vector2(WeaponOffsetX, PositionDeltaY * 0.8f - WeaponDeltaY * UpdateCount);
                                }

                                us_Weapon.Update(elapsedTime, totalTime);

                                // A plunger outside the 0,0,480,800 area is dropped, and the
                                // housefly branch may create a new one on a later frame.
                                if (!us_Weapon.Position.Contains(0f, 0f, 480f, 800f))
                                {
                                    us_Weapon = null;
                                }
                            }

                            break;

                        #endregion

                        #region Spider

                        case ObstructionCategory.Spider:

                            switch (State)
                            {
                                case ObstructionState.Attack:

                                    if (!IsPlayAttachSound && Position.Y > 0)
                                    {
                                        AudioHelper.PlaySpiderAttack();
                                        IsPlayAttachSound = true;
                                    }

                                    // Below Y 10 the spider runs 8 * speed px sideways per frame
                                    // and descends at the screen step divided by RandomOffsetY, so
                                    // it moves slower than the screen; above Y 10 it only drifts.
                                    if (Position.Y >= 10f)
                                    {
                                        if (AngryChefGame.PlayerVariable.IsResetRuningPos)
                                        {
                                            RandomOffsetY = 1f;
                                        }

                                        // Adding position to out of screen.
                                        if (Position.Y > 800 + FrameSize.Y)
                                        {
                                            Position = Position + new Vector2(IsLeftSide ? (8f * speed) : -(8f * speed), 0);
                                        }
                                        else
                                        {
                                            Position = Position + new Vector2(IsLeftSide ? (8f * speed) : -(8f * speed), PositionDeltaY / RandomOffsetY);
                                        }
                                    }
                                    else
                                    {
                                        Position += new Vector2(0f, PositionDeltaY);
                                    }

                                    if (Position.Y > 800)
                                    {
                                        if (!IsStopAttachSound)
                                        {
                                            AudioHelper.StopSpiderAttack();
                                            IsStopAttachSound = true;
                                        }
                                    }

                                    break;
                                case ObstructionState.Death:

                                    if (!IsPlayDeathSound)
                                    {
                                        AudioHelper.StopSpiderAttack();
                                        AudioHelper.PlaySpiderDeath();
                                        IsPlayDeathSound = true;
                                    }

                                    Opacity = 0f;

                                    break;
                            }

                            break;

                        #endregion

                        #region Flower

                        case ObstructionCategory.Flower:

                            switch (State)
                            {
                                case ObstructionState.Attack:

                                    if (!IsPlayAttachSound && Position.Y > 0)
                                    {
                                        AudioHelper.PlayFlowerAttack();
                                        IsPlayAttachSound = true;
                                    }

                                    // Flower and Stump only drift with the screen; the bottom-edge
                                    // test runs before the move, so their sound stops one frame
                                    // after they cross Y 800.
                                    if (Position.Y > 800)
                                    {
                                        if (!IsStopAttachSound)
                                        {
                                            IsStopAttachSound = true;
                                            AudioHelper.StopFlowerAttack();
                                        }
                                    }

                                    Position += new Vector2(0f, PositionDeltaY);

                                    break;
                                case ObstructionState.Death:

                                    if (!IsPlayDeathSound)
                                    {
                                        AudioHelper.StopFlowerAttack();
                                        AudioHelper.PlayFlowerDeath();
                                        IsPlayDeathSound = true;
                                    }
  
                                    Opacity = 0f;

                                    break;
                            }

                            break;

                        #endregion

                        #region Stump

                        case ObstructionCategory.Stump:

                            switch (State)
                            {
                                case ObstructionState.Attack:

                                    if (!IsPlayAttachSound && Position.Y > 0)
                                    {
                                        AudioHelper.PlayStumpAttack();
                                        IsPlayAttachSound = true;
                                    }

                                    if (Position.Y > 800)
                                    {
                                        if (!IsStopAttachSound)
                                        {
                                            IsStopAttachSound = true;
                                            AudioHelper.StopStumpAttack();
                                        }
                                    }

                                    Position += new Vector2(0f, PositionDeltaY);

                                    break;
                                case ObstructionState.Death:

                                    if (!IsPlayDeathSound)
                                    {
                                        AudioHelper.StopStumpAttack();
                                        AudioHelper.PlayStumpDeath();
                                        IsPlayDeathSound = true;
                                    }

                                    Opacity = 0f;

                                    break;
                            }

                            break;

                        #endregion

                        #region Stone

                        case ObstructionCategory.Stone:

                            switch (State)
                            {
                                case ObstructionState.Attack:

                                    if (!IsPlayAttachSound && Position.Y > 0)
                                    {
                                        AudioHelper.PlayStoneAttack();
                                        IsPlayAttachSound = true;
                                    }

                                    // While the stone is between Y -400 and 100, it raises the
                                    // shake flag for the half of the 480 px screen it is in (X
                                    // below 240 is left). Past Y 800 it clears both; flags set
                                    // here are also cleared by the parked branch near the top of
                                    // Update and by the stone's Death case.
                                    if (Position.Y > -400 && Position.Y < 100)
                                    {
                                        if (Position.X < 240)
                                        {
                                            AngryChefGame.PlayerVariable.IsShakeLeftBorder = true;
                                        }
                                        else
                                        {
                                            AngryChefGame.PlayerVariable.IsShakeRightBorder = true;
                                        }
                                    }
                                    else if (Position.Y > 800)
                                    {
                                        AngryChefGame.PlayerVariable.IsShakeLeftBorder = false;
                                        AngryChefGame.PlayerVariable.IsShakeRightBorder = false;
                                    }

                                    // The spin grows with the distance moved, whatever the
                                    // direction. Example: a 20 px step adds 0.41887903 rad, and a
                                    // 10 px step adds half that.
                                    Rotation += 0.41887903f * ((Math.Abs(PositionDeltaY)) / 20);

                                    if (Position.Y >= 0f)
                                    {
                                        Position += new Vector2(0f, PositionDeltaY * 1.2f);
                                    }
                                    else
                                    {
                                        Position += new Vector2(0f, PositionDeltaY);
                                    }

                                    if (Position.Y > 800)
                                    {
                                        if (!IsStopAttachSound)
                                        {
                                            IsStopAttachSound = true;
                                            AudioHelper.StopStoneAttack();
                                        }
                                    }

                                    break;
                                case ObstructionState.Death:

                                    // A dying stone clears both shake flags at once, so the
                                    // borders stop shaking even if it died inside the shake band.
                                    AngryChefGame.PlayerVariable.IsShakeLeftBorder = false;
                                    AngryChefGame.PlayerVariable.IsShakeRightBorder = false;

                                    if (!IsPlayDeathSound)
                                    {
                                        AudioHelper.StopStoneAttack();
                                        AudioHelper.PlayStoneDeath();
                                        IsPlayDeathSound = true;
                                    }

                                    Opacity = 0f;

                                    break;
                            }

                            break;

                        #endregion
                    }

                    #endregion
                }
            }

            base.Update(elapsedTime, totalTime);
        }

        /// <summary>
        /// Draws the base sprite, then the category overlays, then any bursts, then the plunger on
        /// top. The bursts are advanced here as well as drawn, so they progress only on frames that
        /// are drawn.
        /// </summary>
        public override void Draw(AESpriteBatch spriteBatch, TimeSpan elapsedTime, TimeSpan totalTime)
        {
            base.Draw(spriteBatch, elapsedTime, totalTime);

            if (Category == ObstructionCategory.Monkey)
            {
                // The branch strip spans the full 480 px width, is 60 px tall, and starts 80 px
                // above the monkey's Y, so it scrolls with the monkey.
                spriteBatch.Draw(txr_branch, new Rectangle(0, (int)Position.Y - 80, 480, 60), Color.White);
            }

            if (Category == ObstructionCategory.Spider && State != ObstructionState.Death)
            {
                // The line is 20 px wide and 2048 px tall, centred on the spider's X; its bottom
                // ends 25 px above the spider's Y (2048 - 2073 = -25).
                spriteBatch.Draw(txr_spiderline, new Rectangle((int)Position.X - 10, (int)Position.Y - 2073, 20, 2048), Color.White);
            }

            //Just for dissappeared effect.
            if (DeathParticle.IsNotNull())
            {
                // Walking backwards lets Remove run without shifting entries that have not been
                // visited yet. When the system at index 0 finishes, the sprite is hidden and the
                // list is cleared, which lets Update's visibility check run again.
                for (int i = DeathParticle.Count - 1; i >= 0; i--)
                {
                    var particle = DeathParticle[i];
                    particle.Draw(spriteBatch);

                    if (!particle.Update(elapsedTime))
                    {
                        DeathParticle.Remove(particle);

                        if (i == 0)
                        {
                            Visible = false;
                            DeathParticle = null;
                        }
                    }
                }
            }

            //Just for plunger disappeared effect.
            if (WeaponDeathParticle.IsNotNull())
            {
                // Same loop for the plunger burst; clearing this list does not change the fly's
                // Visible flag.
                for (int i = WeaponDeathParticle.Count - 1; i >= 0; i--)
                {
                    var particle = WeaponDeathParticle[i];
                    particle.Draw(spriteBatch);

                    if (!particle.Update(elapsedTime))
                    {
                        WeaponDeathParticle.Remove(particle);

                        if (i == 0)
                        {
                            WeaponDeathParticle = null;
                        }
                    }
                }
            }

            //Just for plunger object
            if (us_Weapon.IsValid() && Category == ObstructionCategory.Housefly)
            {
                us_Weapon.Draw(spriteBatch, elapsedTime, totalTime);
            }
        }
    }
    #endregion
}
