/*
 * Shows a portrait pause overlay that loads its textures through a helper and builds one layer of
 * controls: a mask, a panel, a title and resume, shop, settings, menu and recommend buttons.
 * Pressing resume or the back key fades the screen out over half a second, clears three music and
 * sound flags on the player variables and moves the ad to position 0. While the screen is active,
 * each update shows the ad, keeps it at the bottom of the back buffer, advances the recommendation
 * when the game asks for it and clears the flags for a return from the store.
 */
using AEMobile.Android.GameFramework;
using AEMobile.Android.GameFramework.UI;
using AEMobile.Android.GameFramework.UI.Control;
using AEMobile.Android.GameFramework.XNA.Effects;
using AEMobile.Android.GameFramework.XNA.Graphics;
using AngryChef.Bases;
using AngryChef.Common;
using AngryChef.Helpers;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;

namespace AngryChef.Screens
{
    public class PauseScreen : GameScreen
    {
        #region Field

        /// <summary>
        /// Built in the constructor with this screen as owner, filled in LoadContent and released
        /// in UnloadContent, so those three steps must stay paired.
        /// </summary>
        public ResourcesHelper resources;

        /// <summary>
        /// Every key that LoadContent indexes, such as "mask" or "btn_goon", must be present, or
        /// the dictionary indexer throws KeyNotFoundException while the screen is loading.
        /// </summary>
        public Dictionary<string, Texture2D> pauseTexture;

        /// <summary>
        /// Set back to false on every update that runs while this screen is not active.
        /// </summary>
        public bool IsHideAD;

        private Layer lyr_Background,
                      lyr_Countdown;

        private Label lb_Countdown;

        private TimeHelper timeHelperForCountdown;

        private ShopCartButtonBase btn_shop;

        public MyButtonBase btn_recommend;

        #endregion

        #region Property

        /// <summary>
        /// Points to the most recently constructed pause screen, because each constructor call
        /// overwrites it.
        /// </summary>
        public static PauseScreen Instance
        {
            get;
            private set;
        }

        #endregion

        #region Constructor

