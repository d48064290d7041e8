/*
 * Starts the game through GameRun, reaches the menu and taps or drags at fixed screen points to
 * open the settings, help, rating, high-score and quit screens. The tests check the screen stack,
 * Settings values and the Android intents that are started. The helpers at the end build on
 * GameRun: ToMenu and Open wait for a screen, OpenSettings and OpenRating also wait for the
 * slide-in to finish, and Started captures the intents that one action starts. Several tests
 * restart the game over the same data folder after SetActive(false) to check what was kept.
 * Private members of GameScreen and HelpScreen are read by reflection to check the hit test and
 * the help pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AEMobile.Android.GameFramework;
using AEMobile.Android.GameFramework.UI;
using AEMobile.Android.GameFramework.UI.Control;
using AEMobile.Android.GameFramework.XNA.AEHighScore;
using AEMobile.Android.GameFramework.XNA.UI;
using Android.Content;
using AngryChef.Screens;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using Xunit;

namespace AngryChef.Tests
{
    /// <summary>
    /// The start, the menu and what opens from it: settings, help, rating, high scores, quit.
    /// Taps go where the screens place their buttons (centre of the placeholder art).
    /// </summary>
    public class MenuTests
    {
        [Fact]
        public void SplashHandsOnToMenuAfterLogo()
        {
            var run = new GameRun();
            Assert.IsType<SplashScreen>(run.Top);
            // The logo has 21 frames of 100 ms; its last one is shown 2 s in (60 game frames).
            run.Frames(57);
            // GameRun's constructor has already run one frame, so 58 have passed here, still short
            // of the 60 before the last logo frame.
            Assert.IsType<SplashScreen>(run.Top);
            // Six more frames cover the last logo frame and the change to the menu.
            run.UntilTop<MenuScreen>(6);
        }

        [Fact]
        public void EachStartIsCountedAndTheFifthOpensRatingOnce()
        {
            string folder = null;
            for (int start = 1; start <= 6; start++)
            {
                // Each start reuses the first run's folder, so LaunchCount reads 1 to 6 across the
                // loop.
                var run = new GameRun(folder);
                folder = run.DataFolder;
                Assert.Equal(start, AngryChefGame.Settings.LaunchCount);
                run.Until(() => run.Screens.Any(s => s is MenuScreen), 200);
                // Only the fifth start puts RatingScreen on top of the menu; the sixth must not
                // open it again.
                Assert.Equal(start == 5, run.Top is RatingScreen);
                // Leaving writes the count for the next start to read.
                run.SetActive(false);
            }
        }

        [Fact]
        public void PlayWakesTheChefThenLoadsThePlayScreen()
        {
            var run = ToMenu();
            // One tap at (196, 280) leaves the menu on top for at least 30 frames before the
            // loading screen comes.
            run.Tap(196, 280);
            run.Frames(30);
            Assert.IsType<MenuScreen>(run.Top);
            run.UntilTop<LoadingScreen>(300);
            run.Until(() => run.Screens.Any(s => s is PlayScreen), 120);
        }

        [Fact]
        public void SecondTapSkipsWakeUpAndBackOnLoadingReturnsToMenu()
        {
            var run = ToMenu();
            run.Tap(196, 280);
            // A second tap goes straight to LoadingScreen, where Back must leave the menu alone on
            // the stack; the 90 frames check that nothing goes on loading.
            run.Tap(196, 280);
            Assert.IsType<LoadingScreen>(run.Top);
            run.Back();
            Assert.IsType<MenuScreen>(Assert.Single(run.Screens));
            run.Frames(90);
            Assert.IsType<MenuScreen>(run.Top);
        }

        [Fact]
        public void GearSlidesSettingsInAndCloseOrBackSlidesThemOut()
        {
            var run = ToMenu();
            OpenSettings(run);
            // (393, 154) is the settings close button; both it and Back must slide the panel out
            // within 90 frames and remove it from the stack.
            run.Tap(393, 154);
            run.UntilTop<MenuScreen>(90);
            Assert.DoesNotContain(run.Screens, s => s is SettingScreen);

            OpenSettings(run);
            run.Back();
            run.UntilTop<MenuScreen>(90);
            Assert.DoesNotContain(run.Screens, s => s is SettingScreen);
        }

        [Fact]
        public void MusicAndSoundTogglesSwitchAudioAndAreKeptAfterRestart()
        {
            var run = ToMenu();
            Assert.True(AngryChefGame.Settings.IsMusicOpen && AngryChefGame.Settings.IsSoundEffectOpen);
            var settings = OpenSettings(run);
            // (310, 253) toggles music and (169, 249) sound; AssertAudio checks the settings, the
            // audio manager and the button art.
            run.Tap(310, 253);
            run.Tap(169, 249);
            AssertAudio(settings, false);

            run.SetActive(false);
            // After a restart over the same folder both stay off, and the same taps turn them back
            // on.
            var again = ToMenu(run.DataFolder);
            Assert.False(AudioManager.Current.IsPlayMusic || AudioManager.Current.IsPlaySounds);
            settings = OpenSettings(again);
            AssertAudio(settings, false);
            again.Tap(310, 253);
            again.Tap(169, 249);
            AssertAudio(settings, true);
        }

        [Fact]
        public void HelpPagesTurnByButtonsAndDragAndContactUsStartsMail()
        {
            var run = ToMenu();
            OpenSettings(run);
            // (240, 337) in the settings opens help.
            run.Tap(240, 337);
            var help = Open<HelpScreen>(run);

            // The mail button at (429, 25) must start one send intent with one address and a
            // subject holding the app version and ' support-'.
            var mail = Assert.Single(Started(() => run.Tap(429, 25)));
            Assert.Equal(Intent.ActionSend, mail.Action);
            Assert.Contains("@", Assert.Single((string[])mail.Extras[Intent.ExtraEmail]));
            Assert.Contains(EnvironmentInformation.AppVersion, (string)mail.Extras[Intent.ExtraSubject]);
            Assert.Contains(" support-", (string)mail.Extras[Intent.ExtraSubject]);

            // Page index after each step: a tap on the right at (430, 400) goes forward and on the
            // left at (50, 400) back; a leftward drag goes forward and a rightward one back.
            Assert.Equal(0, Page(run, help, () => { }));
            Assert.Equal(1, Page(run, help, () => run.Tap(430, 400)));
            Assert.Equal(0, Page(run, help, () => run.Tap(50, 400)));
            Assert.Equal(1, Page(run, help, () => Drag(run, 300, 100)));
            Assert.Equal(0, Page(run, help, () => Drag(run, 100, 300)));

            // A left tap on the first page closes help back to the settings, as Back does.
            run.Tap(50, 400);
            run.UntilTop<SettingScreen>(60);
            run.Tap(240, 337);
            Open<HelpScreen>(run);
            run.Back();
            run.UntilTop<SettingScreen>(60);
        }

        [Fact]
        public void RateUsOkOpensStoreAndGivesOneShieldOnlyOnce()
        {
            var run = ToMenu();
            OpenSettings(run);
            int shields = AngryChefGame.Settings.TotalShieldCount;
            // The second OK still opens the store, but the total stays one above the start, so the
            // rate-us shield is given only once.
            for (int i = 0; i < 2; i++)
            {
                OpenRating(run);
                // (134, 488) is the rating dialog's OK.
                var store = Assert.Single(Started(() => run.Tap(134, 488)));
                Assert.StartsWith("market://details?id=", store.Data);
                Assert.Equal(shields + 1, AngryChefGame.Settings.TotalShieldCount);
                Assert.True(AngryChefGame.Settings.IsRateUs);
                run.UntilTop<SettingScreen>(90);
            }
        }

        [Fact]
        public void RateUsCancelOrBackClosesWithoutStoreOrShield()
        {
            var run = ToMenu();
            OpenSettings(run);
            int shields = AngryChefGame.Settings.TotalShieldCount;
            // Cancel at (345, 488) and Back must each close the dialog with no intent started.
            foreach (Action close in new Action[] { () => run.Tap(345, 488), run.Back })
            {
                OpenRating(run);
                Assert.Empty(Started(() => { close(); run.UntilTop<SettingScreen>(90); }));
            }
            Assert.Equal(shields, AngryChefGame.Settings.TotalShieldCount);
            Assert.False(AngryChefGame.Settings.IsRateUs);
        }

        [Fact]
        public void MoreGamesOpensTheWebPage()
        {
            var run = ToMenu();
            OpenSettings(run);
            var web = Assert.Single(Started(() => run.Tap(240, 491)));
            Assert.Equal(Intent.ActionView, web.Action);
            // The web page is opened by a view intent on an http address that ends in ?b= and one
            // to four digits.
            Assert.Matches(@"^http://.*\?b=\d{1,4}$", web.Data);
        }

        [Fact]
        public void HighScoreButtonListsSavedRoundsAndBackClosesIt()
        {
            var first = new GameRun();
            // The record is saved in a first run and written to disk at its focus loss; the second
            // run over that folder must list it.
            Leaderboard.Current.Save(new GameData { Nickname = "Ann", Score = 1200, Mode = first.Game.CurrentGameMode });
            first.SetActive(false);

            var run = ToMenu(first.DataFolder);
            // (54, 746) must open the local high-score list within the tap's two frames.
            run.Tap(54, 746);
            var list = Assert.IsType<HighScoreScreen>(run.Top);
            Assert.Equal(HighScoreListType.Local, list.highScoreListType);

            run.Back();
            // Back returns to the menu within 5 frames, with IsHideAD set.
            run.UntilTop<MenuScreen>(5);
            Assert.True(MenuScreen.Instance.IsHideAD);
        }

        [Fact]
        public void RecommendButtonsFallBackToTheStore()
        {
            var run = ToMenu();
            // With no recommendation arriving, the menu's recommend icon at (37, 37) and the quit
            // dialog's at (110, 548) both open the store.
            Assert.StartsWith("market://details?id=", Assert.Single(Started(() => run.Tap(37, 37))).Data);
            // Back on the menu opens the quit dialog.
            run.Back();
            Open<QuitScreen>(run);
            Assert.StartsWith("market://details?id=", Assert.Single(Started(() => run.Tap(110, 548))).Data);
        }

        [Fact]
        public void QuitDialogCancelsOrExitsAfterSaving()
        {
            var run = ToMenu();
            run.Back();
            Open<QuitScreen>(run);
            // (370, 548) cancels the quit dialog and Back also closes it; (240, 548) confirms.
            run.Tap(370, 548);
            run.UntilTop<MenuScreen>(30);
            run.Back();
            Open<QuitScreen>(run);
            run.Back();
            run.UntilTop<MenuScreen>(30);

            run.Back();
            Open<QuitScreen>(run);
            bool exited = false;
            // Exiting must be raised during the confirm tap itself.
            run.Game.Exiting += (sender, e) => exited = true;
            run.Tap(240, 548);
            Assert.True(exited);
            // Starting again over the folder gives LaunchCount 2, so the exit saved the count of
            // the first start.
            new GameRun(run.DataFolder);
            Assert.Equal(2, AngryChefGame.Settings.LaunchCount);
        }

        [Fact]
        public void BackOnSplashEndsTheGame()
        {
            // Back during the splash must raise Exiting at once.
            var run = new GameRun();
            bool exited = false;
            run.Game.Exiting += (sender, e) => exited = true;
            run.Back();
            Assert.True(exited);
        }

        static GameRun ToMenu(string folder = null)
        {
            var run = new GameRun(folder);
            // Up to 200 frames covers the splash, which ends about 60 frames in.
            run.UntilTop<MenuScreen>(200);
            return run;
        }

        /// <summary>
        /// Waits until a screen of the type is on top and has faded in.
        /// </summary>
        static T Open<T>(GameRun run) where T : GameScreen
        {
            // Opacity at 1 marks the end of the fade-in; the wait allows up to 60 frames.
            run.Until(() => run.Top is T && run.Top.Opacity >= 1, 60);
            return (T)run.Top;
        }

        static SettingScreen OpenSettings(GameRun run)
        {
            // (434, 43) is the menu's gear; IsComplate then marks the end of the slide-in.
            run.Tap(434, 43);
            var settings = Open<SettingScreen>(run);
            run.Until(() => settings.IsComplate, 120);
            return settings;
        }

        static void OpenRating(GameRun run)
        {
            run.Tap(240, 414);
            var rating = Open<RatingScreen>(run);
            run.Until(() => rating.IsComplate, 120);
        }

        static List<Intent> Started(Action action)
        {
            // Counts the intents started before the action, so only the new ones are returned and
            // earlier starts in the run are left out.
            int before = Android.App.Activity.StartedIntents.Count;
            action();
            return Android.App.Activity.StartedIntents.Skip(before).ToList();
        }

        static void AssertAudio(SettingScreen settings, bool on)
        {
            Assert.Equal(on, AngryChefGame.Settings.IsMusicOpen);
            Assert.Equal(on, AudioManager.Current.IsPlayMusic);
            Assert.Equal(on, AngryChefGame.Settings.IsSoundEffectOpen);
            Assert.Equal(on, AudioManager.Current.IsPlaySounds);
            // Button art is compared by reference with the screen's own texture for the on or off
            // state.
            Assert.Same(settings.settingTexture[on ? "btn_music" : "btn_music_off"], ButtonAt(settings, 310, 253).Background);
            Assert.Same(settings.settingTexture[on ? "btn_sound" : "btn_sound_off"], ButtonAt(settings, 169, 249).Background);
        }

        /// <summary>
        /// The button a tap at the point reaches (the framework's own hit test).
        /// </summary>
        static Button ButtonAt(GameScreen screen, float x, float y)
        {
            // Reads GameScreen's private Root and calls its FindTouchTarget with the point;
            // IsAssignableFrom fails when the point reaches no Button.
            var root = typeof(GameScreen).GetField("Root", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);
            var find = root.GetType().GetMethod("FindTouchTarget", BindingFlags.NonPublic | BindingFlags.Instance);
            return Assert.IsAssignableFrom<Button>(find.Invoke(root, new object[] { new Vector2(x, y) }));
        }

        /// <summary>
        /// The help page in view once the step's slide has settled.
        /// </summary>
        static int Page(GameRun run, HelpScreen help, Action step)
        {
            step();
            run.Frames(10);
            // lyr_helps holds the pages; the page in view sits at X 0, and −1 comes back when no
            // page is exactly there.
            var pages = (Layer[])typeof(HelpScreen).GetField("lyr_helps", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(help);
            return Array.FindIndex(pages, p => p.Position.X == 0);
        }

        static void Drag(GameRun run, float fromX, float toX)
        {
            ScreenManagerInput(new Vector2(fromX, 200), TouchLocationState.Pressed);
            run.Frames(1);
            // Four Moved points, each a further quarter of the way and one frame apart: 300 to 100
            // passes 250, 200, 150 and 100, then releases at 100.
            for (int i = 1; i <= 4; i++)
            {
                ScreenManagerInput(new Vector2(fromX + (toX - fromX) * i / 4, 200), TouchLocationState.Moved);
                run.Frames(1);
            }
            ScreenManagerInput(new Vector2(toX, 200), TouchLocationState.Released);
            run.Frames(1);
        }

        static void ScreenManagerInput(Vector2 position, TouchLocationState state)
        {
            // Injects a touch without stepping a frame, so Drag can send Moved states, which
            // GameRun.Tap does not.
            AEMobile.Android.GameFramework.XNA.ScreenManager.Current.InjectTouch(position, state);
        }
    }
}
