// Stands in for the maker's game framework (AEMobile.Android.GameFramework.UI.GameScreen): a
// screen on the ScreenManager's stack, with its elements, its touch and back-key events, its fade
// transition, and access to the game-wide asset store.
using System;
using System.ComponentModel;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using AEMobile.Android.GameFramework.Input;
using AEMobile.Android.GameFramework.XNA;
using AEMobile.Android.GameFramework.XNA.Effects;
using AEMobile.Android.GameFramework.XNA.Graphics;

namespace AEMobile.Android.GameFramework.UI
{
    public class GameScreen
    {
        internal readonly Layer Root = new Layer();
        internal ScreenManager Manager;
        internal AEFadeEffect Transition;
        internal bool IsExiting;

        public GameScreen()
        {
            Root.OwnerScreen = this;
            Root.EnsureLoaded();
            Name = GetType().Name;
        }

        public DisplayOrientation Orientation { get; set; }
        public float Opacity { get; set; } = 1f;
        public string Name { get; set; }
        public GestureType EnabledGestures { get; set; }

        /// <summary>
        /// True once a Navigate away from this screen has started.
        /// </summary>
        public bool NavigatingFrom { get; internal set; }

        public Game Context
        {
            get { return AEGame.Current; }
        }

        /// <summary>
        /// True only while this screen is the top of the stack and is not closing.
        /// </summary>
        public bool IsActive
        {
            get { return Manager != null && Manager.FocusScreen == this && !IsExiting; }
        }

        public event EventHandler<CancelEventArgs> BackKeyPressed;
        public event EventHandler<TouchEventArgs> Pressed;
        public event EventHandler<TouchEventArgs> Released;

        ScreenManager Screens
        {
            get { return Manager ?? ScreenManager.Current; }
        }

        public void AddChild(Element child)
        {
            Root.AddChild(child);
        }

        public void RemoveChild(Element child)
        {
            Root.RemoveChild(child);
        }

        public Layer CreateLayer()
        {
            var layer = new Layer();
            AddChild(layer);
            return layer;
        }

        public void AddLayer(Layer layer)
        {
            AddChild(layer);
        }

        /// <summary>
        /// Replaces the whole stack (this screen and any under it) with the given screen.
        /// </summary>
        public void Navigate(GameScreen screen)
        {
            Screens.Navigate(screen, null);
        }

        public void Navigate(GameScreen screen, AEFadeEffect effect)
        {
            Screens.Navigate(screen, effect);
        }

        /// <summary>
        /// Opens an external URI (a store page, a web page): handed to the Android activity.
        /// </summary>
        public void Navigate(string uri)
        {
            ((global::Android.App.Activity)Game.Activity).StartActivity(
                global::Android.Content.Intent.ParseUri(uri, global::Android.Content.IntentUriType.None));
        }

        public void Popup(GameScreen screen)
        {
            Screens.Popup(screen, null);
        }

        public void Popup(GameScreen screen, AEFadeEffect effect)
        {
            Screens.Popup(screen, effect);
        }

        public void ExitScreen()
        {
            Screens.Exit(this, null);
        }

        public void ExitScreen(AEFadeEffect effect)
        {
            Screens.Exit(this, effect);
        }

        public void LoadSync<T>(string group, string key, string assetName)
        {
            AssetStore.Load<T>(group, key, assetName);
        }

        /// <summary>
        /// The deferred load: loads are synchronous here.
        /// </summary>
        public void Load<T>(string group, string key, string assetName)
        {
            AssetStore.Load<T>(group, key, assetName);
        }

        public T Get<T>(string group, string key)
        {
            return AssetStore.Get<T>(group, key);
        }

        public void UnLoad(string group)
        {
            AssetStore.UnLoad(group);
        }

        public virtual void Initialize()
        {
        }

        protected virtual void LoadContent()
        {
        }

        public virtual void UnloadContent()
        {
            Root.UnloadContent();
        }

        public virtual void Update(TimeSpan elapsedTime, TimeSpan totalTime)
        {
            Root.Update(elapsedTime, totalTime);
        }

        /// <summary>
        /// Draws the screen's elements in a batch of its own, ended when this returns.
        /// </summary>
        public virtual void Draw(AESpriteBatch spriteBatch, TimeSpan elapsedTime, TimeSpan totalTime)
        {
            spriteBatch.Begin();
            Root.Draw(spriteBatch, elapsedTime, totalTime);
            spriteBatch.End();
        }

        public virtual bool HandleInput(InputState input)
        {
            return false;
        }

        protected virtual void OnActivated(object sender, EventArgs e)
        {
        }

        protected virtual void OnDeactivated(object sender, EventArgs e)
        {
        }

        internal void Load()
        {
            Initialize();
            LoadContent();
        }

        internal void RaiseActivated(object sender)
        {
            OnActivated(sender, EventArgs.Empty);
        }

        internal void RaiseDeactivated(object sender)
        {
            OnDeactivated(sender, EventArgs.Empty);
        }

        internal void RaiseBackKeyPressed(CancelEventArgs e)
        {
            BackKeyPressed?.Invoke(this, e);
        }

        internal void RaisePressed(TouchEventArgs e)
        {
            Pressed?.Invoke(this, e);
        }

        internal void RaiseReleased(TouchEventArgs e)
        {
            Released?.Invoke(this, e);
        }
    }
}
