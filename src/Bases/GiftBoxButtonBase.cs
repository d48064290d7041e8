/*
 * Builds a button that uses the given normal and pressed textures only when its owning screen is a
 * MenuScreen; on any other screen no background is set. Pressing it still plays the click sound
 * through the base class, and its release handler does nothing.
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
    public class GiftBoxButtonBase : MyButtonBase
    {
        GameScreen GameScreen;

        public GiftBoxButtonBase(GameScreen gameScreen, Texture2D texture, Texture2D texture_press)
        {
            GameScreen = gameScreen;
            
            if (GameScreen is MenuScreen)
            {
                this.Background = texture;
                this.BackgroundOn = texture_press;
            }
            this.Released += new EventHandler<TouchEventArgs>(GiftBoxButtonBase_Released);
        }

        public void GiftBoxButtonBase_Released(object sender, TouchEventArgs e)
        {
        }
    }
}
