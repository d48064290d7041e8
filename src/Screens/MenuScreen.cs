/*
 * Runs the animated main menu: LoadContent builds four z-ordered layers of labels, frame-animated
 * sprites and buttons, and Update drives a chain of frame-by-frame animations until the screen
 * navigates to LoadingScreen. At start the title layer drops in along a bouncing Bezier curve, the
 * fork flies in and the chains sway, while a claw keeps descending toward the basket and now and
 * then carries the fruit off. Tapping the play sprite wakes the chef, who walks, hops and jumps
 * off the top; screen shakes, falling boards and a title wobble follow, and the landing of one
 * board triggers navigation. Phases hand off through pairs of boolean fields: one keeps a phase
 * running, the other makes its first frame build curves or sprites. Update calls the phase methods
 * in a fixed order, so a flag set by an earlier method is acted on in the same frame.
 */
using System;
using System.Collections.Generic;
using AEMobile.Android.GameFramework;
using AEMobile.Android.GameFramework.UI;
using AEMobile.Android.GameFramework.UI.Control;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using AngryChef.Bases;
using AngryChef.Helpers;
using AngryChef.Enums;
using System.ComponentModel;
using AEMobile.Android.GameFramework.XNA.Effects;
using AEMobile.Android.GameFramework.XNA.Graphics;
namespace AngryChef.Screens
{
	/// <summary>
	/// Menu game screen
	/// </summary>
	public class MenuScreen : GameScreen
	{
		#region Properties, Indexers
		/// <summary>
		/// An active instance of the MenuScreen class
		/// </summary>
		public static MenuScreen Instance { get; private set; }
		/// <summary>
		/// List of textures for this game screen
		/// </summary>
		public Dictionary<string, Texture2D> menuTexture;
		public bool IsHideAD;

		#endregion

		#region Fields

		/// <summary>
		/// Loads the texture dictionary in LoadContent and releases it in UnloadContent;
		/// UnloadPlayResources also asks it, once, to free a separate set of resources.
		/// </summary>
		private ResourcesHelper resources;

		/// <summary>
		/// Holds the logo, both chains and the fork, so moving this layer along the title curve
		/// moves all of them together.
		/// </summary>
		private Layer lyr_title;
		/// <summary>
		/// Background scene layer with the claw, line, fruit, basket, play sprite and ambient
		/// sprites; both shake methods offset it together with lyr_us.
		/// </summary>
		private Layer lyr_bg;
		/// <summary>
		/// Top layer holding the chef, chair, shadow, falling boards and the high-score and setting
		/// buttons.
		/// </summary>
		private Layer lyr_us;
		/// <summary>
		/// Holds only the recommend button, so MoveButton can slide it away without moving anything
		/// else.
		/// </summary>
		private Layer lyr_control;

        private Label lb_bg;
        private Label lb_title;
        private Label lb_chain_left;
        private Label lb_chain_right;
        private Label lb_fork;
        private Label lb_line;
        private Label lb_fruit;

        private MyUserSpriteBase us_Play;
        private MyUserSpriteBase us_candle;
        private MyUserSpriteBase us_fireplace;
        private MyUserSpriteBase us_smoke;
        /// <summary>
        /// Replaced by a new sprite with the angry texture when the wake-up starts, so any
        /// reference taken before that points at the removed sleeping sprite.
        /// </summary>
        private MyUserSpriteBase us_chef;
        private MyUserSpriteBase us_chair;
        /// <summary>
        /// Repositioned on each frame of the chef's moves from the chef's own position, so it
        /// tracks the chef rather than following a curve of its own.
        /// </summary>
        private MyUserSpriteBase us_shadow;
        private MyUserSpriteBase us_claw;
        /// <summary>
        /// The three boards are created only when the board fall is set up and stay null until
        /// then, which is why FallBoard checks them before removing.
        /// </summary>
        private MyUserSpriteBase us_board0;
        private MyUserSpriteBase us_board1;
        private MyUserSpriteBase us_board2;
        private MyUserSpriteBase us_shine1;
        private MyUserSpriteBase us_shine2;

        private Button btn_setting;

        /// <summary>
        /// Set once play is tapped; it stops the periodic grunt in Update.
        /// </summary>
        private bool IsToPlay;
        /// <summary>
        /// Milliseconds added up since the last periodic grunt; reset to 0 each time a grunt plays
        /// at 3000.
        /// </summary>
        private int PlayTime;

        public MyButtonBase btn_recommend;

        /// <summary>
        /// Set by the first screen-level release inside the play rectangle; after that
        /// us_Play_Released does nothing and the next release there navigates directly.
        /// </summary>
        private bool IsReleasedPlayUS;
        private bool IsMoveButton;
        private bool IsFallBoard;
        /// <summary>
        /// Each animation phase pairs an Is flag that keeps it running with an IsSet flag that
        /// makes its first frame build curves or sprites and then clears itself.
        /// </summary>
        private bool IsSetFallBoard;
        /// <summary>
        /// Frame counter for the fruit's fall; each fall step is 2 × this value, and the claw's
        /// Start state resets it to 0.
        /// </summary>
        private int UpdateCount;
        /// <summary>
        /// Set by the play tap so that the end of the title drop does not start the claw.
        /// </summary>
        private bool IsClawCancel;
        private bool IsSetClawStart;
        private bool IsClawGetFruit;
        /// <summary>
        /// How many empty passes the claw makes before a grabbing one; re-rolled on every Start.
        /// </summary>
        private int TestGoGetFruitCount;
        /// <summary>
        /// Empty passes made so far; reset only when a grab is chosen, so it carries across Start
        /// cycles.
        /// </summary>
        private int CurrentTestCount;
        private MenuClawState ClawState;
        private bool IsRotateWholeTitle;
        private bool IsSetRotateWholeTitle;
        /// <summary>
        /// Counts frames of the settle phase on which the left chain is past +0.01 rad; the settle
        /// may end only once this reaches 2.
        /// </summary>
        private int StopRotateChainCount;
        private bool IsStartRotateChain;
        private bool IsStopRotateChain;
        /// <summary>
        /// Direction of the chain sway: true turns the rotation down, false turns it up. It flips
        /// only when the rotation leaves its band and keeps its value inside the band.
        /// </summary>
        private bool IsRotateChain;
        private bool IsWeakUpChefLeft;
        private bool IsSetChefWeakUpLeft;
        private bool IsWeakUpChefRight;
        private bool IsSetChefWeakUpRight;
        private bool IsWeakUpChefRightJump;
        private bool IsAngryChefUp;
        private bool IsHorizontalShakingScreen;
        private bool IsVerticalShakingScreen;
        /// <summary>
        /// Step index 0–9 shared by the horizontal and vertical shakes; each shake resets it to 0
        /// when it ends, so the next one starts from its first offset.
        /// </summary>
        private int IsShakingCount;
        /// <summary>
        /// Spin flags for the setting button; both blocks in RotateSetting run on the same timer.
        /// </summary>
        public bool IsCounterclockwiseRotateSetting;
        public bool IsClockwiseRotateSetting;
        public bool IsFlyFork;
        /// <summary>
        /// Set when the title drop finishes; after that EffectExpandLayer does nothing.
        /// </summary>
        public bool IsComplate;

        private BezierCurves movePositionForTitle;
        /// <summary>
        /// Time added up since the title curve started. Each frame adds this running total, not
        /// just the frame time, to t, so the motion speeds up as it goes.
        /// </summary>
        private TimeSpan WaitingTimeForTitle;
        private BezierCurves movePositionForFork;
        private TimeSpan WaitingTimeForFork;

        private TimeHelper timeHelperForRotateSetting;
        private TimeHelper timeHelperForTitle;
        private BezierCurves movePositionForChefMove;
        private TimeSpan WaitingTimeForChefMove;
        /// <summary>
        /// Created with 0.08 s in WeakUpChefToLeft and reused by VerticalShakingScreen, which
        /// builds no timer of its own, so the vertical shake relies on the horizontal one having
        /// been set up first.
        /// </summary>
        private TimeHelper timeHelperForShakingScreen;
        private TimeHelper timeHelperForShine1;
        private TimeHelper timeHelperForShine2;

        /// <summary>
        /// End point of the claw's current curve; the claw is snapped to it when the curve
        /// finishes, and the next state starts its curve from it.
        /// </summary>
        private Vector2 ClawStopPosition;
        private TimeHelper timeHelperForClawMove;
        private TimeSpan WaitingTimeForClawMove;
        /// <summary>
        /// One curve object reused by every claw state; each set-up overwrites its t, AddSpeed and
        /// control points.
        /// </summary>
        private BezierCurves movePositionForClawMove;
        private TimeHelper timeHelperForWholeTitle;
        private GravityCurves movePositionForBoard0;
        private GravityCurves movePositionForBoard1;
        private GravityCurves movePositionForBoard2;
        /// <summary>
        /// Built on the first frame of the title wobble in RotateWholeTitle.
        /// </summary>
        private RotationHelper rotationForWholeTitle;

