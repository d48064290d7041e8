/*
 * Toggles background music from the settings screen. The constructor picks the on textures or the
 * off texture from the screen's settingTexture dictionary according to Settings.IsMusicOpen. Each
 * release flips that setting, updates AudioManager and the textures, and saves the settings.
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
using AngryChef.Helpers;
using AngryChef.Screens;

namespace AngryChef.Bases
{
    public class MusicButtonBase : MyButtonBase
    {
        SettingScreen SettingScreen;
        public MusicButtonBase(SettingScreen settingScreen)
        {
            this.SettingScreen = settingScreen;
            if (AngryChefGame.Settings.IsMusicOpen)
            {
                this.Background = this.SettingScreen.settingTexture["btn_music"];
                this.BackgroundOn = this.SettingScreen.settingTexture["btn_music_press"];
            }
            else
            {
                // In the off state no pressed texture is assigned.
                this.Background = this.SettingScreen.settingTexture["btn_music_off"];
            }
            this.Released += new EventHandler<TouchEventArgs>(MusicButtonBase_Released);
        }

        void MusicButtonBase_Released(object sender, TouchEventArgs e)
        {
            if (AngryChefGame.Settings.IsMusicOpen)
            {
                // Turning music off stops the music helper's playback and clears BackgroundOn, so
                // the off button has no pressed texture.
                AngryChefGame.MusicHelper.StopMusic(true);
                AngryChefGame.Settings.IsMusicOpen = false;
                AudioManager.Current.IsPlayMusic = false;
                this.Background = this.SettingScreen.settingTexture["btn_music_off"];
                this.BackgroundOn = null;
            }
            else
            {
                AngryChefGame.Settings.IsMusicOpen = true;
                AudioManager.Current.IsPlayMusic = true;
                // Outside the menu, turning music back on clears IsPlayBossMusic during a boss
                // attack and IsPlayObstacleMusic otherwise; on the menu neither flag changes.
                if (!(SettingScreen.GameScreen is MenuScreen))
                {
                    if (AngryChefGame.PlayerVariable.IsBossAttack)
                    {
                        AngryChefGame.PlayerVariable.IsPlayBossMusic = false;
                    }
                    else
                    {
                        AngryChefGame.PlayerVariable.IsPlayObstacleMusic = false;
                    }
                }
                this.Background = this.SettingScreen.settingTexture["btn_music"];
                this.BackgroundOn = this.SettingScreen.settingTexture["btn_music_press"];
            }
            Helpers.StateHelper.SetSetting();
        }
    }
}
