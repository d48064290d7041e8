// Stands in for the maker's game framework (AEMobile.Android.GameFramework.UI.Layer): a container
// of elements, drawn in ZIndex order and placed by the layer's Position, Origin, Scale and Rotation.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using AEMobile.Android.GameFramework.XNA.Graphics;

namespace AEMobile.Android.GameFramework.UI
{
    public class Layer : Element
    {
        readonly List<Element> children = new List<Element>();

        public int Width { get; set; } = 480;
        public int Height { get; set; } = 800;

        /// <summary>
        /// Kept for the game's calls. Children are placed as by any layer: the layer's Origin
        /// sits at its Position (the game's layers that set this have Position equal to Origin,
        /// or the shield layer, whose children at Y 802 land at 750 with its Origin at Y 52).
        /// </summary>
        public bool isNotHandlePositionForChild { get; set; }

        public void AddChild(Element child)
        {
            if (child.Parent != null)
            {
                child.Parent.children.Remove(child);
            }
            child.Parent = this;
            children.Add(child);
            child.EnsureLoaded();
        }

        public void RemoveChild(Element child)
        {
            if (children.Remove(child))
            {
                child.Parent = null;
                child.UnloadContent();
            }
        }

        public void Clear()
        {
            Element[] removed = children.ToArray();
            children.Clear();
            foreach (Element child in removed)
            {
                child.Parent = null;
                child.UnloadContent();
            }
        }

        public override void UnloadContent()
        {
            foreach (Element child in children.ToArray())
            {
                child.UnloadContent();
            }
        }

        public override void Update(TimeSpan elapsedTime, TimeSpan totalTime)
        {
            foreach (Element child in children.ToArray())
            {
                // A child removed earlier in this pass is not updated any more.
                if (child.Parent == this)
                {
                    child.Update(elapsedTime, totalTime);
                }
            }
        }

        public override void Draw(AESpriteBatch spriteBatch, TimeSpan elapsedTime, TimeSpan totalTime)
        {
            foreach (Element child in DrawOrder())
            {
                if (child.Visible)
                {
                    child.Draw(spriteBatch, elapsedTime, totalTime);
                }
            }
        }

        internal override Vector2 LocalSize()
        {
            return new Vector2(Width, Height);
        }

        /// <summary>
        /// Children by ZIndex, ties in the order they were added (the last one on top).
        /// </summary>
        internal Element[] DrawOrder()
        {
            return children.OrderBy(c => c.ZIndex).ToArray();
        }

        /// <summary>
        /// The topmost visible, enabled element under the point that takes touches.
        /// </summary>
        internal Element FindTouchTarget(Vector2 screenPoint)
        {
            Element[] ordered = DrawOrder();
            for (int i = ordered.Length - 1; i >= 0; i--)
            {
                Element child = ordered[i];
                if (!child.Visible || !child.Enabled)
                {
                    continue;
                }
                Layer layer = child as Layer;
                if (layer != null)
                {
                    if (layer.IsOffScreen())
                    {
                        continue;
                    }
                    Element found = layer.FindTouchTarget(screenPoint);
                    if (found != null)
                    {
                        return found;
                    }
                }
                else if (child.IsTouchTarget && child.Contains(screenPoint))
                {
                    return child;
                }
            }
            return null;
        }

        /// <summary>
        /// True when the layer's box lies wholly outside the 480x800 screen (a help page waiting
        /// beside the one shown): what it holds is not on screen and takes no touches, even where
        /// a child's click bounds reach back onto the screen.
        /// </summary>
        bool IsOffScreen()
        {
            Xform x = ChildTransform();
            Vector2 a = x.Apply(Vector2.Zero), b = x.Apply(new Vector2(Width, Height));
            return Math.Max(a.X, b.X) <= 0 || Math.Min(a.X, b.X) >= 480 || Math.Max(a.Y, b.Y) <= 0 || Math.Min(a.Y, b.Y) >= 800;
        }

        internal Xform ChildTransform()
        {
            Xform parent = ParentTransform();
            Vector2 own = Position - Xform.Rotate(Origin * Scale, Rotation);
            return new Xform
            {
                Offset = parent.Apply(own),
                Scale = parent.Scale * Scale,
                Rotation = parent.Rotation + Rotation,
            };
        }

        internal float ChildOpacity()
        {
            return Opacity * ParentOpacity() * (OwnerScreen != null ? OwnerScreen.Opacity : 1f);
        }
    }
}