        /// <summary>
        /// Taken from the constructor argument and cleared after the single unload, 2 s into the
        /// screen's updates.
        /// </summary>
        private bool IsUnloadPlayResources;
        /// <summary>
        /// Seconds added up in UnloadPlayResources; never reset, not even on activation.
        /// </summary>
        private float DelayUnload;

        public bool IsPlayMusic;
        /// <summary>
        /// Seconds since the last activation; the first grunt plays once this passes 1.5.
        /// </summary>
        private float DelayPlayMusic;

        #endregion

        #region Initialization

        /// <summary>
        /// Constructor
        /// </summary>
		public MenuScreen(bool isUnloadPlayResources)
		{
			// Publishes this instance through the static property; constructing another MenuScreen
			// replaces it.
			Instance = this;

			Orientation = DisplayOrientation.Portrait;

			resources = new ResourcesHelper(this);

            IsUnloadPlayResources = isUnloadPlayResources;

            IsHideAD = true;

            // Clears the game's store and restore flags whenever a menu screen is built.
            AngryChefGame.GameVariable.IsNeedStoreData = false;
            AngryChefGame.IsNeedRestore = false;
		}

		#endregion

		#region Methods

        protected override void LoadContent()
        {
            // Every texture key used below must be in this dictionary; a missing key makes the
            // indexer throw KeyNotFoundException.
            menuTexture = resources.LoadResources(Context);

            // Released fires for touch releases anywhere on the screen; MenuScreen_Released
            // filters them by rectangle.
            BackKeyPressed += MenuScreen_BackKeyPressed;
            Released += MenuScreen_Released;

            // ZIndex orders the layers: background 1, title 2, recommend control 3, chef and
            // buttons 4.
            lyr_bg = new Layer { Position = Vector2.Zero, ZIndex = 1 };
            AddChild(lyr_bg);

            // Starts at y −270, the first control point of the title curve, so the first frame of
            // the drop does not jump.
            lyr_title = new Layer { Position = new Vector2(0, -270), ZIndex = 2 };
            AddChild(lyr_title);

            lyr_control = new Layer { Position = Vector2.Zero, Height = 800, Width = 480, ZIndex = 3 };
            AddChild(lyr_control);

            lyr_us = new Layer { Name = "lyr_us", Position = Vector2.Zero, Height = 800, Width = 480, ZIndex = 4 };
            AddChild(lyr_us);

            // right
            var lb_bg_right = new Label
            {
                Background = menuTexture["menu_bg_right_side"],
                Position = new Vector2(470, 0)
            };
            // The right and bottom strips are added to the screen itself rather than to a layer,
            // so the shakes do not move them.
            AddChild(lb_bg_right);

            // bottom
            var lb_bg_bottom = new Label
            {
                Background = menuTexture["menu_bg_bottom_side"],
                Position = new Vector2(0, 765)
            };
            AddChild(lb_bg_bottom);

            // bg
            lb_bg = new Label()
            {
                Background = menuTexture["menu_bg"],
                Position = Vector2.Zero
            };
            lyr_bg.AddChild(lb_bg);

            // logo
            lb_title = new Label()
            {
                Background = menuTexture["logo"],
                Position = new Vector2(133, 97),
                Origin = new Vector2(86, 63),
            };
            // Position sits 165 px below the chain anchors at y −68, which matches the 166 used as
            // the swing radius in RotateTitle.
            lyr_title.AddChild(lb_title);

            // chain left
            lb_chain_left = new Label()
            {
                Background = menuTexture["chain"],
                Position = new Vector2(133, -68),
                Origin = new Vector2(10, 0)
            };
            // Both chains start at y −68, above the layer's top edge, and turn in RotateTitle by
            // changing Rotation.
            lyr_title.AddChild(lb_chain_left);

            // chain right
            lb_chain_right = new Label()
            {
                Background = menuTexture["chain"],
                Position = new Vector2(346, -68),
                Origin = new Vector2(10, 0)
            };
            lyr_title.AddChild(lb_chain_right);

            // fork
            lb_fork = new Label()
            {
                Background = menuTexture["fork"],
                Position = new Vector2(650, 50),
                Origin = new Vector2(74, 40),
                ZIndex = 10,
            };
            // Starts at (650, 50), off the 480-wide screen and equal to the first point of the
            // fork curve; ZIndex 10 keeps it above the logo.
            lyr_title.AddChild(lb_fork);

            // candle
            us_candle = new MyUserSpriteBase(menuTexture["candle"], new Point(2, 1), Point.Zero, 1, true)
            {
                Position = new Vector2(89, 444),
                IsFrameLoop = true,
                TimeSpanPerFrame = TimeSpan.FromSeconds(0.16f),
                DelayShow = 0.01f,
                OpacityDelta = 0.2f,
                Opacity = 0.4f,
            };
            lyr_bg.AddChild(us_candle);

            // fireplace
            us_fireplace = new MyUserSpriteBase(menuTexture["fireplace"], new Point(4, 1), Point.Zero, 1, true)
            {
                Position = new Vector2(346.5f, 511),
                IsFrameLoop = true,
                TimeSpanPerFrame = TimeSpan.FromSeconds(0.2f),
                DelayShow = 0.01f,
                OpacityDelta = 0.2f,
                Opacity = 0.4f,
            };
            lyr_bg.AddChild(us_fireplace);

            // smoke
            us_smoke = new MyUserSpriteBase(menuTexture["smoke"], new Point(4, 1), Point.Zero, 1, true)
            {
                Position = new Vector2(377, 364),
                IsFrameLoop = true,
                TimeSpanPerFrame = TimeSpan.FromSeconds(0.2f),
            };
            lyr_bg.AddChild(us_smoke);

            // shine1
            us_shine1 = new MyUserSpriteBase(menuTexture["shine"], new Point(4, 1), new Vector2(30, 700))
            {
                IsFrameLoop = true,
                CurrentFrame = new Point(2, 0),
                TimeSpanPerFrame = TimeSpan.FromSeconds(0.25f),
                DelayShow = 0.1f,
                OpacityDelta = 0.2f,
                Opacity = 0.4f,
                IsPressedSound = true,
                ZIndex = 15,
            };
            us_shine1.Released += us_shine_Released;
            // Shine1 begins on frame (2, 0) and shine2 has a longer DelayShow, so the two do not
            // start in step; FlashShine then toggles each on random delays.
            lyr_bg.AddChild(us_shine1);

            // shine2
            us_shine2 = new MyUserSpriteBase(menuTexture["shine"], new Point(4, 1), new Vector2(98, 700))
            {
                IsFrameLoop = true,
                TimeSpanPerFrame = TimeSpan.FromSeconds(0.25f),
                DelayShow = 0.3f,
                OpacityDelta = 0.2f,
                Opacity = 0.4f,
                IsPressedSound = true,
                ZIndex = 15,
            };
            us_shine2.Released += us_shine_Released;
            lyr_bg.AddChild(us_shine2);

            // line
            lb_line = new Label()
            {
                Background = menuTexture["line"],
                Position = new Vector2(-37.5f, -60),
                Origin = new Vector2(2.5f, 700)
            };
            // Origin y 700 puts the drawing point far down the texture; ClawAction keeps Position
            // 35 px above the claw on every frame.
            lyr_bg.AddChild(lb_line);

            // claw
            us_claw = new MyUserSpriteBase(menuTexture["claw"], new Point(4, 3), Point.Zero, 1, true)
            {
                IsFrameLoop = true,
                TimeSpanPerFrame = TimeSpan.FromSeconds(0.04f),
                Position = new Vector2(-37.5f, -37.5f)
            };
            // Starts at (−37.5, −37.5) and stays there until the claw's Start state places it.
            lyr_bg.AddChild(us_claw);

            // fruit & basket
            lb_fruit = new Label()
            {
                Background = menuTexture["fruit"],
                Position = new Vector2(157.5f, 669.5f),
                Origin = new Vector2(9.5f, 9.5f)
            };
            // (157.5, 669.5) is the fruit's resting spot in the basket; ClawAction clamps its fall
            // to y 669.5 and puts it back here on each Start.
            lyr_bg.AddChild(lb_fruit);
            var lb_basket = new Label()
            {
                Background = menuTexture["basket"],
                Position = new Vector2(139.5f, 649.5f),
                Origin = new Vector2(54.5f, 54.5f)
            };
            lyr_bg.AddChild(lb_basket);

            // play button
            us_Play = new MyUserSpriteBase(menuTexture["btn_play"], new Point(4, 1), Point.Zero, 1, true)
            {
                Position = new Vector2(196, 280),
                IsFrameLoop = true,
                TimeSpanPerFrame = TimeSpan.FromSeconds(0.2f),
            };
            // Releasing this sprite starts the wake-up sequence, unless a screen release in the
            // play rectangle has already been recorded.
            us_Play.Released += us_Play_Released;
            lyr_bg.AddChild(us_Play);

            // chef
            us_chef = new MyUserSpriteBase(menuTexture["chef_sleep"], new Point(5, 2), Point.Zero, 1, true)
            {
                Position = new Vector2(370, 612),
                IsFrameLoop = true,
                TimeSpanPerFrame = TimeSpan.FromSeconds(0.4f),
                IsFollowParentOpacity = true,
            };
            lyr_us.AddChild(us_chef);

            // shadow
            us_shadow = new MyUserSpriteBase(menuTexture["chef_shadow"], new Point(4, 3), Point.Zero, 1, true)
            {
                Position = new Vector2(310, 725),
                IsFrameLoop = false,
            };
            // Starts without looping; WeakUpChefToLeft turns looping on when the chef starts
            // moving.
            lyr_us.AddChild(us_shadow);

            // btn_highscore
            Button btn_highscore_Menu = new MyButtonBase()
            {
                Name = "btn_highscore",
                Background = menuTexture["btn_highscore"],
                BackgroundOn = menuTexture["btn_highscore_press"],
                Position = new Vector2(0, 692),
                ZIndex = 1,
            };
            var myHighScoreButtonBase_Menu = new MyHighScoreButton(this, 0, menuTexture["icon74"]);
            // Release on the high-score button goes to a separate helper object built with this
            // screen, not to a method of this class.
            btn_highscore_Menu.Released += myHighScoreButtonBase_Menu.btn_highscore_Menu_Released;
            lyr_us.AddChild(btn_highscore_Menu);
            
            // btn_recommend
            btn_recommend = new RecommendButtonBase(menuTexture["recommend_small"]);
            lyr_control.AddChild(btn_recommend);

            // setting
            btn_setting = new SettingButtonBase(this, menuTexture["btn_setting"], menuTexture["btn_setting_press"])
            {
                Position = new Vector2(434, 43),
                Origin = new Vector2(30, 28),
            };
            // Release starts a 0.5 s counterclockwise spin, which RotateSetting runs.
            btn_setting.Released += btn_setting_Released;
            lyr_us.AddChild(btn_setting);

            // BezierCurves
            movePositionForTitle = new BezierCurves();
            movePositionForFork = new BezierCurves();
            // Must run after both curves are created, because it fills in their control points and
            // resets their t and waiting times.
            InitializePositions();

            // TimeHelper
            timeHelperForRotateSetting = new TimeHelper(0.5f);
            // 3 s is how long the chains sway before they start settling.
            timeHelperForTitle = new TimeHelper(3);

            // BezierCurves
            movePositionForClawMove = new BezierCurves();

            // ShowRateScreen
            if (!AngryChefGame.Settings.RateScreenShown && AngryChefGame.Settings.LaunchCount >= 5)
            {
            	// The flag is set and StateHelper.SetSetting is called before the popup opens;
            	// once the flag is set, later loads skip this block.
            	AngryChefGame.Settings.RateScreenShown = true;

            	StateHelper.SetSetting();

            	Popup(new RatingScreen { Opacity = 0 },
            		new AEFadeEffect(TimeSpan.FromSeconds(0.5), 1.0f));
            }

            // Called here and again on every active frame in Update.
            AngryChefActivity.hide();
            
            // Called after all children have been added.
            base.LoadContent();
		}

