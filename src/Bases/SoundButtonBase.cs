/*
 * Toggles sound effects from the settings screen. The constructor chooses textures from
 * settingTexture according to Settings.IsSoundEffectOpen, and each release flips the setting,
 * AudioManager.IsPlaySounds and the textures before saving the settings.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using AEMobile.Android.GameFramework;
using AEMobile.Android.GameFramework.XNA.ScreenTransitions;
using AEMobile.Android.GameFramework.UI;
using AngryChef.Screens;

namespace AngryChef.Bases
{
    public class SoundButtonBase : MyButtonBase
    {
        SettingScreen SettingScreen;

        public SoundButtonBase(SettingScreen settingScreen)
        {
            this.SettingScreen = settingScreen;
            if (AngryChefGame.Settings.IsSoundEffectOpen)
            {
                this.Background = this.SettingScreen.settingTexture["btn_sound"];
                this.BackgroundOn = this.SettingScreen.settingTexture["btn_sound_press"];
            }
            else
            {
                this.Background = this.SettingScreen.settingTexture["btn_sound_off"];
            }
            this.Released += new EventHandler<TouchEventArgs>(SoundButtonBase_Released);
        }

        void SoundButtonBase_Released(object sender, TouchEventArgs e)
        {
            if (AngryChefGame.Settings.IsSoundEffectOpen)
            {
                AngryChefGame.Settings.IsSoundEffectOpen = false;
                AudioManager.Current.IsPlaySounds = false;
                this.Background = this.SettingScreen.settingTexture["btn_sound_off"];
                // Clearing BackgroundOn leaves the off button with no pressed texture.
                this.BackgroundOn = null;
            }
            else
            {
                // When sounds are turned back on, the flag that is reset depends on where the
                // settings screen came from. If NavigateScreenName is "MenuScreen", the owning
                // screen must be a MenuScreen, and its IsPlayMusic is cleared; otherwise
                // PlayerVariable.IsPlayRunningSound is cleared.
                if (SettingScreen.NavigateScreenName == "MenuScreen")
                {
                    (SettingScreen.GameScreen as MenuScreen).IsPlayMusic = false;
                }
                else
                {
                    AngryChefGame.PlayerVariable.IsPlayRunningSound = false;
                }
                AngryChefGame.Settings.IsSoundEffectOpen = true;
                AudioManager.Current.IsPlaySounds = true;
                this.Background = this.SettingScreen.settingTexture["btn_sound"];
                this.BackgroundOn = this.SettingScreen.settingTexture["btn_sound_press"];
            }
            Helpers.StateHelper.SetSetting();
        }
    }
}
