/*
 * Runs the game's lifecycle. The constructor loads saved settings, game variables and player
 * variables into static properties, then sets the frame rate and a full-screen portrait display.
 * Initialize starts the game services and the leaderboard before the base startup, which loads the
 * sounds, the effect list and the first screen. On deactivation the game pauses audio, records the
 * focused screen's type name and saves all state. On activation it reads that name back to set
 * resume flags and shows a cover background, which the next Update hides. Settings are written
 * back through StateHelper after each change, including the launch count and shield purchases.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;
using AngryChef_Data;
using AEMobile.Android.GameFramework;
using AEMobile.Android.GameFramework.XNA;
using AEMobile.Android.GameFramework.XNA.AEHighScore;
using AEMobile.Android.GameFramework.UI;

using AngryChef.Common;
using AngryChef.Helpers;
using AngryChef.Screens;

namespace AngryChef
{
    /// <summary>
    /// Other code reaches the running game and the shared state through the static properties
    /// below.
    /// </summary>
    public class AngryChefGame : AEGame
    {
        public const float MaskScale = 1.2f;
        public EffectList EffectList;
        /// <summary>
        /// True while the activity's cover background is showing. It is set at construction and on
        /// reactivation, and the next Update clears it after hiding the cover.
        /// </summary>
        public bool isCoverShowing;
        /// <summary>
        /// Copy of the activity's refresh flag taken on each activation. The activity's own flag is
        /// reset at the same time, so one request is picked up by one activation.
        /// </summary>
        public bool DoNeedRefreshRecommend;

        /// <summary>
        /// Assigned in the constructor, so it stays null until the game object exists.
        /// </summary>
        public static AngryChefGame Instance
        {
            get;
            private set;
        }

        /// <summary>
        /// Loaded from storage in the constructor and written back through StateHelper on
        /// deactivation.
        /// </summary>
        public static GameVariable GameVariable
        {
            get;
            set;
        }
        public static PlayerVariable PlayerVariable
        {
            get;
            set;
        }
        /// <summary>
        /// Read in LoadContent when the activity returns from a pause: true sends the player to the
        /// loading screen, false to the menu.
        /// </summary>
        public static Boolean IsNeedRestore
        {
            get;
            set;
        }
        /// <summary>
        /// Store named "__MainData", saved together with StateManager.Shared on deactivation.
        /// </summary>
        public static StateManager State { get; private set; }
        public static Settings Settings
        {
            get;
            set;
        }
        public static MusicHelper MusicHelper
        {
            get;
            private set;
        }

        public AngryChefGame()
        {
            isCoverShowing = true;
            // Saved data is loaded first because the later lifecycle steps read and change
            // Settings, GameVariable and PlayerVariable.
            Settings = StateHelper.GetSetting();
            GameVariable = StateHelper.GetGameVariable();
            PlayerVariable = StateHelper.GetPlayerVariable();

            MusicHelper = new MusicHelper(Content);
            Instance = this;
            State = new StateManager("__MainData");
            Content.RootDirectory = "Content";
            DisplayFPS = false;
            IsFullScreen = true;
            UpdateCheck = true;
            GameModes = new GameMode[] { 
                new GameMode(
                    1, 
                    "AngryChef_Score_Android", 
                    "AE Angry Chef", 
                    AEMobile.Android.GameFramework.Order.HighToLow, 
                    ScoreFormat.NoDecimal) 
            };
            CurrentGameMode = GameModes[0];
            // 333333 ticks of 100 ns each make about 33.3 ms per frame, which is roughly 30
            // updates per second.
            TargetElapsedTime = TimeSpan.FromTicks(333333);
            InactiveSleepTime = TimeSpan.FromSeconds(1);
            this.Graphics.IsFullScreen = true;
            changeGraphicsSize(DisplayOrientation.Portrait);
            Graphics.PreferMultiSampling = true;
            Graphics.PreferredDepthStencilFormat = DepthFormat.Depth24Stencil8;
        }

        protected override void Initialize()
        {
            // The services and the leaderboard are set up before base.Initialize, which in XNA
            // calls LoadContent and so creates the first screen.
            GameService.Initialize(123, 118, false, false);
            RecommendGameManager.Initialize(GraphicsDevice, 123, null, false);
            InitializeLeaderBoard();
            // Exceptions from base initialisation are passed on, so a failed start is not counted
            // as a launch.
            try
            {
                base.Initialize();
            }
            catch (Exception e)
            {
                throw;
            }
            Current_Launching();
        }

        /// <summary>
        /// The effect list is read from an XML content file; EffectList stays null if the root element is
        /// not an EffectList.
        /// </summary>
        protected override void LoadContent()
        {
            //audio
            LoadSounds();

            using (var stream = TitleContainer.OpenStream("Content/EffectData.xml"))
            {
                var serializer = new XmlSerializer(typeof(EffectList));
                EffectList = serializer.Deserialize(stream) as EffectList;
            }

            // Without control of the media player, music and sound effects are both switched off
            // in the saved settings, and the audio manager then follows those settings.
            if (!MediaPlayer.GameHasControl)
            {
                Settings.IsMusicOpen = false;
                Settings.IsSoundEffectOpen = false;
            }
            AudioManager.Current.IsPlayMusic = Settings.IsMusicOpen;
            AudioManager.Current.IsPlaySounds = Settings.IsSoundEffectOpen;

            // Persists any change made just above.
            StateHelper.SetSetting();

            // isPaused marks a return to an existing activity. The splash screen is skipped, and
            // the player goes to the loading screen when a restore is pending, otherwise to the
            // menu. The flag is cleared afterwards.
            if ((Game.Activity as AngryChefActivity).isPaused)
            {
                if (IsNeedRestore)
                {
                    Navigate(new LoadingScreen());
                }
                else
                {
                    Navigate(new MenuScreen(true));
                }
            }
            else
            {
                Screens.AddScreen(new SplashScreen());
            }
            (Game.Activity as AngryChefActivity).isPaused = false;
        }

        protected override void UnloadContent()
        {
        }

        protected override void Update(GameTime gameTime)
        {
            // Runs once: the first Update after construction or reactivation hides the activity's
            // cover background.
            if (isCoverShowing)
            {
                isCoverShowing = false;
                (Game.Activity as AngryChefActivity).hideBg();
            }
            try
            {
                base.Update(gameTime);
            }
            catch (Exception e)
            {
            }
        }

        protected override void Draw(GameTime gameTime)
        {
            // The screen is cleared to black before the screens draw.
            GraphicsDevice.Clear(Color.Black);

            try
            {
                base.Draw(gameTime);
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Stops audio rather than pausing it, then records the focused screen and saves the same
        /// state as OnDeactivated.
        /// </summary>
        private void Current_Closing(object sender, System.EventArgs e)
        {
            AudioManager.Current.StopMusic();
            AudioManager.Current.StopSoundEffect();
            GameVariable.FocusScreen = Screens.FocusScreen.GetType().Name;
            StateHelper.SetSetting();
            StateHelper.SetGameVariable();
            StateHelper.SetPlayerVariable();
            State.Save();
            StateManager.Shared.Save();
        }

        protected override void OnDeactivated(object sender, EventArgs args)
        {
            base.OnDeactivated(sender, args);

            AudioManager.Current.PauseMusic();
            AudioManager.Current.PauseSoundEffect();
            // The type name of the focused screen is stored so OnActivated can decide how to
            // resume. Renaming a screen class changes which case it matches there.
            GameVariable.FocusScreen = Screens.FocusScreen.GetType().Name;
            StateHelper.SetSetting();
            StateHelper.SetGameVariable();
            StateHelper.SetPlayerVariable();
            State.Save();
            StateManager.Shared.Save();
            // Each of these screens exposes a static Instance. The null checks cover screens that
            // have not been created, and any that exist get their recommend button hidden.
            if (MenuScreen.Instance != null)
            {
                MenuScreen.Instance.btn_recommend.Visible = false;
            }
            if (PauseScreen.Instance != null)
            {
                PauseScreen.Instance.btn_recommend.Visible = false;
            }
            if (FinishScreen.Instance != null)
            {
                FinishScreen.Instance.btn_recommend.Visible = false;
            }
            if (QuitScreen.Instance != null)
            {
                QuitScreen.Instance.button_recommend.Visible = false;
            }
        }

        protected override void OnActivated(object sender, EventArgs args)
        {
            base.OnActivated(sender, args);

            DoNeedRefreshRecommend = (Game.Activity as AngryChefActivity).IsNeedRefreshRecommend;
            (Game.Activity as AngryChefActivity).IsNeedRefreshRecommend = false;

            // When the activity is flagged as paused, audio stays paused: music and effects in the
            // audio manager, and the music helper's music.
            if ((Game.Activity as AngryChefActivity).isPaused)
            {
                AudioManager.Current.PauseMusic();
                AudioManager.Current.PauseSoundEffect();
                MusicHelper.PauseMusic();
            }

            // Compares against the type name saved on deactivation. SaveMeScreen, FinishScreen,
            // PauseScreen and GetShieldScreen set IsWP7Activated, IAPPaymentScreen sets
            // IsWP8Activated, and any other value, including null, sets Pause.
            switch (GameVariable.FocusScreen)
            {
                case "SaveMeScreen":
                    GameVariable.IsWP7Activated = true;
                    break;
                case "IAPPaymentScreen":
                    GameVariable.IsWP8Activated = true;
                    break;
                case "FinishScreen":
                    GameVariable.IsWP7Activated = true;
                    break;
                case "PauseScreen":
                    GameVariable.IsWP7Activated = true;
                    break;
                case "GetShieldScreen":
                    GameVariable.IsWP7Activated = true;
                    break;
                default:
                    GameVariable.Pause = true;
                    break;
            }

            // This check uses the screen's Name rather than its type name, and sends a paused
            // return from the high score screen to the menu.
            if ((Game.Activity as AngryChefActivity).isPaused && Screens.FocusScreen.Name.Equals("highscoreScreen"))
            {
                Navigate(new MenuScreen(true));
            }

            // During in-app handling the method returns here, so the cover is not shown and
            // isCoverShowing keeps its value.
            if ((Game.Activity as AngryChefActivity).isInAppHandling)
            {
                return;
            }
            (Game.Activity as AngryChefActivity).showBg();
            isCoverShowing = true;
        }

        /// <summary>
        /// Counts one launch and saves it; Initialize calls it after base.Initialize returns.
        /// </summary>
        private void Current_Launching()
        {
            Settings.LaunchCount++;
            StateHelper.SetSetting();
        }

        /// <summary>
        /// Adds up the Amount of every item in the purchase, each cast to int. For items of 3 and 5
        /// the count is 8, and BuyShieldCount and TotalShieldCount both rise by 8 before the
        /// settings are saved and the message is shown.
        /// </summary>
        public override void OnPropertyUsed(PurchasedProperty property)
        {
            int boughtShieldCount = 0;
            foreach (var p in property.GoodsList)
            {
                boughtShieldCount += (int)p.Amount;
            }
            Settings.BuyShieldCount += boughtShieldCount;
            Settings.TotalShieldCount += boughtShieldCount;
            StateHelper.SetSetting();
            GameHelper.GetShieldMessageForBuy(boughtShieldCount);

            var screens = AEMobile.Android.GameFramework.XNA.ScreenManager.Current.GetScreens();
            // Takes the second-to-last entry in the screen list, so at least two screens must be
            // present. When that entry is SaveMeScreen, the activity records that the purchase
            // came from there.
            var secondLastScreenName = screens[screens.Length - 2].GetType().Name;

            if (secondLastScreenName == "SaveMeScreen")
            {
                (Game.Activity as AngryChefActivity).HasPurchasedBySaveMeScreen = true;
            }

            base.OnPropertyUsed(property);

        }

        /// <summary>
        /// Ignores results that carry an error. Otherwise the State value, cast to int, is added to
        /// GameService.moneyMount and to the total shield count; the settings are saved and a
        /// free-shield message is shown.
        /// </summary>
        private void TapjoyComplated(AEMobile.Android.GameFramework.XNA.GameServiceResult obj)
        {
            if (obj.Error != null)
                return;

            GameService.moneyMount += (int)obj.State;

            int freeShieldCount = (int)obj.State;
            Settings.TotalShieldCount += freeShieldCount;
            StateHelper.SetSetting();
            GameHelper.GetShieldMessageForFree(freeShieldCount);
        }

        /// <summary>
        /// Registers each asset under a string key, and code that plays audio must use these exact
        /// keys. The first two entries are music tracks and the rest are sound effects.
        /// </summary>
        private void LoadSounds()
        {
            AudioManager.Current.AddMusic("BOSS_BGM", Content.Load<SoundEffect>(Resources.A_BOSS_BGM));
            AudioManager.Current.AddMusic("SPLASH_BGM", Content.Load<SoundEffect>(Resources.A_SPLASH_BGM));
            AudioManager.Current.AddSoundEffect("CHEF_AWAKED", Content.Load<SoundEffect>(Resources.A_CHEF_AWAKED));
            AudioManager.Current.AddSoundEffect("CHEF_GRUNT", Content.Load<SoundEffect>(Resources.A_CHEF_GRUNT));
            AudioManager.Current.AddSoundEffect("PLAY", Content.Load<SoundEffect>(Resources.A_PLAY));
            AudioManager.Current.AddSoundEffect("ROOF_FALL", Content.Load<SoundEffect>(Resources.A_ROOF_FALL));
            AudioManager.Current.AddSoundEffect("BOSS_ARM_BOMB", Content.Load<SoundEffect>(Resources.A_BOSS_ARM_BOMB));
            AudioManager.Current.AddSoundEffect("BOSS_BOMB_FIRE", Content.Load<SoundEffect>(Resources.A_BOSS_BOMB_FIRE));
            AudioManager.Current.AddSoundEffect("BOSS_BULLET", Content.Load<SoundEffect>(Resources.A_BOSS_BULLET));
            AudioManager.Current.AddSoundEffect("BOSS_GEAR", Content.Load<SoundEffect>(Resources.A_BOSS_GEAR));
            AudioManager.Current.AddSoundEffect("BOSS_THROW_BOMB", Content.Load<SoundEffect>(Resources.A_BOSS_THROW_BOMB));
            AudioManager.Current.AddSoundEffect("BOSS_WARNING", Content.Load<SoundEffect>(Resources.A_BOSS_WARNING));
            AudioManager.Current.AddSoundEffect("CHEF_DEATH", Content.Load<SoundEffect>(Resources.A_CHEF_DEATH));
            AudioManager.Current.AddSoundEffect("CHEF_FOOTSTEPS", Content.Load<SoundEffect>(Resources.A_CHEF_FOOTSTEPS));
            AudioManager.Current.AddSoundEffect("CHEF_GET_SHIELD", Content.Load<SoundEffect>(Resources.A_CHEF_GET_SHIELD));
            AudioManager.Current.AddSoundEffect("CHEF_JUMP", Content.Load<SoundEffect>(Resources.A_CHEF_JUMP));
            AudioManager.Current.AddSoundEffect("CHEF_JUMPKILL", Content.Load<SoundEffect>(Resources.A_CHEF_JUMPKILL));
            AudioManager.Current.AddSoundEffect("CHEF_LANDING", Content.Load<SoundEffect>(Resources.A_CHEF_LANDING));
            AudioManager.Current.AddSoundEffect("CHEF_REVIVE", Content.Load<SoundEffect>(Resources.A_CHEF_REVIVE));
            AudioManager.Current.AddSoundEffect("CHEF_RUNNING", Content.Load<SoundEffect>(Resources.A_CHEF_RUNNING));
            AudioManager.Current.AddSoundEffect("COCKROACH_ATTACK", Content.Load<SoundEffect>(Resources.A_COCKROACH_ATTACK));
            AudioManager.Current.AddSoundEffect("COCKROACH_DEATH", Content.Load<SoundEffect>(Resources.A_COCKROACH_DEATH));
            AudioManager.Current.AddSoundEffect("FLOWER_ATTACK", Content.Load<SoundEffect>(Resources.A_FLOWER_ATTACK));
            AudioManager.Current.AddSoundEffect("FLOWER_DEATH", Content.Load<SoundEffect>(Resources.A_FLOWER_DEATH));
            AudioManager.Current.AddSoundEffect("HOUSEFLY_ATTACK", Content.Load<SoundEffect>(Resources.A_HOUSEFLY_ATTACK));
            AudioManager.Current.AddSoundEffect("HOUSEFLY_DEATH", Content.Load<SoundEffect>(Resources.A_HOUSEFLY_DEATH));
            AudioManager.Current.AddSoundEffect("MONKEY_ATTACK", Content.Load<SoundEffect>(Resources.A_MONKEY_ATTACK));
            AudioManager.Current.AddSoundEffect("MONKEY_DEATH", Content.Load<SoundEffect>(Resources.A_MONKEY_DEATH));
            AudioManager.Current.AddSoundEffect("PLUNGER_DEATH", Content.Load<SoundEffect>(Resources.A_PLUNGER_DEATH));
            AudioManager.Current.AddSoundEffect("POPUP_FINISH", Content.Load<SoundEffect>(Resources.A_POPUP_FINISH));
            AudioManager.Current.AddSoundEffect("POPUP_SAVEME", Content.Load<SoundEffect>(Resources.A_POPUP_SAVEME));
            AudioManager.Current.AddSoundEffect("SPIDER_ATTACH", Content.Load<SoundEffect>(Resources.A_SPIDER_ATTACH));
            AudioManager.Current.AddSoundEffect("SPIDER_DEATH", Content.Load<SoundEffect>(Resources.A_SPIDER_DEATH));
            AudioManager.Current.AddSoundEffect("STONE_ATTACK", Content.Load<SoundEffect>(Resources.A_STONE_ATTACK));
            AudioManager.Current.AddSoundEffect("STUMP_DEATH", Content.Load<SoundEffect>(Resources.A_STUMP_DEATH));
            AudioManager.Current.AddSoundEffect("HIGH_SCORE", Content.Load<SoundEffect>(Resources.A_HIGH_SCORE));
            AudioManager.Current.AddSoundEffect("BUTTON_CLICK", Content.Load<SoundEffect>(Resources.A_BUTTON_CLICK));
            AudioManager.Current.AddSoundEffect("Finish_NewRecord", Content.Load<SoundEffect>(Resources.A_FINISH_NEW_RECORD));
        }

        private void InitializeLeaderBoard()
        {
            Leaderboard.Current.HighScoreAppId = 123;
            Leaderboard.Current.Initialize();
        }
    }
}
