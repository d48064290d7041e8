// Stands in for the maker's game framework (AEMobile.Android.GameFramework.Sprite): sprites with
// collision boxes, sprite sheets that animate and move, and a sprite drawn at many positions.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using AEMobile.Android.GameFramework.XNA.Graphics;

namespace AEMobile.Android.GameFramework.Sprite
{
    /// <summary>
    /// A sprite with a collision box: its drawn box inset by the four offsets.
    /// </summary>
    public class Sprite : Element
    {
        public int CollisionOffsetTop { get; set; }
        public int CollisionOffsetRight { get; set; }
        public int CollisionOffsetBottom { get; set; }
        public int CollisionOffsetLeft { get; set; }

        /// <summary>
        /// Sets the same inset on all four sides.
        /// </summary>
        public int CollisionOffset
        {
            get { return CollisionOffsetTop; }
            set
            {
                CollisionOffsetTop = value;
                CollisionOffsetRight = value;
                CollisionOffsetBottom = value;
                CollisionOffsetLeft = value;
            }
        }

        public bool DetectCollision(Sprite target)
        {
            return CollisionBox().Intersects(target.CollisionBox());
        }

        /// <summary>
        /// The same box test; the flag changes nothing here.
        /// </summary>
        public bool DetectCollision(Sprite target, bool precise)
        {
            return DetectCollision(target);
        }

        /// <summary>
        /// The drawn box on screen (Position minus Origin x Scale, size x Scale), inset.
        /// </summary>
        internal RectangleF CollisionBox()
        {
            Xform x = ParentTransform();
            float scale = x.Scale * Scale;
            Vector2 topLeft = x.Apply(Position) - Origin * scale;
            Vector2 size = LocalSize() * scale;
            return new RectangleF(
                topLeft.X + CollisionOffsetLeft,
                topLeft.Y + CollisionOffsetTop,
                size.X - CollisionOffsetLeft - CollisionOffsetRight,
                size.Y - CollisionOffsetTop - CollisionOffsetBottom);
        }
    }

    /// <summary>
    /// A sprite sheet: SheetSize cells of FrameSize pixels. Update moves it by Speed x Direction
    /// per second and steps CurrentFrame every TimeSpanPerFrame, along the row, then down the
    /// rows (or through Indexer when set); with IsFrameLoop it wraps, otherwise it stops on the
    /// last frame.
    /// </summary>
    public class UserSprite : Sprite
    {
        TimeSpan sinceLastFrame;

        public Texture2D Texture { get; set; }
        public Point SheetSize { get; set; } = new Point(1, 1);
        public Point FrameSize { get; set; }
        public Point CurrentFrame { get; set; }
        public TimeSpan TimeSpanPerFrame { get; set; }
        public bool IsFrameLoop { get; set; }
        public SpriteEffects MirrorEffect { get; set; }
        public Color TintColor { get; set; } = Color.White;
        public Point[] Indexer { get; set; }
        public Vector2 Direction { get; set; }
        public float Speed { get; set; }

        public override void Update(TimeSpan elapsedTime, TimeSpan totalTime)
        {
            Position += Direction * Speed * (float)elapsedTime.TotalSeconds;
            AdvanceFrame(elapsedTime);
        }

        public override void Draw(AESpriteBatch spriteBatch, TimeSpan elapsedTime, TimeSpan totalTime)
        {
            if (Texture != null)
            {
                DrawTexture(spriteBatch, Texture, Position, FrameRectangle(), TintColor, MirrorEffect);
            }
        }

        internal override Vector2 LocalSize()
        {
            if (FrameSize != Point.Zero)
            {
                return new Vector2(FrameSize.X, FrameSize.Y);
            }
            return Texture != null ? new Vector2(Texture.Width, Texture.Height) : Vector2.Zero;
        }

        internal Rectangle? FrameRectangle()
        {
            if (FrameSize == Point.Zero)
            {
                return null;
            }
            return new Rectangle(CurrentFrame.X * FrameSize.X, CurrentFrame.Y * FrameSize.Y, FrameSize.X, FrameSize.Y);
        }

        /// <summary>
        /// At most one step per update, so the game sees every frame it waits for.
        /// </summary>
        internal void AdvanceFrame(TimeSpan elapsedTime)
        {
            if (TimeSpanPerFrame > TimeSpan.Zero)
            {
                sinceLastFrame += elapsedTime;
                if (sinceLastFrame < TimeSpanPerFrame)
                {
                    return;
                }
                sinceLastFrame -= TimeSpanPerFrame;
                if (sinceLastFrame >= TimeSpanPerFrame)
                {
                    sinceLastFrame = TimeSpan.Zero;
                }
            }
            if (Indexer != null && Indexer.Length > 0)
            {
                int i = Array.IndexOf(Indexer, CurrentFrame);
                if (i < 0)
                {
                    CurrentFrame = Indexer[0];
                }
                else if (i + 1 < Indexer.Length)
                {
                    CurrentFrame = Indexer[i + 1];
                }
                else if (IsFrameLoop)
                {
                    CurrentFrame = Indexer[0];
                }
                return;
            }
            int x = CurrentFrame.X + 1;
            int y = CurrentFrame.Y;
            if (x >= Math.Max(1, SheetSize.X))
            {
                x = 0;
                y++;
            }
            if (y >= Math.Max(1, SheetSize.Y))
            {
                if (!IsFrameLoop)
                {
                    return;
                }
                y = 0;
            }
            CurrentFrame = new Point(x, y);
        }
    }

    /// <summary>
    /// A sprite sheet that plays by itself; with IsFrameLoop false it plays once and stops.
    /// </summary>
    public class SingleAutomaticSprite : UserSprite
    {
    }

    /// <summary>
    /// One sheet drawn once at each of Positions, all moved by Update. With
    /// AutomaticallyRemoveInvisiblePosition (the default), a copy that is off the 480x800 screen
    /// on the side it is moving towards is dropped.
    /// </summary>
    public class MultipleAutomaticSprite : UserSprite
    {
        public List<Vector2> Positions { get; set; } = new List<Vector2>();
        public bool AutomaticallyRemoveInvisiblePosition { get; set; } = true;

        public override void Update(TimeSpan elapsedTime, TimeSpan totalTime)
        {
            Vector2 velocity = Direction * Speed;
            Vector2 move = velocity * (float)elapsedTime.TotalSeconds;
            for (int i = 0; i < Positions.Count; i++)
            {
                Positions[i] += move;
            }
            base.Update(elapsedTime, totalTime);
            if (AutomaticallyRemoveInvisiblePosition)
            {
                Positions.RemoveAll(p => IsPast(p, velocity));
            }
        }

        public override void Draw(AESpriteBatch spriteBatch, TimeSpan elapsedTime, TimeSpan totalTime)
        {
            if (Texture == null)
            {
                return;
            }
            foreach (Vector2 p in Positions)
            {
                DrawTexture(spriteBatch, Texture, p, FrameRectangle(), TintColor, MirrorEffect);
            }
        }

        bool IsPast(Vector2 p, Vector2 velocity)
        {
            Vector2 size = LocalSize() * Scale;
            Vector2 topLeft = p - Origin * Scale;
            return (velocity.Y > 0 && topLeft.Y >= 800)
                || (velocity.Y < 0 && topLeft.Y + size.Y <= 0)
                || (velocity.X > 0 && topLeft.X >= 480)
                || (velocity.X < 0 && topLeft.X + size.X <= 0);
        }
    }
}
