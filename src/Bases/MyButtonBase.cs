/*
 * Base for the game's buttons: every press sets Cancel on the touch arguments and plays the click
 * sound. Subclasses attach their own Released handlers.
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
using AEMobile.Android.GameFramework.UI.Control;

namespace AngryChef.Bases
{
    public class MyButtonBase : Button
    {
        public MyButtonBase()
        {
            Pressed += new EventHandler<TouchEventArgs>(MyButtonBase_Pressed);
        }

        void MyButtonBase_Pressed(object sender, TouchEventArgs e)
        {
            e.Cancel = true;
            Helpers.AudioHelper.PlayBtnClickSound();
        }
    }
}
