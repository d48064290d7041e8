/*
 * Toggles Settings.IsParticleOpen with a two-texture button. The constructor shows whichever
 * texture matches the current setting. Each release flips the setting, swaps the background to
 * match and saves the settings.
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
    public class ParticleButtonBase : MyButtonBase
    {
        /// <summary>
        /// Both textures are kept so the release handler can switch between them without reloading.
        /// </summary>
        Texture2D btn_on_texture;
        Texture2D btn_off_texture;
        public ParticleButtonBase(Texture2D _btn_on_texture, Texture2D _btn_off_texture)
        {
            this.btn_on_texture = _btn_on_texture;
            this.btn_off_texture = _btn_off_texture;
            if (AngryChefGame.Settings.IsParticleOpen)
            {
                this.Background = btn_on_texture;
            }
            else
            {
                this.Background = btn_off_texture;
            }
            this.Released += new EventHandler<TouchEventArgs>(ParticleButtonBase_Released);
        }

        /// <summary>
        /// For example, with particles on, a release sets IsParticleOpen to false and shows
        /// btn_off_texture; the next release reverses both.
        /// </summary>
        void ParticleButtonBase_Released(object sender, TouchEventArgs e)
        {
            if (AngryChefGame.Settings.IsParticleOpen)
            {
                AngryChefGame.Settings.IsParticleOpen = false;
                this.Background = btn_off_texture;
            }
            else
            {
                AngryChefGame.Settings.IsParticleOpen = true;
                this.Background = btn_on_texture;
            }
            Helpers.StateHelper.SetSetting();
        }
    }
}