        private void MenuScreen_Released(object sender, TouchEventArgs e)
        {
            // The fixed rectangle (141, 226, 110, 108) is tested on every screen release. The
            // first hit only records it; any later hit navigates to LoadingScreen at once and
            // skips the wake-up animation.
            if (!IsReleasedPlayUS && e.Position.Contains(141, 226, 110, 108))
            {
                IsReleasedPlayUS = true;
            }
            else if (IsReleasedPlayUS && e.Position.Contains(141, 226, 110, 108))
            {
                Navigate(new LoadingScreen { Opacity = 0 },
                         new AEFadeEffect(TimeSpan.FromSeconds(0.5), 1.0f));
            }
        }

        private void btn_setting_Released(object sender, TouchEventArgs e)
        {
            IsCounterclockwiseRotateSetting = true;
        }

        private void us_Play_Released(object sender, TouchEventArgs e)
        {
            // Once a screen release in the play rectangle has been recorded, taps on the sprite no
            // longer start the sequence.
            if (!IsReleasedPlayUS)
            {
                AudioHelper.StopChefGrunt();
                AudioHelper.PlayChefAwaked();
                AudioHelper.PlayPlayButton();

                IsToPlay = true;

                // Starts the chef's wake-up with its set-up flag, sends the claw up with Flee,
                // blocks any later claw restart and starts sliding the recommend button away; the
                // next Update acts on all of these.
                IsWeakUpChefLeft = true;
                IsSetChefWeakUpLeft = true;
                ClawState = MenuClawState.Flee;
                IsSetClawStart = true;
                IsClawCancel = true;
                IsMoveButton = true;
            }
        }

        private void us_shine_Released(object sender, TouchEventArgs e)
        {

        }

        private void MenuScreen_BackKeyPressed(object sender, CancelEventArgs e)
        {
            // Plays a sound and opens the quit popup with a 0.5 s fade; e is not cancelled.
            AudioHelper.PlayBackKeySound();

            Popup(new QuitScreen { Opacity = 0 },
            	  new AEFadeEffect(TimeSpan.FromSeconds(0.5), 1.0f));
        }

		public override void UnloadContent()
		{
            // Stops the looping grunt before the textures are released.
            AudioHelper.StopChefGrunt();

            resources.UnloadResources();

            base.UnloadContent();
		}

        private void MoveButton(TimeSpan elapsedTime)
        {
            if (IsMoveButton)
            {
                // Moves 30 px per frame, not per unit of time: from X 0 it takes 7 frames to reach
                // −210, and the next frame sees −210 is not above −200 and clears the flag.
                if (lyr_control.Position.X > -200)
                {
                    lyr_control.Position -= new Vector2(30, 0);
                }
                else
                {
                    IsMoveButton = false;
                }
            }
        }

        private void EffectExpandLayer(TimeSpan elapsedTime)
        {
            // Runs until the curve's t reaches 1 and never again after that.
            if (!IsComplate)
            {
                WaitingTimeForTitle += elapsedTime;
                lyr_title.Position = Vector2.Zero;
                for (int i = 0; i < movePositionForTitle.Vector2s.Count; i++)
                {
                    // Position is rebuilt from zero each frame as the sum of every control point
                    // times its weight from BernsteinBasis at the current t. Nothing from the last frame
                    // carries over.
                    lyr_title.Position += movePositionForTitle.BernsteinBasis(i, movePositionForTitle.Vector2s.Count - 1, movePositionForTitle.t) * movePositionForTitle.Vector2s[i];
                }
                // t advances by total waiting time × 0.001 × AddSpeed, so its step grows every
                // frame. At 16 ms frames and AddSpeed 0.05 the nth step is 0.0008 n, and t passes
                // 1 after 50 frames (0.0008 × 50 × 51 / 2 = 1.02), about 0.8 s.
                movePositionForTitle.t += (float)(WaitingTimeForTitle.TotalMilliseconds * 0.001f * movePositionForTitle.AddSpeed);
                // The layer keeps the position sampled before this last step, at t near 0.98, so
                // it ends close to the final point (0, 0) but is not set onto it.
                if (movePositionForTitle.t >= 1.0f)
                {
                    IsComplate = true;
                    IsFlyFork = true;

                    // If play was already tapped, the claw stays in Flee or None instead of
                    // starting.
                    if (!IsClawCancel)
                    {
                        ClawState = MenuClawState.Start;
                        IsSetClawStart = true;
                    }
                }
            }
        }

        private void FlyFork(TimeSpan elapsedTime)
        {
            if (IsFlyFork)
            {
                // Spins the fork by frame milliseconds / 4.5 radians, about 3.6 rad on a 16 ms
                // frame.
                lb_fork.Rotation -= (float)(elapsedTime.TotalMilliseconds / 4.5f);

                WaitingTimeForFork += elapsedTime;
                lb_fork.Position = Vector2.Zero;
                for (int i = 0; i < movePositionForFork.Vector2s.Count; i++)
                {
                    lb_fork.Position += movePositionForFork.BernsteinBasis(i, movePositionForFork.Vector2s.Count - 1, movePositionForFork.t) * movePositionForFork.Vector2s[i];
                }
                // With AddSpeed 0.15 and 16 ms frames the flight ends after 29 frames, since
                // 0.0024 × 29 × 30 / 2 ≈ 1.04.
                movePositionForFork.t += (float)(WaitingTimeForFork.TotalMilliseconds * 0.001f * movePositionForFork.AddSpeed);
                if (movePositionForFork.t >= 1.0f)
                {
                    IsFlyFork = false;
                    IsStartRotateChain = true;
                    lb_fork.Rotation = 0;
                    // Pins the fork to the logo's position with the fixed texture and an origin
                    // outside the texture, and resets the spin; from here RotateTitle and
                    // RotateWholeTitle copy the logo's position and rotation onto it.
                    lb_fork.Position = new Vector2(133, 97);
                    lb_fork.Origin = new Vector2(-108, 62);
                    lb_fork.Background = menuTexture["fork_fix"];
                }
            }
        }

