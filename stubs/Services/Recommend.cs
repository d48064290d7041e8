// Stands in for the framework's cross-promotion service. No service is reached, so no
// recommendation ever arrives: Recommend stays null and Refreshed is never raised.
using System;
using Microsoft.Xna.Framework.Graphics;

namespace AEMobile.Android.GameFramework
{
    public class RecommendApp
    {
        public Texture2D IconTexture { get; set; }
        public Texture2D Icon346x200Texture { get; set; }

        public void AppDownload(object sender, EventArgs e)
        {
            Console.WriteLine("[Recommend] AppDownload (no recommendation service here)");
        }
    }

    public class RecommendGameManager
    {
        public static RecommendGameManager Current { get; } = new RecommendGameManager();

        public Action<RecommendApp> Refreshed;

        public RecommendApp Recommend { get; private set; }

        public static void Initialize(GraphicsDevice graphicsDevice, int appId, object arg, bool flag)
        {
            Console.WriteLine("[Recommend] Initialize " + appId + " (no recommendation service here)");
        }

        public void NextRecommend()
        {
            Console.WriteLine("[Recommend] NextRecommend: nothing arrives (no recommendation service here)");
        }
    }
}
