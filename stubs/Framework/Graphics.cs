// Stands in for the maker's game framework (AEMobile.Android.GameFramework.XNA.Graphics and
// .XNA.Effects): the sprite batch every screen draws with, and the fade transition of a screen.
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using AEMobile.Android.GameFramework.UI;

namespace AEMobile.Android.GameFramework.XNA.Graphics
{
    public class AESpriteBatch : SpriteBatch
    {
        public AESpriteBatch(GraphicsDevice graphicsDevice) : base(graphicsDevice)
        {
            WhitePixel = new Texture2D(graphicsDevice, 1, 1);
            WhitePixel.SetData(new[] { Color.White });
        }

        /// <summary>
        /// A 1x1 white texture, for plain rectangles.
        /// </summary>
        internal Texture2D WhitePixel { get; private set; }
    }
}

namespace AEMobile.Android.GameFramework.XNA.Effects
{
    /// <summary>
    /// Takes a screen's Opacity from where it is when the transition starts to targetOpacity,
    /// evenly over the duration.
    /// </summary>
    public class AEFadeEffect
    {
        float startOpacity;
        TimeSpan elapsed;

        public AEFadeEffect(TimeSpan duration, float targetOpacity)
        {
            Duration = duration;
            TargetOpacity = targetOpacity;
        }

        public TimeSpan Duration { get; private set; }
        public float TargetOpacity { get; private set; }

        internal void Start(GameScreen screen)
        {
            startOpacity = screen.Opacity;
            elapsed = TimeSpan.Zero;
        }

        /// <summary>
        /// Moves the fade on; true once the target is reached.
        /// </summary>
        internal bool Step(GameScreen screen, TimeSpan elapsedTime)
        {
            elapsed += elapsedTime;
            if (elapsed >= Duration)
            {
                screen.Opacity = TargetOpacity;
                return true;
            }
            float t = (float)(elapsed.TotalSeconds / Duration.TotalSeconds);
            screen.Opacity = MathHelper.Lerp(startOpacity, TargetOpacity, t);
            return false;
        }
    }
}
