/*
 * A button that pops up a settings screen over the given game screen when released. The settings
 * screen starts at opacity 0 and fades in over half a second. Each release builds a new
 * SettingScreen instance, and the game screen is passed to it.
 */
using System;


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
    public class SettingButtonBase:MyButtonBase
    {
        GameScreen GameScreen;
        public SettingButtonBase(GameScreen gameScreen, Texture2D texture, Texture2D texture_press)
        {
            GameScreen = gameScreen;
            Background=texture;
            BackgroundOn=texture_press;

            Released += SettingButtonBase_Released;
        }
        void SettingButtonBase_Released (object sender, AEMobile.Android.GameFramework.TouchEventArgs e)
        {
            GameScreen.Popup(new SettingScreen(GameScreen)
                {
                    Opacity = 0
                }, new AEFadeEffect(TimeSpan.FromSeconds(0.5), 1));
        }
    }
}
