using AEMobile.Android.GameFramework.XNA.Ad.Helpers;
using Microsoft.Xna.Framework;

namespace AngryChef
{
    /// <summary>
    /// The Android activity that hosts the game. It owns the ad banner and interstitial, the
    /// cover shown while the game starts or comes back, and the flags the billing and resume paths
    /// leave for the game. The game reaches it through Game.Activity.
    /// </summary>
    public class AngryChefActivity : AndroidGameActivity
    {
        /// <summary>
        /// The height of the ad banner, so setAdPositionBottom can put it on the bottom edge.
        /// </summary>
        public const int AdHeight = 50;

        /// <summary>
        /// Set when the host pauses the activity (the player leaves the game). A game made after a
        /// pause restores the saved round; AngryChefGame clears it once its content is loaded.
        /// </summary>
        public bool isPaused;

        /// <summary>
        /// Asks the game to fetch a new recommendation when it is activated.
        /// </summary>
        public bool IsNeedRefreshRecommend;

        /// <summary>
        /// True while a purchase is in progress, so the cover is not shown over it.
        /// </summary>
        public bool isInAppHandling;

        /// <summary>
        /// Set when a purchase is made over SaveMeScreen, which then revives the chef at once.
        /// </summary>
        public bool HasPurchasedBySaveMeScreen;

        /// <summary>
        /// Set once the interstitial has been shown, so it is offered at most once.
        /// </summary>
        public bool isIsAdShowd;

        /// <summary>
        /// True while the cover is shown over the game.
        /// </summary>
        public bool isBgShowing;

        /// <summary>
        /// Android calls this when the app is launched: the game is made and run here.
        /// </summary>
        public override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            Game.Activity = this;
            // The cover stays up until the game's first update.
            showBg();

            var game = new AngryChefGame();
            // Android pauses the activity when the player leaves the game; here, when its window
            // loses focus.
            game.Deactivated += (sender, e) => isPaused = true;
            game.Run();
        }

        public void showBg()
        {
            isBgShowing = true;
        }

        public void hideBg()
        {
            isBgShowing = false;
        }

        public static void show()
        {
            AdStandIn.ShowBanner();
        }

        public static void hide()
        {
            AdStandIn.HideBanner();
        }

        /// <summary>
        /// Moves the banner's top edge to y, 0 being the top of the screen. The banner moves at once
        /// whether or not it is animated.
        /// </summary>
        public static void setAdPosition(int y, bool isAnimate = true)
        {
            AdStandIn.MoveBanner(y);
        }

        /// <summary>
        /// Puts the banner on the bottom edge of a screen of the given height.
        /// </summary>
        public static void setAdPositionBottom(int screenHeight, bool isAnimate = true)
        {
            setAdPosition(screenHeight - AdHeight, isAnimate);
        }

        /// <summary>
        /// Starts loading an interstitial, which AdmobHelper shows once it is ready.
        /// </summary>
        public static void createInterstitialAd()
        {
            AdStandIn.CreateInterstitial();
        }
    }
}
