/*
 * A button that, when released, sends the user to a more-games web page through a rating screen's
 * Navigate. A random number from RandomManager.Current.Next(10000) is added as a query parameter,
 * so the request URL usually differs on each release.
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
    public class MoregameButtonBase:MyButtonBase
    {
        public MoregameButtonBase(Texture2D texture, Texture2D texture_press)
        {
            Background=texture;
            BackgroundOn=texture_press;

            Released += MoregameButtonBase_Released;
        }

        void MoregameButtonBase_Released (object sender, AEMobile.Android.GameFramework.TouchEventArgs e)
        {
            // The RatingScreen is built here only to call Navigate. It is never popped up on any
            // screen in this handler.
            new RatingScreen ().Navigate("http://www.chefstudio.example/moregames/?b="+RandomManager.Current.Next(10000));
        }
    }
}
