// Stands in for the maker's game framework (AEMobile.Android.GameFramework.UI.Control): the
// controls a screen is built from (Button, Label, Background, InputBox), drawn with MonoGame.
using System;
using System.Text.RegularExpressions;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using AEMobile.Android.GameFramework.XNA.Graphics;

namespace AEMobile.Android.GameFramework.UI.Control
{
    public enum AlignmentType
    {
        Left,
        Center,
        MiddleCenter,
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(string currentText)
        {
            CurrentText = currentText;
        }

        public string CurrentText { get; private set; }
    }

    /// <summary>
    /// A control with a box size (0 until set) and a colour (white by default).
    /// </summary>
    public class Control : Element
    {
        int width, height;
        internal bool HasWidth, HasHeight;

        public int Width
        {
            get { return width; }
            set { width = value; HasWidth = true; }
        }

        public int Height
        {
            get { return height; }
            set { height = value; HasHeight = true; }
        }

        public Color Color { get; set; } = Color.White;

        /// <summary>
        /// The box: Width x Height where set, otherwise the size of the given texture.
        /// </summary>
        internal Vector2 BoxSize(Texture2D texture)
        {
            return new Vector2(
                HasWidth ? width : (texture != null ? texture.Width : 0),
                HasHeight ? height : (texture != null ? texture.Height : 0));
        }

        /// <summary>
        /// Draws text aligned in the box: Left at its left edge, Center and MiddleCenter centred;
        /// centred vertically when the box has a height.
        /// </summary>
        internal void DrawText(AESpriteBatch spriteBatch, SpriteFont font, string text, AlignmentType alignment, Vector2 box, Color color, Color strokeColor, float strokeWidth)
        {
            if (font == null || string.IsNullOrEmpty(text))
            {
                return;
            }
            Vector2 size = font.MeasureString(text);
            var offset = new Vector2(
                alignment == AlignmentType.Left ? 0f : (box.X - size.X) / 2f,
                box.Y > 0 ? (box.Y - size.Y) / 2f : 0f);
            Xform x = ParentTransform();
            Vector2 at = x.Apply(Position);
            float rotation = x.Rotation + Rotation;
            float scale = x.Scale * Scale;
            float opacity = DrawOpacity;
            if (strokeWidth > 0f)
            {
                for (int dx = -1; dx <= 1; dx++)
                {
                    for (int dy = -1; dy <= 1; dy++)
                    {
                        if (dx != 0 || dy != 0)
                        {
                            spriteBatch.DrawString(font, text, at + new Vector2(dx, dy) * strokeWidth, strokeColor * opacity, rotation, Origin - offset, scale, SpriteEffects.None, 0f);
                        }
                    }
                }
            }
            spriteBatch.DrawString(font, text, at, color * opacity, rotation, Origin - offset, scale, SpriteEffects.None, 0f);
        }
    }

    public class Button : Control
    {
        internal bool IsDown;

        public Texture2D Background { get; set; }
        public Texture2D BackgroundOn { get; set; }

        /// <summary>
        /// The hit rectangle in the parent's space, replacing the drawn bounds when set.
        /// </summary>
        public Rectangle ClickBounds { get; set; }

        public override void Draw(AESpriteBatch spriteBatch, TimeSpan elapsedTime, TimeSpan totalTime)
        {
            Texture2D texture = IsDown && BackgroundOn != null ? BackgroundOn : Background;
            if (texture != null)
            {
                DrawTexture(spriteBatch, texture, Position, null, Color, SpriteEffects.None);
            }
        }

        internal override Vector2 LocalSize()
        {
            return BoxSize(Background);
        }

        internal override RectangleF LocalBounds()
        {
            if (ClickBounds != Rectangle.Empty)
            {
                return new RectangleF(ClickBounds.X, ClickBounds.Y, ClickBounds.Width, ClickBounds.Height);
            }
            return base.LocalBounds();
        }

        internal override void RaisePressed(TouchEventArgs e)
        {
            IsDown = true;
            base.RaisePressed(e);
        }

        internal override void RaiseReleased(TouchEventArgs e)
        {
            IsDown = false;
            base.RaiseReleased(e);
        }
    }

