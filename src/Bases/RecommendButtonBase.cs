/*
 * A button that shows the icon of a recommended app. The constructor subscribes to the shared
 * RecommendGameManager's Refreshed event and asks for the next recommendation, and each refresh
 * replaces the background with the new app's icon. Releasing the button starts the current
 * recommendation's download, or opens a fixed store listing through a market: URI when there is no
 * recommendation.
 */
using System;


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
    public class RecommendButtonBase:MyButtonBase
    {
        public RecommendButtonBase (Texture2D texture)
        {
            Background = texture;

            Released += RecommendButtonBase_Released;


            // The button subscribes before calling NextRecommend, so a Refreshed event raised from
            // inside that call still reaches it.
            RecommendGameManager.Current.Refreshed += Recommend_Refreshed;
            RecommendGameManager.Current.NextRecommend();
        }

        void Recommend_Refreshed (RecommendApp recommend)
        {
            this.Background=recommend.IconTexture;
        }

        public override void UnloadContent ()
        {
            // The manager is shared. Without this unsubscribe, it would keep a reference to the
            // unloaded button and keep changing its background.
            RecommendGameManager.Current.Refreshed -= Recommend_Refreshed;
            base.UnloadContent();
        }

        void RecommendButtonBase_Released (object sender, AEMobile.Android.GameFramework.TouchEventArgs e)
        {
            if (RecommendGameManager.Current.Recommend != null)
            {
                RecommendGameManager.Current.Recommend.AppDownload(null, EventArgs.Empty);
            }
            else
            {
                // This fallback is used only when the manager has no current recommendation.
                Intent intent = Intent.ParseUri("market://details?id=com.chefstudio.games.coinmania",IntentUriType.None);
                Microsoft.Xna.Framework.Game.Activity.StartActivity(intent);
            }
        }
    }
}
