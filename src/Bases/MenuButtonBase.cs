/*
 * Builds a button that, on release, has its owning screen navigate to a new MenuScreen created
 * with true. Pressing it plays the click sound through the base class.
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
    public class MenuButtonBase : MyButtonBase
    {
        /// <summary>
        /// Screen that performs the navigation when the button is released.
        /// </summary>
        GameScreen GameScreen;

        public MenuButtonBase(GameScreen gameScreen, Texture2D texture, Texture2D texture_press)
        {
            GameScreen = gameScreen;
            this.Background = texture;
            this.BackgroundOn = texture_press;
            this.Released += new EventHandler<TouchEventArgs>(MenuButtonBase_Released);
        }

        void MenuButtonBase_Released(object sender, TouchEventArgs e)
        {
            GameScreen.Navigate(new MenuScreen(true));
        }
    }
}