    /// <summary>
    /// An image and/or a text. A set Width or Height crops the image (a shrinking progress bar).
    /// </summary>
    public class Label : Control
    {
        public Texture2D Background { get; set; }
        public string Text { get; set; }
        public SpriteFont Font { get; set; }
        public AlignmentType Alignment { get; set; }
        public Color TextStrokeColor { get; set; }
        public float TextStrokeWidth { get; set; }

        public override void Draw(AESpriteBatch spriteBatch, TimeSpan elapsedTime, TimeSpan totalTime)
        {
            if (Background != null)
            {
                int w = HasWidth ? Math.Min(Width, Background.Width) : Background.Width;
                int h = HasHeight ? Math.Min(Height, Background.Height) : Background.Height;
                if (w > 0 && h > 0)
                {
                    DrawTexture(spriteBatch, Background, Position, new Rectangle(0, 0, w, h), Color.White, SpriteEffects.None);
                }
            }
            DrawText(spriteBatch, Font, Text, Alignment, BoxSize(Background), Color, TextStrokeColor, TextStrokeWidth);
        }

        internal override Vector2 LocalSize()
        {
            return BoxSize(Background);
        }
    }

    /// <summary>
    /// A full image, or with no image a plain rectangle of Color and Width x Height.
    /// </summary>
    public class Background : Control
    {
        public Texture2D Image { get; set; }

        public override void Draw(AESpriteBatch spriteBatch, TimeSpan elapsedTime, TimeSpan totalTime)
        {
            if (Image != null)
            {
                DrawTexture(spriteBatch, Image, Position, null, Color, SpriteEffects.None);
            }
            else if (Width > 0 && Height > 0)
            {
                Xform x = ParentTransform();
                var size = new Vector2(Width, Height);
                spriteBatch.Draw(spriteBatch.WhitePixel, x.Apply(Position), null, Color * DrawOpacity, x.Rotation + Rotation, Origin / size, size * (x.Scale * Scale), SpriteEffects.None, 0f);
            }
        }

        internal override Vector2 LocalSize()
        {
            return BoxSize(Image);
        }
    }

    /// <summary>
    /// A text box. Tapping it gives it the keyboard (the window's text input); Type takes text
    /// as typed, a character at a time, keeping only what MaxLength and TextFilter allow.
    /// </summary>
    public class InputBox : Control
    {
        public Texture2D Background { get; set; }
        public SpriteFont Font { get; set; }
        public AlignmentType Alignment { get; set; }
        public string Text { get; set; }

        /// <summary>
        /// Most characters the text may have; 0 for no limit.
        /// </summary>
        public int MaxLength { get; set; }

        /// <summary>
        /// A regular expression the whole text must match.
        /// </summary>
        public string TextFilter { get; set; }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        /// <summary>
        /// Types the characters in order; '\b' deletes the last one. Each accepted change raises
        /// TextChanged.
        /// </summary>
        public void Type(string text)
        {
            foreach (char c in text)
            {
                string current = Text ?? "";
                string candidate;
                if (c == '\b')
                {
                    if (current.Length == 0)
                    {
                        continue;
                    }
                    candidate = current.Substring(0, current.Length - 1);
                }
                else if (char.IsControl(c))
                {
                    continue;
                }
                else
                {
                    candidate = current + c;
                }
                if (MaxLength > 0 && candidate.Length > MaxLength)
                {
                    continue;
                }
                if (!string.IsNullOrEmpty(TextFilter) && !Regex.IsMatch(candidate, TextFilter))
                {
                    continue;
                }
                Text = candidate;
                TextChanged?.Invoke(this, new TextChangedEventArgs(candidate));
            }
        }

        public override void Draw(AESpriteBatch spriteBatch, TimeSpan elapsedTime, TimeSpan totalTime)
        {
            if (Background != null)
            {
                DrawTexture(spriteBatch, Background, Position, null, Color.White, SpriteEffects.None);
            }
            DrawText(spriteBatch, Font, Text, Alignment, BoxSize(Background), Color, Color.Transparent, 0f);
        }

        internal override bool IsTouchTarget
        {
            get { return true; }
        }

        internal override Vector2 LocalSize()
        {
            return BoxSize(Background);
        }
    }
}
