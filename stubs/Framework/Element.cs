// Stands in for the maker's game framework (AEMobile.Android.GameFramework): the base of every
// drawn thing (Element), touch event data, the shared Random, the background loader's state, and
// the game-wide asset store that screens and sprites share by group and key.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using AEMobile.Android.GameFramework.UI;
using AEMobile.Android.GameFramework.XNA.Graphics;

namespace AEMobile.Android.GameFramework
{
    /// <summary>
    /// Something drawn on a screen: a control, a sprite or a layer. Position, Origin, Scale and
    /// Rotation are in its parent layer's space; its drawn opacity is its own times its layers'
    /// times its screen's.
    /// </summary>
    public class Element
    {
        internal Layer Parent;
        internal GameScreen OwnerScreen;
        bool isLoaded;

        public Vector2 Position { get; set; }
        public Vector2 Origin { get; set; }
        public float Scale { get; set; } = 1f;
        public float Rotation { get; set; }
        public float Opacity { get; set; } = 1f;
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public int ZIndex { get; set; }
        public string Name { get; set; }

        public event EventHandler<TouchEventArgs> Pressed;
        public event EventHandler<TouchEventArgs> Released;

        /// <summary>
        /// The parent layer, or null when the element sits on a screen's root or nowhere.
        /// </summary>
        public Layer Layer
        {
            get { return Parent != null && Parent.OwnerScreen == null ? Parent : null; }
        }

        public GameScreen Screen
        {
            get
            {
                Element e = this;
                while (e.Parent != null)
                {
                    e = e.Parent;
                }
                return e.OwnerScreen;
            }
        }

        public Game Context
        {
            get { return AEGame.Current; }
        }

        public T Get<T>(string group, string key)
        {
            return AssetStore.Get<T>(group, key);
        }

        public void UnLoad(string group)
        {
            AssetStore.UnLoad(group);
        }

        protected virtual void LoadContent()
        {
        }

        public virtual void UnloadContent()
        {
        }

        public virtual void Update(TimeSpan elapsedTime, TimeSpan totalTime)
        {
        }

        public virtual void Draw(AESpriteBatch spriteBatch, TimeSpan elapsedTime, TimeSpan totalTime)
        {
        }

        internal void EnsureLoaded()
        {
            if (!isLoaded)
            {
                isLoaded = true;
                LoadContent();
            }
        }

        internal virtual bool IsTouchTarget
        {
            get { return Pressed != null || Released != null; }
        }

        internal virtual void RaisePressed(TouchEventArgs e)
        {
            Pressed?.Invoke(this, e);
        }

        internal virtual void RaiseReleased(TouchEventArgs e)
        {
            Released?.Invoke(this, e);
        }

        /// <summary>
        /// Unscaled size of what the element draws, used for its hit box and collision box.
        /// </summary>
        internal virtual Vector2 LocalSize()
        {
            return Vector2.Zero;
        }

        /// <summary>
        /// The drawn box in the parent's space: Position minus Origin x Scale, size x Scale.
        /// </summary>
        internal virtual RectangleF LocalBounds()
        {
            Vector2 size = LocalSize() * Scale;
            Vector2 topLeft = Position - Origin * Scale;
            return new RectangleF(topLeft.X, topLeft.Y, size.X, size.Y);
        }

        internal bool Contains(Vector2 screenPoint)
        {
            Vector2 local = ParentTransform().Invert(screenPoint);
            return LocalBounds().Contains(local);
        }

        internal Xform ParentTransform()
        {
            return Parent == null ? Xform.Identity : Parent.ChildTransform();
        }

        internal float ParentOpacity()
        {
            return Parent == null ? 1f : Parent.ChildOpacity();
        }

        internal float DrawOpacity
        {
            get { return Opacity * ParentOpacity(); }
        }

