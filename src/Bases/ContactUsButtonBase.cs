/*
 * A button that, when released, opens an Android send intent for a support email. Its two
 * background textures come from the dictionary passed in. The subject line joins the OS version,
 * device id, app version and device name, so each message identifies the device that sent it.
 */
using System.Collections.Generic;


using Android.Content;
using Microsoft.Xna.Framework;
using AEMobile.Android.GameFramework;
using AEMobile.Android.GameFramework.UI;
using AEMobile.Android.GameFramework.XNA;
using AEMobile.Android.GameFramework.Sprite;
using AEMobile.Android.GameFramework.XNA.Effects;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using AEMobile.Android.GameFramework.XNA.Graphics;

namespace AngryChef.Bases
{
    public class ContactUsButtonBase:MyButtonBase
    {
        /// <summary>
        /// The dictionary must contain both "btn_contactus" and "btn_contactus_on", or the indexer
        /// throws KeyNotFoundException while the button is being built.
        /// </summary>
        public ContactUsButtonBase(Dictionary<string, Texture2D> dic)
        {
            Background=dic["btn_contactus"];
            BackgroundOn=dic["btn_contactus_on"];

            Released+=ContactUsButtonBase_Released;
        }

        void ContactUsButtonBase_Released (object sender, AEMobile.Android.GameFramework.TouchEventArgs e)
        {
            e.Cancel=true;
            Intent intent = new Intent(Intent.ActionSend);
            intent.SetType("plain/text"); 
            intent.PutExtra(Intent.ExtraEmail, new string[] { "support@chefstudio.example" }); 
            intent.PutExtra(Intent.ExtraSubject, "Chefstudio AngryChef " + EnvironmentInformation.OSVersion+" support-"+EnvironmentInformation.DeviceId+"-"+EnvironmentInformation.AppVersion+"-"+EnvironmentInformation.DeviceName);
            // The intent is started from the Android activity that hosts the XNA game, which lets
            // the user pick a mail app.
            Microsoft.Xna.Framework.Game.Activity.StartActivity(intent);
    
        }
    }
}