        public PauseScreen()
        {
            PauseScreen.Instance = this;
            Orientation = DisplayOrientation.Portrait;
            resources = new ResourcesHelper(this);
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Textures must be loaded first, because every control built below reads its images from
        /// pauseTexture.
        /// </summary>
        protected override void LoadContent()
        {
            pauseTexture = resources.LoadResources(Context);
            BackKeyPressed += PauseScreen_BackKeyPressed;

            lyr_Background = CreateLayer();
            lyr_Countdown = CreateLayer();

            timeHelperForCountdown = new TimeHelper(0.8f);
            #region lyr_Background
            // The mask sits at the origin and is scaled by the game-wide MaskScale, so it is added
            // before the panel and buttons.
            lyr_Background.AddChild(new Label
            {
                Background = pauseTexture["mask"],
                Position = Vector2.Zero,
                Scale = AngryChefGame.MaskScale
            });

            lyr_Background.AddChild(new Label
            {
                Background = pauseTexture["pause_bg"],
                Position = new Vector2(35, 145)
            });

            lyr_Background.AddChild(new Label
            {
                Background = pauseTexture["lb_title"],
                Position = new Vector2(121, 137)
            });

            var btn_goon = new MyButtonBase
            {
                Background = pauseTexture["btn_goon"],
                BackgroundOn = pauseTexture["btn_goon_press"],
                Position = new Vector2(173, 225)
            };
            // Resume is wired to Released rather than a press event, so the screen exits only when
            // the touch is let go.
            btn_goon.Released += btn_goon_Released;
            lyr_Background.AddChild(btn_goon);

            // The shop button is kept in a field, unlike the settings and menu buttons, which are
            // added anonymously.
            btn_shop = new ShopCartButtonBase(this, pauseTexture["btn_shop"], pauseTexture["btn_shop_press"]);
            btn_shop.Position = new Vector2(128, 494);
            lyr_Background.AddChild(btn_shop);

            lyr_Background.AddChild(new SettingButtonBase(this, pauseTexture["btn_setting"], pauseTexture["btn_setting_press"])
            {
                Position = new Vector2(287, 400)
            });

            lyr_Background.AddChild(new MenuButtonBase(this, pauseTexture["btn_menu"], pauseTexture["btn_menu_press"])
            {
                Position = new Vector2(108, 400)
            });

            // Kept public so that Update can make it visible again when a refresh is requested.
            btn_recommend = new RecommendButtonBase(pauseTexture["recommend_small"]);
            lyr_Background.AddChild(btn_recommend);
            #endregion

            // Pins the ad to the bottom using the back buffer height, before the base class
            // finishes loading.
            AngryChefActivity.setAdPositionBottom((Context as AEMobile.Android.GameFramework.AEGame).Graphics.PreferredBackBufferHeight);
            base.LoadContent();
        }

        #region Method

        void SetCountdownLabel(string index)
        {
            lb_Countdown.Background = pauseTexture[index];
            lb_Countdown.Origin = new Vector2(35, 54.5f);
            lb_Countdown.Opacity = 0;
            lb_Countdown.Scale = 4.0f;
            lb_Countdown.Position = Config.ScreenCenter;
            lb_Countdown.Name = index;
        }

        void EfectCountdownLabel()
        {
            if (lb_Countdown.Opacity < 0.8f)
            {
                lb_Countdown.Opacity += 0.04f;
            }
            else if (lb_Countdown.Opacity < 1)
            {
                lb_Countdown.Opacity += 0.0125f;
            }

            if (lb_Countdown.Scale > 1.5)
            {
                lb_Countdown.Scale -= 0.2f;
            }
            else if (lb_Countdown.Scale > 1)
            {
                lb_Countdown.Scale -= 0.02f;
            }
        }

        /// <summary>
        /// Runs the same exit steps as the back key, but plays no back-key sound and resets the ad
        /// position after the flags rather than before.
        /// </summary>
        void btn_goon_Released(object sender, TouchEventArgs e)
        {
            ExitScreen(new AEFadeEffect(TimeSpan.FromSeconds(0.5f), 0));

            AngryChefGame.PlayerVariable.IsPlayBossMusic = false;
            AngryChefGame.PlayerVariable.IsPlayRunningSound = false;
            AngryChefGame.PlayerVariable.IsPlayObstacleMusic = false;

            AngryChefActivity.setAdPosition(0);
        }

        /// <summary>
        /// Resets the ad position to 0 before the fade starts, then plays the back-key sound.
        /// </summary>
        void PauseScreen_BackKeyPressed(object sender, System.ComponentModel.CancelEventArgs e)
        {
            AngryChefActivity.setAdPosition(0);
            Helpers.AudioHelper.PlayBackKeySound();
            ExitScreen(new AEFadeEffect(TimeSpan.FromSeconds(0.5f), 0));

            AngryChefGame.PlayerVariable.IsPlayBossMusic = false;
            AngryChefGame.PlayerVariable.IsPlayRunningSound = false;
            AngryChefGame.PlayerVariable.IsPlayObstacleMusic = false;
        }

        #endregion

        #region Unload

        public override void UnloadContent()
        {
            resources.UnloadResources();
            base.UnloadContent();
        }

        #endregion

        #endregion

        #region Update and Draw

        /// <summary>
        /// The ad calls run on every frame while the screen is active, not just once when it opens.
        /// </summary>
        public override void Update(TimeSpan elapsedTime, TimeSpan totalTime)
        {
            if(IsActive)
            {
                AngryChefActivity.show();

                AngryChefActivity.setAdPositionBottom((Context as AEMobile.Android.GameFramework.AEGame).Graphics.PreferredBackBufferHeight,false);
                // Clearing the flag right after NextRecommend means each request advances the
                // recommendation exactly once.
                if (AngryChefGame.Instance.DoNeedRefreshRecommend)
                {
                    btn_recommend.Visible = true;
                    AngryChefGame.Instance.DoNeedRefreshRecommend = false;
                    AEMobile.Android.GameFramework.RecommendGameManager.Current.NextRecommend();
                }

                #region 返回商城
                // Runs only when the go-to-store flag is set and at least one of the two
                // activation flags is set; it then clears the store flag and whichever activation
                // flags were set.
                if ((AngryChefGame.GameVariable.IsWP7Activated || AngryChefGame.GameVariable.IsWP8Activated)
                    && AngryChefGame.GameVariable.IsGoToStore)
                {
                    AngryChefGame.GameVariable.IsGoToStore = false;
                    if (AngryChefGame.GameVariable.IsWP7Activated)
                    {
                        AngryChefGame.GameVariable.IsWP7Activated = false;
                    }
                    if (AngryChefGame.GameVariable.IsWP8Activated)
                    {
                        AngryChefGame.GameVariable.IsWP8Activated = false;
                    }
                }
                #endregion
            }
            else
            {
                IsHideAD = false;
            }

            // The base update runs whether or not the screen is active.
            base.Update(elapsedTime, totalTime);
        }

        /// <summary>
        /// Adds nothing of its own; drawing is left entirely to the base screen.
        /// </summary>
        public override void Draw(AESpriteBatch spriteBatch, TimeSpan elapsedTime, TimeSpan totalTime)
        {
            base.Draw(spriteBatch, elapsedTime, totalTime);
        }

        #endregion
    }
}