        private void RotateSetting(TimeSpan elapsedTime)
        {
            if (IsCounterclockwiseRotateSetting)
            {
                // The spin lasts until the 0.5 s timer reports; each frame turns the button by
                // milliseconds / 6 radians, about 2.67 rad at 16 ms.
                if (timeHelperForRotateSetting.Run(elapsedTime))
                {
                    IsCounterclockwiseRotateSetting = false;
                }
                else
                {
                    btn_setting.Rotation -= (float)(elapsedTime.TotalMilliseconds / 6.0);
                }
            }

            // Mirror of the block above: it turns the other way on the same timer.
            if (IsClockwiseRotateSetting)
            {
                if (timeHelperForRotateSetting.Run(elapsedTime))
                {
                    IsClockwiseRotateSetting = false;
                }
                else
                {
                    btn_setting.Rotation += (float)(elapsedTime.TotalMilliseconds / 6.0);
                }
            }
        }

        private void RotateTitle(TimeSpan elapsedTime)
        {
            // Sway phase: for 3 s the left chain swings between about ±0.05 rad, turning by
            // seconds / 12 per frame (about 0.0013 rad at 16 ms). The direction flips only once
            // the rotation passes a bound.
            if(IsStartRotateChain)
            {
                if (timeHelperForTitle.Run(elapsedTime))
                {
                    IsStartRotateChain = false;
                    IsStopRotateChain = true;
                }
                else
                {
                    if (lb_chain_left.Rotation > 0.05f)
                    {
                        IsRotateChain = true;
                    }
                    else if (lb_chain_left.Rotation < -0.05f)
                    {
                        IsRotateChain = false;
                    }

                    if (IsRotateChain)
                    {
                        lb_chain_left.Rotation -= (float)elapsedTime.TotalSeconds / 12f;
                        lb_chain_right.Rotation -= (float)elapsedTime.TotalSeconds / 12f;
                    }
                    else
                    {
                        lb_chain_left.Rotation += (float)elapsedTime.TotalSeconds / 12f;
                        lb_chain_right.Rotation += (float)elapsedTime.TotalSeconds / 12f;
                    }

                    // The logo hangs 166 px below the chain pivot, so its X follows the pendulum:
                    // at rotation 0.05, X = 133 − 166 × sin 0.05 ≈ 124.7. Y is kept, and the fork
                    // copies the position.
                    lb_title.Position = new Vector2((float)(lb_chain_left.Position.X - 166 * Math.Sin(lb_chain_left.Rotation)), lb_title.Position.Y);
                    lb_fork.Position = lb_title.Position;
                }
            }

            // Settle phase: a narrower ±0.01 rad band and a slower step (seconds / 25, 0.00064 rad
            // at 16 ms). That step is smaller than the 0.002 width of the stop window, so a
            // crossing of zero lands inside the window.
            if (IsStopRotateChain)
            {
                if (lb_chain_left.Rotation > 0.01f)
                {
                    IsRotateChain = true;
                    // Counts frames, not swings, spent above +0.01.
                    StopRotateChainCount++;
                }
                else if (lb_chain_left.Rotation < -0.01f)
                {
                    IsRotateChain = false;
                }

                if (IsRotateChain)
                {
                    lb_chain_left.Rotation -= (float)elapsedTime.TotalSeconds / 25f;
                    lb_chain_right.Rotation -= (float)elapsedTime.TotalSeconds / 25f;
                }
                else
                {
                    lb_chain_left.Rotation += (float)elapsedTime.TotalSeconds / 25f;
                    lb_chain_right.Rotation += (float)elapsedTime.TotalSeconds / 25f;
                }

                lb_title.Position = new Vector2((float)(lb_chain_left.Position.X - 166 * Math.Sin(lb_chain_left.Rotation)), lb_title.Position.Y);
                lb_fork.Position = lb_title.Position;

                // Stops once the chain has been past +0.01 on at least two frames and is back
                // within 0.001 of zero. Chains, logo and fork are then put exactly at rest, with
                // the logo and fork at (133, 97).
                if (StopRotateChainCount >= 2 && Math.Abs(lb_chain_left.Rotation) < 0.001f)
                {
                    IsStopRotateChain = false;
                    lb_chain_left.Rotation = 0;
                    lb_chain_right.Rotation = 0;

                    lb_title.Position = new Vector2(133, 97);
                    lb_fork.Position = new Vector2(133, 97);
                }
            }
        }

        private void RotateWholeTitle(TimeSpan elapsedTime)
        {
            if (IsRotateWholeTitle)
            {
                // First frame only: builds the wobble helper and restarts the chain settle with a
                // zeroed counter, so the chains sway briefly again while the logo turns.
                // RotateTitle has already run this frame, so the settle resumes next frame.
                if (IsSetRotateWholeTitle)
                {
                    rotationForWholeTitle = new RotationHelper
                    {
                        AccelerationDelta = 3f,
                        DecelerationDelta = 220f,
                        Rotations = new List<float>()
                        {
                            0, 0.5f, 0.37f, 0.5f,
                        }
                    };

                    StopRotateChainCount = 0;

                    IsStopRotateChain = true;

                    IsSetRotateWholeTitle = false;
                }

                // Each frame ElasticityRotation takes the elapsed time and the current rotation,
                // and its result becomes the logo's new rotation until the helper reports it is
                // finished; the fork copies the result.
                if (!rotationForWholeTitle.IsRotationFinish)
                {
                    lb_title.Rotation = rotationForWholeTitle.ElasticityRotation(elapsedTime, lb_title.Rotation);
                    lb_fork.Rotation = lb_title.Rotation;
                }
            }
        }

