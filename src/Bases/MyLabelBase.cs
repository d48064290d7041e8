/*
 * A framework label with shortcut constructors that set its background, scale, opacity and
 * visibility, and optionally its position and a centered origin. The constructors chain: the
 * parameterless one runs first, then the texture overload, then the one that sets the position.
 */
using Microsoft.Xna.Framework;
using AEMobile.Android.GameFramework;
using AEMobile.Android.GameFramework.UI;
using AEMobile.Android.GameFramework.XNA;
using AEMobile.Android.GameFramework.Sprite;
using AEMobile.Android.GameFramework.XNA.Effects;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using AEMobile.Android.GameFramework.XNA.Graphics;
using AngryChef.Screens;

namespace AngryChef.Bases
{
    public class MyLabelBase:AEMobile.Android.GameFramework.UI.Control.Label
    {
        public MyLabelBase ()
        {
            
        }
        public MyLabelBase(Texture2D _background,float _scale,float _opacity,bool _visible,bool isCenterOrigin = false):this()
        {
            Background = _background;
            Scale = _scale;
            Opacity = _opacity;
            Visible = _visible;
            if (isCenterOrigin) {
                // Integer division centers the origin. For example, a 101×50 texture gives an
                // origin of (50, 25). When isCenterOrigin is true, Background must not be null.
                Origin = new Vector2(Background.Width / 2, Background.Height / 2);
            }
        }
        public MyLabelBase(Texture2D _background,float _scale,float _opacity,Vector2 _position,bool _visible,bool isCenterOrigin):
            this(_background, _scale, _opacity, _visible, isCenterOrigin)
        {
            Position = _position;
        }

    }
}