        /// <summary>
        /// Draws a texture (or a cell of it) the way this element is placed on screen.
        /// </summary>
        internal void DrawTexture(AESpriteBatch spriteBatch, Texture2D texture, Vector2 position, Rectangle? source, Color color, SpriteEffects effects)
        {
            Xform x = ParentTransform();
            spriteBatch.Draw(texture, x.Apply(position), source, color * DrawOpacity, x.Rotation + Rotation, Origin, x.Scale * Scale, effects, 0f);
        }
    }

    public class TouchEventArgs : EventArgs
    {
        public TouchEventArgs(Vector2 position)
        {
            Position = position;
        }

        public Vector2 Position { get; private set; }

        /// <summary>
        /// Set by a handler to keep the touch from going further (to the screen's own handler).
        /// </summary>
        public bool Cancel { get; set; }
    }

    public static class RandomManager
    {
        public static Random Current { get; } = new Random();
    }

    /// <summary>
    /// State of the deferred loader. Loads are synchronous here, so nothing is ever still loading:
    /// IsLoaded is true and Progress is 1.
    /// </summary>
    public class BackgroundContentManager
    {
        public bool IsLoaded
        {
            get { return true; }
        }

        public float Progress
        {
            get { return 1f; }
        }
    }

    /// <summary>
    /// The game-wide asset store: group -> key -> asset, one ContentManager per group.
    /// </summary>
    internal static class AssetStore
    {
        class Group
        {
            public ContentManager Content;
            public Dictionary<string, object> Assets = new Dictionary<string, object>();
        }

        static readonly Dictionary<string, Group> groups = new Dictionary<string, Group>();

        public static void Load<T>(string group, string key, string assetName)
        {
            Group g;
            if (!groups.TryGetValue(group, out g))
            {
                g = new Group { Content = new ContentManager(AEGame.Current.Services, "Content") };
                groups[group] = g;
            }
            if (!g.Assets.ContainsKey(key))
            {
                g.Assets[key] = g.Content.Load<T>(assetName);
            }
        }

        public static T Get<T>(string group, string key)
        {
            Group g;
            object asset;
            if (groups.TryGetValue(group, out g) && g.Assets.TryGetValue(key, out asset) && asset is T)
            {
                return (T)asset;
            }
            return default(T);
        }

        /// <summary>
        /// A new game starts with an empty store: the assets of an earlier one went with its device.
        /// </summary>
        public static void Clear()
        {
            groups.Clear();
        }

        public static void UnLoad(string group)
        {
            Group g;
            if (groups.TryGetValue(group, out g))
            {
                groups.Remove(group);
                g.Content.Unload();
            }
        }
    }

    /// <summary>
    /// Where a layer puts its children: p -> Offset + rotate(p x Scale, Rotation).
    /// </summary>
    internal struct Xform
    {
        public Vector2 Offset;
        public float Scale;
        public float Rotation;

        public static readonly Xform Identity = new Xform { Scale = 1f };

        public Vector2 Apply(Vector2 p)
        {
            return Offset + Rotate(p * Scale, Rotation);
        }

        public Vector2 Invert(Vector2 p)
        {
            if (Scale == 0f)
            {
                return new Vector2(float.NaN, float.NaN);
            }
            return Rotate(p - Offset, -Rotation) / Scale;
        }

        public static Vector2 Rotate(Vector2 v, float radians)
        {
            if (radians == 0f)
            {
                return v;
            }
            float c = MathF.Cos(radians);
            float s = MathF.Sin(radians);
            return new Vector2(v.X * c - v.Y * s, v.X * s + v.Y * c);
        }
    }

    internal struct RectangleF
    {
        public float X, Y, Width, Height;

        public RectangleF(float x, float y, float width, float height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public bool Contains(Vector2 p)
        {
            return p.X >= X && p.X < X + Width && p.Y >= Y && p.Y < Y + Height;
        }

        public bool Intersects(RectangleF o)
        {
            return Width > 0 && Height > 0 && o.Width > 0 && o.Height > 0
                && X < o.X + o.Width && o.X < X + Width && Y < o.Y + o.Height && o.Y < Y + Height;
        }
    }
}