        private void FallBoard(TimeSpan elapsedTime)
        {
            if (IsFallBoard)
            {
                if (IsSetFallBoard)
                {
                    // Removes boards left from an earlier set-up so that a repeat does not leave
                    // duplicates on the layer.
                    if (us_board0 != null)
                    {
                        lyr_us.RemoveChild(us_board0);
                    }
                    if (us_board1 != null)
                    {
                        lyr_us.RemoveChild(us_board1);
                    }
                    if (us_board2 != null)
                    {
                        lyr_us.RemoveChild(us_board2);
                    }

                    // board0
                    us_board0 = new MyUserSpriteBase(menuTexture["board_0"], new Point(3, 2))
                    {
                        Position = new Vector2(180, -50),
                        IsFrameLoop = true,
                        TimeSpanPerFrame = TimeSpan.FromSeconds(0.075f),
                    };
                    lyr_us.AddChild(us_board0);

                    // board1
                    us_board1 = new MyUserSpriteBase(menuTexture["board_1"], new Point(6, 2))
                    {
                        Position = new Vector2(-150, -600),
                        IsFrameLoop = true,
                        TimeSpanPerFrame = TimeSpan.FromSeconds(0.14f),
                    };
                    lyr_us.AddChild(us_board1);

                    // board2
                    us_board2 = new MyUserSpriteBase(menuTexture["board_2"], new Point(4, 2))
                    {
                        Position = new Vector2(85, -150),
                        IsFrameLoop = true,
                        TimeSpanPerFrame = TimeSpan.FromSeconds(0.1f),
                    };
                    lyr_us.AddChild(us_board2);

                    // Each path list begins with its board's spawn position, so movement starts
                    // where the sprite was placed.
                    movePositionForBoard0 = new GravityCurves();
                    movePositionForBoard0.DownDelta = 5;
                    movePositionForBoard0.UpDelta = 5;
                    movePositionForBoard0.Vector2s = new List<Vector2>()
                    {
                        us_board0.Position,
                        new Vector2(190, 444),
                        new Vector2(230, 390),
                        new Vector2(290, 571),
                        new Vector2(330, 520),
                        new Vector2(350, 600),
                        new Vector2(360, 610),
                    };

                    movePositionForBoard1 = new GravityCurves();
                    movePositionForBoard1.DownDelta = 3;
                    movePositionForBoard1.UpDelta = 5;
                    movePositionForBoard1.Vector2s = new List<Vector2>()
                    {
                        us_board1.Position,
                        new Vector2(420, 560),
                        new Vector2(250, 720),
                        new Vector2(290, 690),
                        new Vector2(310, 750),
                    };

                    movePositionForBoard2 = new GravityCurves();
                    movePositionForBoard2.DownDelta = 5;
                    movePositionForBoard2.UpDelta = 4;
                    movePositionForBoard2.Vector2s = new List<Vector2>()
                    {
                        us_board2.Position,
                        new Vector2(120, 500),
                        new Vector2(140, 430),
                        new Vector2(160, 710),
                    };

                    IsSetFallBoard = false;

                    // The whole-title wobble waits 0.5 s after the boards start falling.
                    timeHelperForWholeTitle = new TimeHelper(0.5f);

                    AudioHelper.PlayRoofFall();
                }

                if (!movePositionForBoard0.IsMoveFinish)
                {
                    // Board0 only stops looping its animation once its path is done.
                    us_board0.Position = movePositionForBoard0.GravityMove(elapsedTime, us_board0.Position, true);
                }
                else
                {
                    us_board0.IsFrameLoop = false;
                }

                if (!movePositionForBoard1.IsMoveFinish)
                {
                    // Board1 decides the hand-off. When its path finishes, the fall phase ends and
                    // the screen navigates to LoadingScreen, so boards 0 and 2 and the title timer
                    // stop being updated here even if they are not done.
                    us_board1.Position = movePositionForBoard1.GravityMove(elapsedTime, us_board1.Position, true);
                }
                else
                {
                    us_board1.IsFrameLoop = false;
                    IsFallBoard = false;

                    Navigate(new LoadingScreen { Opacity = 0 },
                         new AEFadeEffect(TimeSpan.FromSeconds(0.5f), 1.0f));
                }

                if (!movePositionForBoard2.IsMoveFinish)
                {
                    us_board2.Position = movePositionForBoard2.GravityMove(elapsedTime, us_board2.Position, true);
                }
                else
                {
                    // Board2 comes to rest on frame (2, 0).
                    us_board2.CurrentFrame = new Point(2, 0);
                    us_board2.IsFrameLoop = false;
                }

                if (timeHelperForWholeTitle.Run(elapsedTime))
                {
                    // The !IsRotateWholeTitle check starts the wobble once, so later reports from
                    // the timer do not rebuild it.
                    if (!IsRotateWholeTitle)
                    {
                        IsRotateWholeTitle = true;
                        IsSetRotateWholeTitle = true;
                    }
                }
            }
        }

        private void WeakUpChefToLeft(TimeSpan elapsedTime)
        {
            if (IsWeakUpChefLeft)
            {
                if (IsSetChefWeakUpLeft)
                {
                    // Set-up: swaps the sleeping chef for an angry chef sprite at (310, 437), adds
                    // the chair, restarts the shadow's loop and builds a straight walk to (45,
                    // 437).
                    IsSetChefWeakUpLeft = false;

                    lyr_us.RemoveChild(us_chef);
                    us_chef = new MyUserSpriteBase(menuTexture["chef_angry"], new Point(4, 3), Point.Zero, 1, true)
                    {
                        Position = new Vector2(310, 437),
                        IsFrameLoop = true,
                        TimeSpanPerFrame = TimeSpan.FromSeconds(0.12f),
                    };
                    lyr_us.AddChild(us_chef);

                    us_chair = new MyUserSpriteBase(menuTexture["chair"], new Point(4, 1), Point.Zero, 1, true)
                    {
                        Position = new Vector2(412.5f, 655),
                        IsFrameLoop = true,
                        TimeSpanPerFrame = TimeSpan.FromSeconds(0.12f),
                    };
                    lyr_us.AddChild(us_chair);

                    us_shadow.IsFrameLoop = true;
                    us_shadow.TimeSpanPerFrame = TimeSpan.FromSeconds(0.12f);
                    us_shadow.CurrentFrame = new Point(0, 0);

                    movePositionForChefMove = new BezierCurves();
                    WaitingTimeForChefMove = TimeSpan.Zero;
                    movePositionForChefMove.t = 0.0f;
                    // Waiting time and t are zeroed because the growing step would otherwise start
                    // fast. At AddSpeed 0.4 and 16 ms frames the walk lasts 18 frames: 0.0064 × 18
                    // × 19 / 2 ≈ 1.09.
                    movePositionForChefMove.AddSpeed = 0.4f;
                    movePositionForChefMove.Vector2s = new List<Vector2>()
                    {
                        new Vector2(310, 437),
                        new Vector2(45, 437),
                    };
                }

                WaitingTimeForChefMove += elapsedTime;
                us_chef.Position = Vector2.Zero;
                for (int i = 0; i < movePositionForChefMove.Vector2s.Count; i++)
                {
                    us_chef.Position += movePositionForChefMove.BernsteinBasis(i, movePositionForChefMove.Vector2s.Count - 1, movePositionForChefMove.t) * movePositionForChefMove.Vector2s[i];
                }
                movePositionForChefMove.t += (float)(WaitingTimeForChefMove.TotalMilliseconds * 0.001f * movePositionForChefMove.AddSpeed);
                if (movePositionForChefMove.t >= 1.0f)
                {
                    // Walk done: chef and shadow freeze on frame (1, 1), and the chef is placed at
                    // x 25, 20 px past the curve's end. The 0.08 s horizontal shake starts, and
                    // control passes to WeakUpChefToRight.
                    us_shadow.IsFrameLoop = false;
                    us_shadow.CurrentFrame = new Point(1, 1);

                    us_chef.IsFrameLoop = false;
                    us_chef.CurrentFrame = new Point(1, 1);
                    us_chef.Position = new Vector2(25, 437);

                    timeHelperForShakingScreen = new TimeHelper(0.08f);
                    IsHorizontalShakingScreen = true;

                    IsWeakUpChefRight = true;
                    IsSetChefWeakUpRight = true;
                    IsWeakUpChefLeft = false;
                }
                else if (us_chef.CurrentFrame == new Point(0, 1))
                {
                    // Mid-walk, once the chef's animation reaches frame (0, 1), it stops looping
                    // there and the shadow is set to its matching frame.
                    us_chef.IsFrameLoop = false;
                    us_shadow.IsFrameLoop = false;
                    us_shadow.CurrentFrame = new Point(0, 1);
                }

                // The shadow sits 288 px below the chef: 437 + 288 = 725, the shadow's starting Y.
                us_shadow.Position = us_chef.Position + new Vector2(0, 288);
                // Called on every frame of the walk, not once.
                us_chair.TryStopLastFrameLoop();
            }
        }

        private void HorizontalShakingScreen(TimeSpan elapsedTime)
        {
            if (IsHorizontalShakingScreen)
            {
                // Each time the timer reports, the sequence moves one step. The ten steps
                // alternate leftward offsets of 4, 3, 2, 1 and 0.5 px with the rest position, for
                // lyr_bg and lyr_us together.
                if (timeHelperForShakingScreen.Run(elapsedTime))
                {
                    if (IsShakingCount == 0)
                    {
                        lyr_bg.Position = new Vector2(-4, 0);
                        lyr_us.Position = new Vector2(-4, 0);
                        IsShakingCount++;
                    }
                    else if (IsShakingCount == 1)
                    {
                        lyr_bg.Position = new Vector2(0, 0);
                        lyr_us.Position = new Vector2(0, 0);
                        IsShakingCount++;
                    }
                    else if (IsShakingCount == 2)
                    {
                        lyr_bg.Position = new Vector2(-3, 0);
                        lyr_us.Position = new Vector2(-3, 0);
                        IsShakingCount++;
                    }
                    else if (IsShakingCount == 3)
                    {
                        lyr_bg.Position = new Vector2(0, 0);
                        lyr_us.Position = new Vector2(0, 0);
                        IsShakingCount++;
                    }
                    else if (IsShakingCount == 4)
                    {
                        lyr_bg.Position = new Vector2(-2, 0);
                        lyr_us.Position = new Vector2(-2, 0);
                        IsShakingCount++;
                    }
                    else if (IsShakingCount == 5)
                    {
                        lyr_bg.Position = new Vector2(0, 0);
                        lyr_us.Position = new Vector2(0, 0);
                        IsShakingCount++;
                    }
                    else if (IsShakingCount == 6)
                    {
                        lyr_bg.Position = new Vector2(-1, 0);
                        lyr_us.Position = new Vector2(-1, 0);
                        IsShakingCount++;
                    }
                    else if (IsShakingCount == 7)
                    {
                        lyr_bg.Position = new Vector2(0, 0);
                        lyr_us.Position = new Vector2(0, 0);
                        IsShakingCount++;
                    }
                    else if (IsShakingCount == 8)
                    {
                        lyr_bg.Position = new Vector2(-0.5f, 0);
                        lyr_us.Position = new Vector2(-0.5f, 0);
                        IsShakingCount++;
                    }
                    else if (IsShakingCount == 9)
                    {
                        lyr_bg.Position = new Vector2(0, 0);
                        lyr_us.Position = new Vector2(0, 0);
                        IsShakingCount = 0;
                        // Resets the shared step index so the vertical shake can start at step 0.
                        IsHorizontalShakingScreen = false;
                    }
                }
            }
        }

