/*
 * Drives the whole game through GameRun to check what happens around a round: losing and regaining
 * focus, the paused start that rebuilds a round from saved data, shop purchases and the ad calls.
 * Most tests begin with IntoRound and move on with the helpers at the end (Play, Pause, ToSaveMe,
 * ToFinish), each of which waits a bounded number of 1/30 s frames for a screen or a state. Game
 * state is read from the static AngryChefGame.Settings, GameVariable and PlayerVariable, which
 * hold the values of the latest GameRun. Saved data is read back with a fresh StateManager over
 * the folder GameRun set. The tests rely on SetActive(false) to write that file before a second
 * run or a fresh reader looks at it.
 */
using System.Linq;
using AEMobile.Android.GameFramework;
using AEMobile.Android.GameFramework.XNA;
using AEMobile.Android.GameFramework.XNA.Ad.Helpers;
using AEMobile.Android.GameFramework.XNA.GameServiceModels;
using AngryChef.Common;
using AngryChef.Enums;
using AngryChef.Helpers;
using AngryChef.Screens;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace AngryChef.Tests
{
    /// <summary>
    /// What the host brings to the game: leaving and coming back (window focus), the paused start
    /// that restores a round, purchases through the shop and the ads.
    /// </summary>
    public class HostTests
    {
        [Fact]
        public void LeavingARoundSavesItWithTheSettings()
        {
            var run = IntoRound();
            Play(run);
            // The shield count is changed only after the round has run, so reading 4 back shows
            // that Settings is written as it stands at focus loss.
            AngryChefGame.Settings.TotalShieldCount = 4;
            run.SetActive(false);

            Assert.Equal("PlayScreen", AngryChefGame.GameVariable.FocusScreen);
            // A new StateManager loads the file that Save wrote in the run's folder, so these
            // checks see what is on disk and not the values held in StateManager.Shared.
            var saved = new StateManager("Shared");
            Assert.Equal(4, saved.Get<Settings>("Settings").TotalShieldCount);
            Assert.Equal("PlayScreen", saved.Get<GameVariable>("GameVariable").FocusScreen);
            Assert.True(saved.Get<GameVariable>("GameVariable").IsNeedStoreData);
            var player = saved.Get<PlayerVariable>("PlayerVariable");
            Assert.True(player.TotalScorePerRounds > 0);
            Assert.Equal(AngryChefGame.PlayerVariable.TotalScorePerRounds, player.TotalScorePerRounds);
            Assert.NotEmpty(player.BackgroundSpritePostions);
        }

        [Fact]
        public void ComingBackToARunningRoundShowsPause()
        {
            var run = IntoRound();
            // Leaving and returning while playing must cover the round with the pause popup within
            // 60 frames, with PlayScreen kept at the bottom of the stack.
            run.SetActive(false);
            run.SetActive(true);
            run.UntilTop<PauseScreen>(60);
            Assert.IsType<PlayScreen>(run.Screens[0]);
        }

        [Fact]
        public void PopupsComeBackAsTheyWere()
        {
            var run = IntoRound();
            Pause(run);
            run.SetActive(false);
            // While the game is away, the pause popup's recommend button must be hidden.
            Assert.False(PauseScreen.Instance.btn_recommend.Visible);
            run.SetActive(true);
            run.Frames(30);
            // Coming back leaves exactly the round and its one pause popup; a second pause stacked
            // on top would fail this.
            Assert.Equal(new[] { typeof(PlayScreen), typeof(PauseScreen) }, run.Screens.Select(s => s.GetType()));

            // The tap at (140, 510) on the pause popup is the one these tests use to open the
            // shop.
            run.Tap(140, 510);
            run.UntilTop<IAPPaymentScreen>(60);
            run.SetActive(false);
            // While the shop is open, FocusScreen names the shop, not the pause popup under it.
            Assert.Equal("IAPPaymentScreen", AngryChefGame.GameVariable.FocusScreen);
            run.SetActive(true);
            run.Frames(30);
            Assert.IsType<IAPPaymentScreen>(run.Top);
            run.Back();
            run.UntilTop<PauseScreen>(60);
            run.Frames(1);
            Assert.False(AngryChefGame.GameVariable.IsGoToStore);
            Assert.False(AngryChefGame.GameVariable.IsWP8Activated);
            Assert.Equal(2, run.Screens.Length);
            // The second Back resumes the round; the 20 frames after it check that nothing pauses
            // it again.
            run.Back();
            run.UntilTop<PlayScreen>(60);
            run.Frames(20);
            Assert.IsType<PlayScreen>(run.Top);
        }

        [Fact]
        public void PausedStartRestoresTheLeftRound()
        {
            // The round starts with 3 shields and the tap at (77, 776) turns one on, so the
            // restored Settings must hold 3 − 1 = 2.
            var run = IntoRound(shields: 3);
            Play(run);
            run.Tap(77, 776);
            Assert.True(AngryChefGame.PlayerVariable.ChefShieldEnabled);
            run.Frames(30);
            run.SetActive(false);
            // Values taken at focus loss, to compare with what the paused start rebuilds.
            bool shield = AngryChefGame.PlayerVariable.ChefShieldEnabled;
            long score = AngryChefGame.PlayerVariable.TotalScorePerRounds;
            Assert.True(score > 0);
            float background = AngryChefGame.PlayerVariable.BackgroundSpritePostions[0][0].Y;

            // Same folder, with isPaused set on the activity: the paused start must show
            // LoadingScreen first, then the restored round under a pause popup.
            var again = new GameRun(run.DataFolder, paused: true);
            Assert.IsType<LoadingScreen>(again.Top);
            again.UntilTop<PauseScreen>(200);
            Assert.IsType<PlayScreen>(again.Screens[0]);
            Assert.Equal(score, AngryChefGame.PlayerVariable.TotalScorePerRounds);
            Assert.Equal(2, AngryChefGame.Settings.TotalShieldCount);
            Assert.Equal(shield, AngryChefGame.PlayerVariable.ChefShieldEnabled);
            // The restored round is stepped once before the Pause popup covers it.
            Assert.InRange(AngryChefGame.PlayerVariable.BackgroundSpritePostions[0][0].Y, background - 1, background + 1);
        }

        [Fact]
        public void PausedStartWithNoRoundLeftOpensTheMenu()
        {
            var run = new GameRun();
            run.UntilTop<MenuScreen>(300);
            run.SetActive(false);

            // A run that only reached the menu leaves no round to restore, so after the
            // constructor's single frame the paused start already shows MenuScreen.
            var again = new GameRun(run.DataFolder, paused: true);
            Assert.IsType<MenuScreen>(again.Top);
        }

        [Fact]
        public void RefusedPurchaseAddsNoShieldAndClosesTheShop()
        {
            var run = IntoRound();
            Pause(run);
            run.Tap(140, 510);
            run.UntilTop<IAPPaymentScreen>(60);
            // Messages shown so far; a refused purchase must add none.
            int shown = Guide.Shown.Count;

            // The tap at (260, 315) declines the purchase: the shop must close with no shield
            // added or counted as bought.
            run.Tap(260, 315);
            run.UntilTop<PauseScreen>(60);
            Assert.Equal(0, AngryChefGame.Settings.TotalShieldCount);
            Assert.Equal(0, AngryChefGame.Settings.BuyShieldCount);
            Assert.Equal(shown, Guide.Shown.Count);
            Assert.False(run.Activity.isInAppHandling);
        }

        [Fact]
        public void PaidPurchaseAddsShieldsAndKeepsThem()
        {
            var run = IntoRound();
            Pause(run);
            run.Tap(140, 510);
            run.UntilTop<IAPPaymentScreen>(60);

            // Completes a purchase of one Goods of 10 shields: both counters go from 0 to 10 and a
            // message reports it.
            GameService.CompletePurchaseForTest(Shields(10));
            Assert.Equal(10, AngryChefGame.Settings.TotalShieldCount);
            Assert.Equal(10, AngryChefGame.Settings.BuyShieldCount);
            Assert.Equal(("Congratulations!", "You have got 10 shields."), Guide.Shown.Last());
            run.Back();
            run.UntilTop<PauseScreen>(60);
            // Leaving after the purchase must write the 10 shields to disk.
            run.SetActive(false);
            Assert.Equal(10, new StateManager("Shared").Get<Settings>("Settings").TotalShieldCount);
        }

        [Fact]
        public void PurchaseOnSaveMeRevivesTheChef()
        {
            var run = IntoRound();
            ToSaveMe(run);
            // From the save-me panel, (240, 400) and then, after 15 frames, (150, 420) lead to the
            // shop.
            run.Tap(240, 400);
            run.Frames(15);
            run.Tap(150, 420);
            run.UntilTop<IAPPaymentScreen>(60);

            GameService.CompletePurchaseForTest(Shields(10));
            run.Back();
            run.Until(() => AngryChefGame.PlayerVariable.ChefCurrentState == ChefState.Revive, 60);
            // With 0 owned, buying 10 and then reviving leaves 8, and the round counts one shield
            // use.
            Assert.Equal(8, AngryChefGame.Settings.TotalShieldCount);
            Assert.Equal(1, AngryChefGame.GameVariable.UseShieldCountPerRound);
        }

        [Fact]
        public void GetShieldAndFinishOpenTheShop()
        {
            var run = IntoRound();
            // With no shields (IntoRound's default of 0), the shield button at (77, 776) opens
            // GetShieldScreen instead of turning a shield on.
            run.Tap(77, 776);
            run.UntilTop<GetShieldScreen>(60);
            run.Tap(150, 420);
            run.UntilTop<IAPPaymentScreen>(60);
            // Each Back closes one level: first the shop, then GetShieldScreen, back to the round.
            run.Back();
            run.UntilTop<GetShieldScreen>(60);
            run.Back();
            run.UntilTop<PlayScreen>(60);

            ToFinish(run);
            // The finish screen's (140, 565) opens the same shop.
            run.Tap(140, 565);
            run.UntilTop<IAPPaymentScreen>(60);
        }

        [Fact]
        public void BannerFollowsTheScreensAndARoundEndOffersOneInterstitial()
        {
            var run = new GameRun();
            run.UntilTop<MenuScreen>(300);
            // The banner must be hidden on the menu, shown at Y 0 during a round and moved to Y
            // 750 while the pause popup is up.
            Assert.False(AdStandIn.BannerVisible);
            IntoRound(run);
            Assert.True(AdStandIn.BannerVisible);
            Assert.Equal(0, AdStandIn.BannerY);
            Pause(run);
            Assert.Equal(750, AdStandIn.BannerY);
            run.Back();
            run.UntilTop<PlayScreen>(60);
            Assert.Equal(0, AdStandIn.BannerY);

            // A round end either loads an interstitial or has already shown one; after 90 frames
            // the shown count has grown by one only when the activity's isIsAdShowd flag is set.
            int shown = AdStandIn.InterstitialShown;
            ToFinish(run);
            Assert.True(AdStandIn.InterstitialLoaded || AdStandIn.InterstitialShown > shown);
            run.Frames(90);
            Assert.Equal(run.Activity.isIsAdShowd ? shown + 1 : shown, AdStandIn.InterstitialShown);
        }

        [Fact]
        public void AShownInterstitialIsNotAskedForAgain()
        {
            var run = IntoRound();
            // As the finish screen does when it shows one.
            run.Activity.isIsAdShowd = true;
            AdmobHelper.showIsAd();
            // Interstitial requests made so far, counted after the ad has been marked as shown.
            int requests = AdStandIn.Requests.Count(r => r.Contains("interstitial"));
            GameHelper.ChangeStateTo(GameState.Finish);
            run.UntilTop<FinishScreen>(60);
            // 90 frames on the finish screen must add no interstitial request.
            run.Frames(90);
            Assert.Equal(requests, AdStandIn.Requests.Count(r => r.Contains("interstitial")));
        }

        /// <summary>
        /// Starts a round from the menu, on a new run or the one given, with the shield count set
        /// before the round begins, and waits up to 600 frames for PlayScreen.
        /// </summary>
        static GameRun IntoRound(GameRun run = null, int shields = 0)
        {
            run ??= new GameRun();
            run.UntilTop<MenuScreen>(300);
            // Both first-play help flags are cleared before the tap, so the round starts with them
            // off.
            AngryChefGame.Settings.IsFirstPlayShowHelp0 = false;
            AngryChefGame.Settings.IsFirstPlayShowHelp1 = false;
            AngryChefGame.Settings.TotalShieldCount = shields;
            run.Tap(250, 330);
            run.UntilTop<PlayScreen>(600);
            return run;
        }

        /// <summary>
        /// Lets the round start and the chef run a little, so it has a score.
        /// </summary>
        static void Play(GameRun run)
        {
            // Waits for GameState.Playing, then 30 frames, which is one second of play at 1/30 s
            // each.
            run.Until(() => AngryChefGame.GameVariable.CurrentState == GameState.Playing, 300);
            run.Frames(30);
        }

        static void Pause(GameRun run)
        {
            // (447, 767) is where the pause button is tapped during a round.
            run.Tap(447, 767);
            run.UntilTop<PauseScreen>(60);
        }

        /// <summary>
        /// Waits for the chef to run into something and the save-me panel to land.
        /// </summary>
        static void ToSaveMe(GameRun run)
        {
            // Up to 1200 frames (40 s) for the chef to hit something, then 40 frames for the panel
            // to land.
            run.UntilTop<SaveMeScreen>(1200);
            run.Frames(40);
        }

        /// <summary>
        /// Lets the round end: the save-me panel is declined with the back key.
        /// </summary>
        static void ToFinish(GameRun run)
        {
            // Back is sent from inside the condition, so each save-me panel met on the way is
            // declined and the wait goes on; 1500 frames is 50 s of play.
            run.Until(() =>
            {
                if (run.Top is SaveMeScreen && run.Top.IsActive)
                {
                    run.Back();
                }
                return run.Top is FinishScreen && run.Top.IsActive;
            }, 1500);
        }

        static PurchasedProperty Shields(int count)
        {
            // A purchase to hand to GameService: the name carries the count and the one Goods
            // gives the amount, e.g. Shields(10) is shield10 with Amount 10.
            var property = new PurchasedProperty { Name = "shield" + count, Order = "test" };
            property.GoodsList.Add(new Goods { Amount = count });
            return property;
        }
    }
}
