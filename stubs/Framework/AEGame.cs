// Stands in for the maker's game framework (AEMobile.Android.GameFramework.AEGame): the game
// base over MonoGame's Game. It owns the graphics device manager and the screen manager, drives the
// screens from Update and Draw, passes activation to the focused screen, and on exit runs
// OnDeactivated first, as Android pauses an activity before it finishes. The back buffer is
// 480x800 portrait, always in a window on the desktop.
using System;
using System.Reflection;
using Microsoft.Xna.Framework;
using AEMobile.Android.GameFramework.UI;
using AEMobile.Android.GameFramework.XNA;

namespace AEMobile.Android.GameFramework
{
    public class AEGame : Game
    {
        bool isDeactivated;

        public AEGame()
        {
            Current = this;
            AssetStore.Clear();
            // The game starts active, as Android resumes the activity only once the game runs:
            // the platform's own activation while it sets up, before any screen exists, is not
            // passed on.
            var platform = typeof(Game).GetField("Platform", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
            platform.GetType().BaseType.GetField("_isActive", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(platform, true);
            Graphics = new GraphicsDeviceManager(this);
            Screens = new ScreenManager(this);
            BackgroundContent = new BackgroundContentManager();
            IsMouseVisible = true;
            // The game asks for multisampling, which a plain X server (Xvfb) cannot give; the
            // placeholder art does not need it.
            Graphics.PreparingDeviceSettings += (sender, e) => e.GraphicsDeviceInformation.PresentationParameters.MultiSampleCount = 0;
        }

        /// <summary>
        /// The running game (the last one made).
        /// </summary>
        public static AEGame Current { get; private set; }

        public GraphicsDeviceManager Graphics { get; private set; }
        public ScreenManager Screens { get; private set; }
        public BackgroundContentManager BackgroundContent { get; private set; }

        public bool DisplayFPS { get; set; }

        /// <summary>
        /// Kept for the game's sake; the desktop window never goes full screen.
        /// </summary>
        public bool IsFullScreen { get; set; }

        public bool UpdateCheck { get; set; }
        public GameMode[] GameModes { get; set; }
        public GameMode CurrentGameMode { get; set; }

        public void Navigate(GameScreen screen)
        {
            Screens.Navigate(screen, null);
        }

        /// <summary>
        /// Called when a bought item is handed over.
        /// </summary>
        public virtual void OnPropertyUsed(PurchasedProperty property)
        {
        }

        protected void changeGraphicsSize(DisplayOrientation orientation)
        {
            Graphics.SupportedOrientations = orientation;
            Graphics.PreferredBackBufferWidth = 480;
            Graphics.PreferredBackBufferHeight = 800;
            Graphics.IsFullScreen = false;
        }

        protected override void Initialize()
        {
            Window.TextInput += (sender, e) => Screens.OnTextInput(e.Character, e.Key);
            Window.KeyDown += (sender, e) => Screens.OnKey(e.Key, true);
            Window.KeyUp += (sender, e) => Screens.OnKey(e.Key, false);
            base.Initialize();
        }

        /// <summary>
        /// The screens stand still while the game is inactive, as Android stops a paused activity.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            if (IsActive)
            {
                Screens.Update(gameTime);
            }
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            Screens.Draw(gameTime);
            base.Draw(gameTime);
        }

        protected override void OnActivated(object sender, EventArgs args)
        {
            isDeactivated = false;
            base.OnActivated(sender, args);
            Screens.OnGameActivated();
        }

        protected override void OnDeactivated(object sender, EventArgs args)
        {
            isDeactivated = true;
            base.OnDeactivated(sender, args);
            Screens.OnGameDeactivated();
        }

        protected override void OnExiting(object sender, ExitingEventArgs args)
        {
            if (!isDeactivated)
            {
                OnDeactivated(this, EventArgs.Empty);
            }
            base.OnExiting(sender, args);
        }
    }
}