        private void WeakUpChefToRight(TimeSpan elapsedTime)
        {
            if (IsWeakUpChefRight)
            {
                if (IsSetChefWeakUpRight)
                {
                    // First hop: a quadratic curve from (25, 437) up through (90, 377) and back
                    // down to (155, 437) at AddSpeed 0.15, about 29 frames at 16 ms.
                    WaitingTimeForChefMove = TimeSpan.Zero;
                    movePositionForChefMove.t = 0.0f;
                    movePositionForChefMove.AddSpeed = 0.15f;
                    movePositionForChefMove.Vector2s = new List<Vector2>()
                    {
                        new Vector2(25, 437),
                        new Vector2(90, 377),
                        new Vector2(155, 437),
                    };

                    IsSetChefWeakUpRight = false;
                }

                WaitingTimeForChefMove += elapsedTime;
                us_chef.Position = Vector2.Zero;
                for (int i = 0; i < movePositionForChefMove.Vector2s.Count; i++)
                {
                    us_chef.Position += movePositionForChefMove.BernsteinBasis(i, movePositionForChefMove.Vector2s.Count - 1, movePositionForChefMove.t) * movePositionForChefMove.Vector2s[i];
                }
                movePositionForChefMove.t += (float)(WaitingTimeForChefMove.TotalMilliseconds * 0.001f * movePositionForChefMove.AddSpeed);
                if (movePositionForChefMove.t >= 1.0f)
                {
                    // Builds the short second hop to (175, 437) and passes control to the jump
                    // block below. That block runs in this same frame, starting from a zeroed
                    // waiting time.
                    WaitingTimeForChefMove = TimeSpan.Zero;
                    movePositionForChefMove.t = 0.0f;
                    movePositionForChefMove.AddSpeed = 0.3f;
                    movePositionForChefMove.Vector2s = new List<Vector2>()
                    {
                        new Vector2(155, 437),
                        new Vector2(165, 410),
                        new Vector2(175, 437),
                    };

                    IsWeakUpChefRight = false;
                    IsWeakUpChefRightJump = true;
                }

                // The shadow drops as the chef rises: Y = chefY + 1.5 × (437 − chefY) + 288. At
                // the hop's midpoint the chef is at 407 (0.25 × 437 + 0.5 × 377 + 0.25 × 437),
                // giving 407 + 45 + 288 = 740, 15 px below the resting 725.
                us_shadow.Position = new Vector2(us_chef.Position.X, us_chef.Position.Y + (437 - us_chef.Position.Y) * 1.5f + 288);
            }

            if (IsWeakUpChefRightJump)
            {
                WaitingTimeForChefMove += elapsedTime;
                us_chef.Position = Vector2.Zero;
                for (int i = 0; i < movePositionForChefMove.Vector2s.Count; i++)
                {
                    us_chef.Position += movePositionForChefMove.BernsteinBasis(i, movePositionForChefMove.Vector2s.Count - 1, movePositionForChefMove.t) * movePositionForChefMove.Vector2s[i];
                }
                movePositionForChefMove.t += (float)(WaitingTimeForChefMove.TotalMilliseconds * 0.001f * movePositionForChefMove.AddSpeed);
                if (movePositionForChefMove.t >= 1.0f)
                {
                    // Second hop done. Sets a straight line to (70, −350), above the screen, at
                    // AddSpeed 1, restarts chef and shadow animation from frame (1, 1) at 0.08 s
                    // per frame, plays the jump sound and passes control to AngryChefUp.
                    WaitingTimeForChefMove = TimeSpan.Zero;
                    movePositionForChefMove.t = 0.0f;
                    movePositionForChefMove.AddSpeed = 1;
                    movePositionForChefMove.Vector2s = new List<Vector2>()
                    {
                        new Vector2(175, 437),
                        new Vector2(70, -350),
                    };

                    us_chef.IsFrameLoop = true;
                    us_chef.CurrentFrame = new Point(1, 1);
                    us_chef.TimeSpanPerFrame = TimeSpan.FromSeconds(0.08f);
                    us_shadow.IsFrameLoop = true;
                    us_shadow.CurrentFrame = new Point(1, 1);
                    us_shadow.TimeSpanPerFrame = TimeSpan.FromSeconds(0.08f);
                    IsWeakUpChefRightJump = false;
                    IsAngryChefUp = true;

                    AudioHelper.PlayChefJump();
                }

                us_shadow.Position = new Vector2(us_chef.Position.X, us_chef.Position.Y + (437 - us_chef.Position.Y) * 1.5f + 288);
            }
        }

        private void AngryChefUp(TimeSpan elapsedTime)
        {
            if (IsAngryChefUp)
            {
                // The climb waits on the animation: it advances only on frames where the chef
                // shows (2, 2) or (3, 2). Until then the chef stays where the second hop left it.
                if (us_chef.CurrentFrame == new Point(2, 2) || us_chef.CurrentFrame == new Point(3, 2))
                {
                    us_chef.TryStopLastFrameLoop();
                    us_shadow.TryStopLastFrameLoop();

                    WaitingTimeForChefMove += elapsedTime;
                    us_chef.Position = Vector2.Zero;
                    for (int i = 0; i < movePositionForChefMove.Vector2s.Count; i++)
                    {
                        us_chef.Position += movePositionForChefMove.BernsteinBasis(i, movePositionForChefMove.Vector2s.Count - 1, movePositionForChefMove.t) * movePositionForChefMove.Vector2s[i];
                    }
                    // At AddSpeed 1 and 16 ms frames, t passes 1 after 11 advancing frames (0.016
                    // × 11 × 12 / 2 = 1.056).
                    movePositionForChefMove.t += (float)(WaitingTimeForChefMove.TotalMilliseconds * 0.001f * movePositionForChefMove.AddSpeed);
                    if (movePositionForChefMove.t >= 1.0f)
                    {
                        // The chef is off screen: switch to the light background, hide the chair,
                        // and start the vertical shake and the board fall, which Update runs later
                        // in this same frame.
                        lb_bg.Background = menuTexture["menu_bg_light"];
                        us_chair.Visible = false;
                        IsAngryChefUp = false;
                        IsVerticalShakingScreen = true;
                        IsSetFallBoard = true;
                        IsFallBoard = true;
                    }
                }
            }
        }

        private void VerticalShakingScreen(TimeSpan elapsedTime)
        {
            if (IsVerticalShakingScreen)
            {
                // Uses the timer built for the horizontal shake. Upward offsets of 15, 12, 9, 6
                // and 3 px alternate with the rest position, and the last step resets the shared
                // step index.
                if (timeHelperForShakingScreen.Run(elapsedTime))
                {
                    if (IsShakingCount == 0)
                    {
                        lyr_bg.Position = new Vector2(0, -15);
                        lyr_us.Position = new Vector2(0, -15);
                        IsShakingCount++;
                    }
                    else if (IsShakingCount == 1)
                    {
                        lyr_bg.Position = new Vector2(0, 0);
                        lyr_us.Position = new Vector2(0, 0);
                        IsShakingCount++;
                    }
                    else if (IsShakingCount == 2)
                    {
                        lyr_bg.Position = new Vector2(0, -12);
                        lyr_us.Position = new Vector2(0, -12);
                        IsShakingCount++;
                    }
                    else if (IsShakingCount == 3)
                    {
                        lyr_bg.Position = new Vector2(0, 0);
                        lyr_us.Position = new Vector2(0, 0);
                        IsShakingCount++;
                    }
                    else if (IsShakingCount == 4)
                    {
                        lyr_bg.Position = new Vector2(0, -9);
                        lyr_us.Position = new Vector2(0, -9);
                        IsShakingCount++;
                    }
                    else if (IsShakingCount == 5)
                    {
                        lyr_bg.Position = new Vector2(0, 0);
                        lyr_us.Position = new Vector2(0, 0);
                        IsShakingCount++;
                    }
                    else if (IsShakingCount == 6)
                    {
                        lyr_bg.Position = new Vector2(0, -6);
                        lyr_us.Position = new Vector2(0, -6);
                        IsShakingCount++;
                    }
                    else if (IsShakingCount == 7)
                    {
                        lyr_bg.Position = new Vector2(0, 0);
                        lyr_us.Position = new Vector2(0, 0);
                        IsShakingCount++;
                    }
                    else if (IsShakingCount == 8)
                    {
                        lyr_bg.Position = new Vector2(0, -3);
                        lyr_us.Position = new Vector2(0, -3);
                        IsShakingCount++;
                    }
                    else if (IsShakingCount == 9)
                    {
                        lyr_bg.Position = new Vector2(0, 0);
                        lyr_us.Position = new Vector2(0, 0);
                        IsShakingCount = 0;
                        IsVerticalShakingScreen = false;
                    }
                }
            }
        }

