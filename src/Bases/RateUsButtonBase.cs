/*
 * A settings-screen button that pops up a rating screen over the settings screen. Its textures
 * "btn_rateus" and "btn_rateus_press" come from the settings screen's texture dictionary, so both
 * must be loaded before the button is built.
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
    public class RateUsButtonBase:MyButtonBase
    {
        SettingScreen SettingScreen;
        public RateUsButtonBase (SettingScreen settingScreen)
        {
            SettingScreen=settingScreen;
            Background=SettingScreen.settingTexture["btn_rateus"];
            BackgroundOn=SettingScreen.settingTexture["btn_rateus_press"];
            Released += RateUsButtonBase_Released;
        }

        void RateUsButtonBase_Released (object sender, AEMobile.Android.GameFramework.TouchEventArgs e)
        {
            // The rating screen starts at opacity 0 and is given a half-second fade effect, so it
            // fades in when it appears.
            SettingScreen.Popup(new RatingScreen()
                {
                    Opacity = 0
                }, new AEFadeEffect(TimeSpan.FromSeconds(0.5), 1));
        }
    }
}
