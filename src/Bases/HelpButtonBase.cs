/*
 * A settings-screen button that pops up a help screen over the settings screen. Its textures come
 * from the settings screen's texture dictionary, so that screen must already hold "btn_help" and
 * "btn_help_press" when the button is built.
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
    public class HelpButtonBase:MyButtonBase
    {
        SettingScreen SettingScreen;
        public HelpButtonBase(SettingScreen settingScreen)
        {
            SettingScreen=settingScreen;
            Background=SettingScreen.settingTexture["btn_help"];
            BackgroundOn=SettingScreen.settingTexture["btn_help_press"];

            Released+=HelpButtonBase_Released;
        }

        void HelpButtonBase_Released (object sender, AEMobile.Android.GameFramework.TouchEventArgs e)
        {
            // The help screen starts at opacity 0 and is passed a half-second fade effect, so it
            // fades in rather than appearing at once.
            SettingScreen.Popup(new HelpScreen(false,0)
                {
                    Opacity = 0
                }, new AEFadeEffect(TimeSpan.FromSeconds(0.5), 1));
        }
    }
}