        private void ClawAction(TimeSpan elapsedTime)
        {
            // Two halves. The switch builds the current state's curve only on the frame
            // IsSetClawStart is set. The block after it moves the claw along that curve every
            // frame and, once the curve and the state's timer are done, picks the next state:
            // Start → Up → LeftOrRight → Down → Up … until a Down with a grab leads to
            // FleeWithFruit → Start.
            switch (ClawState)
            {
                case MenuClawState.Start:
                    if (IsSetClawStart)
                    {
                        lb_fruit.Position = new Vector2(157.5f, 669.5f);
                        us_claw.CurrentFrame = new Point(0, 0);
                        us_claw.IsFrameLoop = false;
                        // Number of empty passes before a grab, drawn from RandomManager with
                        // bounds 1 and 3.
                        TestGoGetFruitCount = RandomManager.Current.Next(1, 3);
                        UpdateCount = 0;
                        IsClawGetFruit = false;
                        timeHelperForClawMove = new TimeHelper(1.0f);

                        // Keeps the claw's X away from the fruit. A roll from 120 to 180 is
                        // re-rolled to one side, split at 139.5: 150 is re-rolled with bounds 180
                        // and 205, 125 with bounds 100 and 120.
                        int x = RandomManager.Current.Next(100, 205);
                        if (x >= 120 && x <= 139.5f)
                        {
                            x = RandomManager.Current.Next(100, 120);
                        }
                        else if (x >= 139.5f && x <= 180)
                        {
                            x = RandomManager.Current.Next(180, 205);
                        }
                        var stopPosition = new Vector2(x, RandomHelper.Next(RandomManager.Current, 625f, 640f));

                        WaitingTimeForClawMove = TimeSpan.Zero;
                        movePositionForClawMove.t = 0.0f;
                        movePositionForClawMove.AddSpeed = 0.005f;
                        // Drop from y −200 with a bounce: 10 px past the stop, back to it, 20 px
                        // short, then settle. AddSpeed 0.005 makes this the slowest move, about
                        // 158 frames at 16 ms (0.00008 × 158 × 159 / 2 ≈ 1.005).
                        movePositionForClawMove.Vector2s = new List<Vector2>()
                        {
                            new Vector2(x, -200), new Vector2(stopPosition.X, stopPosition.Y + 10), stopPosition, new Vector2(stopPosition.X, stopPosition.Y - 20), stopPosition,
                        };
                        ClawStopPosition = stopPosition;

                        IsSetClawStart = false;
                    }
                    break;
                case MenuClawState.Down:
                    if (IsSetClawStart)
                    {
                        // Down is the only state that loops the claw animation while moving. A
                        // grabbing descent aims at the narrower 625–630 band.
                        us_claw.IsFrameLoop = true;
                        timeHelperForClawMove = new TimeHelper(0.5f);
                        float y = 0;
                        if (IsClawGetFruit)
                        {
                            y = RandomHelper.Next(RandomManager.Current, 625f, 630f);
                        }
                        else
                        {
                            y = RandomHelper.Next(RandomManager.Current, 625f, 640f);
                        }
                        var stopPosition = new Vector2(ClawStopPosition.X, y);

                        WaitingTimeForClawMove = TimeSpan.Zero;
                        movePositionForClawMove.t = 0.0f;
                        movePositionForClawMove.AddSpeed = 0.05f;
                        // Overshoots 30 px downward, bounces 20 px up, then settles on the stop.
                        movePositionForClawMove.Vector2s = new List<Vector2>()
                        {
                            ClawStopPosition, new Vector2(stopPosition.X, stopPosition.Y + 30), stopPosition, new Vector2(stopPosition.X, stopPosition.Y - 20), stopPosition,
                        };
                        ClawStopPosition = stopPosition;

                        IsSetClawStart = false;
                    }
                    break;
                case MenuClawState.Up:
                    if (IsSetClawStart)
                    {
                        us_claw.CurrentFrame = new Point(0, 0);
                        us_claw.IsFrameLoop = false;
                        timeHelperForClawMove = new TimeHelper(0.5f);
                        // Rises in a straight line to a random Y between 540 and 580.
                        var stopPosition = new Vector2(ClawStopPosition.X, RandomHelper.Next(RandomManager.Current, 540f, 580f));

                        WaitingTimeForClawMove = TimeSpan.Zero;
                        movePositionForClawMove.t = 0.0f;
                        movePositionForClawMove.AddSpeed = 0.08f;
                        movePositionForClawMove.Vector2s = new List<Vector2>()
                        {
                            ClawStopPosition, stopPosition,
                        };
                        ClawStopPosition = stopPosition;

                        IsSetClawStart = false;
                    }
                    break;
                case MenuClawState.LeftOrRight:
                    if (IsSetClawStart)
                    {
                        us_claw.CurrentFrame = new Point(0, 0);
                        us_claw.IsFrameLoop = false;
                        timeHelperForClawMove = new TimeHelper(0.8f);
                        int x = 0;
                        // A grab puts the claw over the fruit (X drawn with bounds 155 and 165,
                        // fruit at 157.5); otherwise the same off-fruit rule as Start applies.
                        if (IsClawGetFruit)
                        {
                            x = RandomManager.Current.Next(155, 165);
                        }
                        else
                        {
                            x = RandomManager.Current.Next(100, 205);
                            if (x >= 120 && x <= 139.5f)
                            {
                                x = RandomManager.Current.Next(100, 120);
                            }
                            else if (x >= 139.5f && x <= 180)
                            {
                                x = RandomManager.Current.Next(180, 205);
                            }
                        }
                        var stopPosition = new Vector2(x, ClawStopPosition.Y);

                        WaitingTimeForClawMove = TimeSpan.Zero;
                        movePositionForClawMove.t = 0.0f;
                        movePositionForClawMove.AddSpeed = 0.1f;
                        movePositionForClawMove.Vector2s = new List<Vector2>()
                        {
                            ClawStopPosition, stopPosition,
                        };
                        ClawStopPosition = stopPosition;

                        IsSetClawStart = false;
                    }
                    break;
                case MenuClawState.Flee:
                    if (IsSetClawStart)
                    {
                        // Flee builds no timer because, when its curve ends, it goes straight to
                        // None without waiting; AddSpeed 0.9 makes the exit quick.
                        WaitingTimeForClawMove = TimeSpan.Zero;
                        movePositionForClawMove.t = 0.0f;
                        movePositionForClawMove.AddSpeed = 0.9f;
                        movePositionForClawMove.Vector2s = new List<Vector2>()
                        {
                            us_claw.Position, new Vector2(us_claw.Position.X, -200),
                        };

                        IsSetClawStart = false;
                    }
                    break;
                case MenuClawState.FleeWithFruit:
                    if (IsSetClawStart)
                    {
                        us_claw.CurrentFrame = new Point(2, 0);
                        us_claw.IsFrameLoop = false;
                        timeHelperForClawMove = new TimeHelper(1.5f);

                        WaitingTimeForClawMove = TimeSpan.Zero;
                        movePositionForClawMove.t = 0.0f;
                        movePositionForClawMove.AddSpeed = 0.006f;
                        movePositionForClawMove.Vector2s = new List<Vector2>()
                        {
                            us_claw.Position, new Vector2(us_claw.Position.X, -200),
                        };
                        // The stop point is set to the top, so the snap after the curve holds the
                        // claw there during the 1.5 s wait.
                        ClawStopPosition = new Vector2(us_claw.Position.X, -200);

                        IsSetClawStart = false;
                    }
                    break;
                case MenuClawState.None:
                default:
                    break;
            }

            // None is the only state that leaves the claw unmoved.
            if (ClawState != MenuClawState.None)
            {
                WaitingTimeForClawMove += elapsedTime;
                us_claw.Position = Vector2.Zero;
                for (int i = 0; i < movePositionForClawMove.Vector2s.Count; i++)
                {
                    us_claw.Position += movePositionForClawMove.BernsteinBasis(i, movePositionForClawMove.Vector2s.Count - 1, movePositionForClawMove.t) * movePositionForClawMove.Vector2s[i];
                }
                movePositionForClawMove.t += (float)(WaitingTimeForClawMove.TotalMilliseconds * 0.001f * movePositionForClawMove.AddSpeed);
                if (movePositionForClawMove.t >= 1.0f)
                {
                    if (ClawState == MenuClawState.Start)
                    {
                        // Start turns the claw's looping animation back on once it arrives, and
                        // again on each frame of its 1 s wait.
                        us_claw.IsFrameLoop = true;
                    }
                    if (ClawState == MenuClawState.Flee)
                    {
                        ClawState = MenuClawState.None;
                    }
                    else
                    {
                        // After the curve ends, the claw is held exactly on the stop point while
                        // the state's timer runs.
                        us_claw.Position = ClawStopPosition;
                        if (timeHelperForClawMove.Run(elapsedTime))
                        {
                            IsSetClawStart = true;
                            switch (ClawState)
                            {
                                case MenuClawState.Start:
                                    ClawState = MenuClawState.Up;
                                    break;
                                case MenuClawState.Down:
                                    if (IsClawGetFruit)
                                        ClawState = MenuClawState.FleeWithFruit;
                                    else
                                        ClawState = MenuClawState.Up;
                                    break;
                                case MenuClawState.Up:
                                    // Example with TestGoGetFruitCount 2 and CurrentTestCount 0:
                                    // the first two Up states raise the count to 1 and then 2 with
                                    // no grab; the third sees 2 ≥ 2, marks a grab and resets the
                                    // count. The > 0 test means a count of 0 never grabs.
                                    if (CurrentTestCount >= TestGoGetFruitCount && CurrentTestCount > 0)
                                    {
                                        IsClawGetFruit = true;
                                        CurrentTestCount = 0;
                                    }
                                    else
                                    {
                                        IsClawGetFruit = false;
                                        CurrentTestCount++;
                                    }
                                    ClawState = MenuClawState.LeftOrRight;
                                    break;
                                case MenuClawState.LeftOrRight:
                                    ClawState = MenuClawState.Down;
                                    break;
                                case MenuClawState.FleeWithFruit:
                                    ClawState = MenuClawState.Start;
                                    break;
                            }
                        }
                    }
                }

                if (ClawState == MenuClawState.FleeWithFruit)
                {
                    // Subtracting (0, −25) puts the fruit 25 px below the claw.
                    lb_fruit.Position = us_claw.Position - new Vector2(0, -25);
                }
            }

            if (ClawState == MenuClawState.Flee || ClawState == MenuClawState.None)
            {
                // Once play has sent the claw away, a fruit left in the air falls by 2 ×
                // UpdateCount per frame. From y 600 it goes 602, 606, 612, 620, 630, 642, 656,
                // then 672, which is clamped to 669.5.
                if (lb_fruit.Position.Y < 669.5f)
                {
                    UpdateCount++;
                    lb_fruit.Position += new Vector2(0, 2 * UpdateCount);
                }
                if (lb_fruit.Position.Y > 669.5f)
                {
                    lb_fruit.Position = new Vector2(lb_fruit.Position.X, 669.5f);
                }
            }

            lb_line.Position = us_claw.Position -  new Vector2(-1, 35);
        }

