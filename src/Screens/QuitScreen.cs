/*
 * Shows the quit dialog: a background, try, exit and cancel buttons, and a large promotion button
 * whose image comes from RecommendGameManager. LoadContent builds every control from textures
 * looked up by name, subscribes to the manager's Refreshed event and then asks for the next
 * recommendation. Refreshed swaps the promotion image, and UnloadContent drops the subscription.
 * Update asks for a fresh recommendation whenever the game sets DoNeedRefreshRecommend. Exit
 * closes the game, try and the promotion open a store page, and cancel or the back key fade the
 * screen out.
 */
using Android.App;
using Android.OS;
using Android.Content.PM;
using System;
using System.Collections.Generic;
using AEMobile.Android.GameFramework;
using AEMobile.Android.GameFramework.UI;
using AEMobile.Android.GameFramework.UI.Control;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using AngryChef.Helpers;
using AngryChef.Bases;
using AEMobile.Android.GameFramework.XNA.Graphics;
using AEMobile.Android.GameFramework.XNA.Effects;


namespace AngryChef.Screens
{
    public class QuitScreen :  GameScreen
    {
        public MyButtonBase button_recommend;
        /// <summary>
        /// Set by the constructor, so it refers to the most recently constructed QuitScreen;
        /// nothing here clears it.
        /// </summary>
        public static QuitScreen Instance;
        ResourcesHelper resources;
        Dictionary<string, Texture2D> quitTexture;
        public QuitScreen()
        {
            Instance = this;
            this.Orientation = DisplayOrientation.Portrait;
            resources = new ResourcesHelper(this);
        }

        protected override void LoadContent()
        {
            // Every texture lookup below indexes this dictionary directly, so a missing key throws
            // KeyNotFoundException while the screen loads.
            quitTexture = resources.LoadResources(this.Context);

            this.BackKeyPressed += new EventHandler<System.ComponentModel.CancelEventArgs>(QuitScreen_BackKeyPressed);

            var lyr_background = CreateLayer();
            // The negative z-index keeps the background layer beneath the buttons added straight
            // to the screen.
            lyr_background.ZIndex = -2;
            lyr_background.AddChild(new Background
            {
                Image = quitTexture["bg_quit"],
            });

            // All three buttons share y 518 and are laid out left to right: try at x 58, exit at x
            // 188 and cancel at x 318.
            MyButtonBase button_exit = new MyButtonBase
            {
                Background = quitTexture["button_exit"],
                BackgroundOn = quitTexture["button_exit_on"],
                Position = new Vector2(188, 518),
            };

            button_exit.Released += new EventHandler<TouchEventArgs>(button_exit_Released);
            this.AddChild(button_exit);

            MyButtonBase button_try = new MyButtonBase
            {
                Background = quitTexture["button_try"],
                BackgroundOn = quitTexture["button_try_on"],
                Position = new Vector2(58, 518),
            };

            button_try.Released += new EventHandler<TouchEventArgs>(button_try_Released);
            this.AddChild(button_try);

            var button_cancel = new MyButtonBase
            {
                Background = quitTexture["button_cancel"],
                BackgroundOn = quitTexture["button_cancel_on"],
                Position = new Vector2(318, 518),
            };

            button_cancel.Released += new EventHandler<TouchEventArgs>(button_cancel_Released);
            this.AddChild(button_cancel);

            // Uses the current recommendation's 346x200 icon when one exists and otherwise the
            // bundled recommend_big texture; Recommend_Refreshed may replace it later.
            button_recommend = new MyButtonBase { Background = RecommendGameManager.Current.Recommend != null ? RecommendGameManager.Current.Recommend.Icon346x200Texture : quitTexture["recommend_big"], Position = new Vector2(67, 300) };
            // This shares the try button's handler, so tapping the promotion does exactly what try
            // does.
            button_recommend.Released += new EventHandler<TouchEventArgs>(button_try_Released);
            this.AddChild(button_recommend);
            // The handler is subscribed on every load and removed again in UnloadContent.
            RecommendGameManager.Current.Refreshed += Recommend_Refreshed;
            // The request is made after subscribing, so a Refreshed raised in response still
            // reaches Recommend_Refreshed.
            RecommendGameManager.Current.NextRecommend();

            AngryChefActivity.hide();

            base.LoadContent();
        }

        void Recommend_Refreshed(RecommendApp recommend)
        {
            // Reads the icon of the recommendation passed with the event, not
            // RecommendGameManager.Current.Recommend.
            button_recommend.Background = recommend.Icon346x200Texture;
        }

        void button_exit_Released(object sender, EventArgs e)
        {
            AngryChefGame.Instance.Exit();
        }

        /// <summary>
        /// If a current recommendation exists, its own AppDownload is used; otherwise the fixed
        /// store URI is parsed into an Intent and started on the game activity.
        /// </summary>
        void button_try_Released(object sender, EventArgs e)
        {
            // 主角推薦
            if (RecommendGameManager.Current.Recommend != null)
            {
                RecommendGameManager.Current.Recommend.AppDownload(null, e);
            }
            // 預設推薦
            else
            {
                Android.Content.Intent marketIntent = Android.Content.Intent.ParseUri("market://details?id=com.melrarel.games.coinmania", Android.Content.IntentUriType.None);
                AngryChefGame.Activity.StartActivity(marketIntent);
            }
        }

        void button_cancel_Released(object sender, EventArgs e)
        {
            ExitScreen(new AEFadeEffect(TimeSpan.FromSeconds(0.5f), 0));
        }

        void QuitScreen_BackKeyPressed(object sender, System.ComponentModel.CancelEventArgs e)
        {
            AudioHelper.PlayBackKeySound();
            // Marks the back press as handled through the cancel flag, then fades out over half a
            // second, as cancel does.
            e.Cancel = true;
            ExitScreen(new AEFadeEffect(TimeSpan.FromSeconds(0.5f), 0));
        }

        public override void UnloadContent()
        {
            RecommendGameManager.Current.Refreshed -= Recommend_Refreshed;
            resources.UnloadResources();

            base.UnloadContent();
        }

        public override void Update(System.TimeSpan elapsedTime, System.TimeSpan totalTime)
        {
            // The flag is cleared here, so each request from the game shows the promotion button
            // again and triggers exactly one NextRecommend call.
            if (AngryChefGame.Instance.DoNeedRefreshRecommend)
            {
                this.button_recommend.Visible = true;
                AngryChefGame.Instance.DoNeedRefreshRecommend = false;

                RecommendGameManager.Current.NextRecommend();
            }

            base.Update(elapsedTime, totalTime);
        }

        public override void Draw(AESpriteBatch spriteBatch, TimeSpan elapsedTime, TimeSpan totalTime)
        {
            base.Draw(spriteBatch,elapsedTime, totalTime);
        }
    }
}
