/*
 * On release, sets GameVariable.Restart and calls the activity's setAdPosition with 0. The button
 * does not restart anything itself, so other code must read the Restart flag and act on it.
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
    public class ReplayButtonBase : MyButtonBase
    {
        GameScreen GameScreen;

        public ReplayButtonBase(GameScreen gameScreen, Texture2D texture, Texture2D texture_press)
        {
            GameScreen = gameScreen;
            this.Background = texture;
            this.BackgroundOn = texture_press;
            this.Released += new EventHandler<TouchEventArgs>(ReplayButtonBase_Released);
        }

        void ReplayButtonBase_Released(object sender, TouchEventArgs e)
        {
            AngryChefGame.GameVariable.Restart = true;
            AngryChefActivity.setAdPosition(0);
        }
    }
}