        private void InitializePositions()
        {
            // Title path: from y −270 down past rest to 180, back to 0, up to −50 and back to 0,
            // which gives a drop with a bounce.
            WaitingTimeForTitle = TimeSpan.Zero;
            movePositionForTitle.t = 0.0f;
            movePositionForTitle.AddSpeed = 0.05f;
            movePositionForTitle.Vector2s = new List<Vector2>()
            {
                new Vector2(0, -270), new Vector2(0, 180), new Vector2(0, 0), new Vector2(0, -50), new Vector2(0, 0),
            };

            // Fork path: a straight flight from (650, 50), off the right edge, to (315, 73).
            WaitingTimeForFork = TimeSpan.Zero;
            movePositionForFork.t = 0.0f;
            movePositionForFork.AddSpeed = 0.15f;
            movePositionForFork.Vector2s = new List<Vector2>()
            {
                new Vector2(650, 50), new Vector2(315, 73),
            };
        }

        private void UnloadPlayResources(TimeSpan elapsedTime)
        {
            // The first grunt plays 1.5 s after activation; OnActivated resets both values, so
            // this repeats after each activation.
            DelayPlayMusic += (float)elapsedTime.TotalSeconds;
            if (!IsPlayMusic && DelayPlayMusic > 1.5f)
            {
                AudioHelper.PlayChefGrunt();
                IsPlayMusic = true;
            }

            DelayUnload += (float)elapsedTime.TotalSeconds;
            // Play resources are released once, 2 s after the screen started updating, and only if
            // the constructor asked for it.
            if (IsUnloadPlayResources && DelayUnload > 2.0f)
            {
                IsUnloadPlayResources = false;
                resources.UnloadPlayResources();
            }
        }

        private void FlashShine(TimeSpan elapsedTime)
        {
            // Each shine cycles on its own. While hidden it gets a fresh random 2–5 s timer; when
            // that reports, the sprite restarts at frame 0 and shows. It hides again on its last
            // frame, and the next call starts a new timer.
            if (timeHelperForShine1 == null && !us_shine1.Visible)
            {
                timeHelperForShine1 = new TimeHelper(RandomHelper.Next(RandomManager.Current, 2f, 5f));
            }
            if (timeHelperForShine1 != null)
            {
                if (timeHelperForShine1.Run(elapsedTime))
                {
                    us_shine1.CurrentFrame = Point.Zero;
                    us_shine1.Visible = true;
                    timeHelperForShine1 = null;
                }
            }
            if (us_shine1.Visible)
            {
                if (us_shine1.IsLastFrame())
                {
                    us_shine1.Visible = false;
                }
            }

            if (timeHelperForShine2 == null && !us_shine2.Visible)
            {
                timeHelperForShine2 = new TimeHelper(RandomHelper.Next(RandomManager.Current, 2f, 5f));
            }
            if (timeHelperForShine2 != null)
            {
                if (timeHelperForShine2.Run(elapsedTime))
                {
                    us_shine2.CurrentFrame = Point.Zero;
                    us_shine2.Visible = true;
                    timeHelperForShine2 = null;
                }
            }
            if (us_shine2.Visible)
            {
                if (us_shine2.IsLastFrame())
                {
                    us_shine2.Visible = false;
                }
            }
        }

        #endregion

        #region Update and Draw

        public override void Update(TimeSpan elapsedTime, TimeSpan totalTime)
        {
            // Runs even while the screen is not active, so a spin that has started still finishes.
            RotateSetting(elapsedTime);

            if (IsActive)
            {
                // When the game flags a refresh, shows the recommend button, moves to the next
                // recommendation and clears the flag.
                if (AngryChefGame.Instance.DoNeedRefreshRecommend)
                {
                    btn_recommend.Visible = true;
                    AngryChefGame.Instance.DoNeedRefreshRecommend = false;
                    RecommendGameManager.Current.NextRecommend();
                }

                AngryChefActivity.hide();

                if (AngryChefGame.Settings.IsSoundEffectOpen && IsPlayMusic)
                {
                    // The grunt repeats every 3000 ms of active time once IsPlayMusic is set, and
                    // stops after play is tapped.
                    PlayTime += elapsedTime.Milliseconds;
                    if (PlayTime >= 3000 && !IsToPlay)
                    {
                        AudioHelper.PlayChefGrunt();
                        PlayTime = 0;
                    }
                }

                // Order matters: each method can set flags read by the ones after it. Hand-offs
                // such as fork → chain sway, hop → jump → climb → vertical shake and board fall →
                // title wobble therefore take effect in the same frame.
                EffectExpandLayer(elapsedTime);
                FlyFork(elapsedTime);
                RotateTitle(elapsedTime);
                WeakUpChefToLeft(elapsedTime);
                HorizontalShakingScreen(elapsedTime);
                WeakUpChefToRight(elapsedTime);
                AngryChefUp(elapsedTime);
                VerticalShakingScreen(elapsedTime);
                ClawAction(elapsedTime);
                FallBoard(elapsedTime);
                RotateWholeTitle(elapsedTime);
                MoveButton(elapsedTime);
                UnloadPlayResources(elapsedTime);
                FlashShine(elapsedTime);
            }
            else
            {
                if (AngryChefGame.Settings.IsSoundEffectOpen)
                {
                    // Pauses the grunt while the screen is not active and sound effects are on.
                    AudioHelper.PauseChefGrunt();
                }
            }

            base.Update(elapsedTime, totalTime);
        }

        public override void Draw(AESpriteBatch spriteBatch, TimeSpan elapsedTime, TimeSpan totalTime)
        {
            base.Draw(spriteBatch, elapsedTime, totalTime);
        }

        protected override void OnActivated(object sender, EventArgs e)
        {
            // Reset so the grunt restarts 1.5 s after the screen becomes active again.
            IsPlayMusic = false;
            DelayPlayMusic = 0;

            base.OnActivated(sender, e);
        }
        #endregion
    }
}
