/*
 * Toggles Settings.IsVibrateOpen with a two-texture button. The constructor shows the on or off
 * texture that matches the current setting. Each release flips the setting, switches the
 * background to match and saves the settings.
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

namespace AngryChef.Bases
{
    public class VibrateButtonBase : MyButtonBase
    {
        /// <summary>
        /// Both textures are kept so the release handler can switch between them.
        /// </summary>
        Texture2D btn_on_texture;
        Texture2D btn_off_texture;
        public VibrateButtonBase(Texture2D _btn_on_texture, Texture2D _btn_off_texture)
        {
            this.btn_on_texture = _btn_on_texture;
            this.btn_off_texture = _btn_off_texture;
            if (AngryChefGame.Settings.IsVibrateOpen)
            {
                this.Background = btn_on_texture;
            }
            else
            {
                this.Background = btn_off_texture;
            }
            this.Released += new EventHandler<TouchEventArgs>(VibrateButtonBase_Released);
        }

        /// <summary>
        /// For example, with vibration off, a release sets IsVibrateOpen to true and shows
        /// btn_on_texture before saving.
        /// </summary>
        void VibrateButtonBase_Released(object sender, TouchEventArgs e)
        {
            if (AngryChefGame.Settings.IsVibrateOpen)
            {
                AngryChefGame.Settings.IsVibrateOpen = false;
                this.Background = btn_off_texture;
            }
            else
            {
                AngryChefGame.Settings.IsVibrateOpen = true;
                this.Background = btn_on_texture;
            }
            Helpers.StateHelper.SetSetting();
        }
    }
}
