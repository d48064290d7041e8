/*
 * Plays an animated splash logo and URL strip, then moves to the menu. LoadContent puts both
 * sprite sheets on one layer and hides the ad. Update starts the splash music when the logo
 * reaches its second column. When the logo shows its last cell, Update starts loading shared
 * resources once and, after AngryChefGame.Instance.BackgroundContent reports IsLoaded, navigates
 * to a MenuScreen. The back key plays a click and exits the game.
 */
using AngryChef.Bases;
using AngryChef.Helpers;
using AEMobile.Android.GameFramework;
using AEMobile.Android.GameFramework.Sprite;
using AEMobile.Android.GameFramework.UI;
using AEMobile.Android.GameFramework.UI.Control;
using AEMobile.Android.GameFramework.XNA;
using AEMobile.Android.GameFramework.XNA.Effects;
using AEMobile.Android.GameFramework.XNA.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace AngryChef.Screens
{
    public class SplashScreen : GameScreen
    {
        /// <summary>
        /// One-shot guards, so the shared load and the music start only once while Update runs
        /// every frame.
        /// </summary>
        bool IsStartLoad = false;
        bool IsStartPlay = false;

        Layer layer;

        SingleAutomaticSprite LogoSprite;
        SingleAutomaticSprite webSprite;

        ResourcesHelper resources;
        Dictionary<string, Texture2D> splashTexture;

        public SplashScreen()
        {
            Orientation = Microsoft.Xna.Framework.DisplayOrientation.LandscapeLeft;
            resources = new ResourcesHelper(this);
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        protected override void LoadContent()
        {
            splashTexture = resources.LoadResources(Context);
            BackKeyPressed += SplashScreen_BackKeyPressed;

            layer = new Layer();
            this.AddLayer(layer);

            Label bg = new Label();
            bg.Background = splashTexture["splash_bg"];
            layer.AddChild(bg);

            // The logo sheet is 7 columns by 3 rows, so each frame is a seventh of the texture
            // width and a third of its height: 21 cells at 100 ms each, with no looping.
            LogoSprite = new SingleAutomaticSprite()
            {
                Texture = splashTexture["splash_logo"],
                SheetSize = new Point(7, 3),
                FrameSize = new Point(splashTexture["splash_logo"].Width / 7, splashTexture["splash_logo"].Height / 3),
                CurrentFrame = new Point(0, 0),
                Position = new Vector2(104, 258),
                Scale = 1,
                TimeSpanPerFrame = TimeSpan.FromMilliseconds(100),
                IsFrameLoop = false,
            };
            layer.AddChild(LogoSprite);

            // The URL strip is a single column of 7 rows, so each frame is the full width and a
            // seventh of the height.
            webSprite = new SingleAutomaticSprite()
            {
                Texture = splashTexture["splash_url"],
                SheetSize = new Point(1, 7),
                FrameSize = new Point(splashTexture["splash_url"].Width / 1, splashTexture["splash_url"].Height / 7),
                CurrentFrame = new Point(0, 0),
                Position = new Vector2(100, 732),
                Scale = 1,
                TimeSpanPerFrame = TimeSpan.FromMilliseconds(100),
                IsFrameLoop = false,
            };
            layer.AddChild(webSprite);

            // No ad is shown during the splash.
            AngryChefActivity.hide();

            base.LoadContent();
        }

        public override void UnloadContent()
        {
            resources.UnloadResources();
            base.UnloadContent();
        }


        void SplashScreen_BackKeyPressed(object sender, CancelEventArgs e)
        {
            AudioHelper.PlayBtnClickSound();
            // The back key here leaves the whole game, not just this screen.
            AngryChefGame.Instance.Exit();
        }

        public override void Update(TimeSpan elapsedTime, TimeSpan totalTime)
        {
            // CurrentFrame.X is 1 in every row, so IsStartPlay keeps the music from restarting on
            // later rows.
            if (LogoSprite.CurrentFrame.X == 1 && !IsStartPlay)
            {
                IsStartPlay = true;
                AudioHelper.PlaySPLASHBGM();
            }

            // Matches the last cell, column 6 of row 2; this block runs on every frame while that
            // cell is shown, so the guards below keep each step from repeating.
            if (LogoSprite.CurrentFrame.X == LogoSprite.SheetSize.X - 1 && LogoSprite.CurrentFrame.Y == LogoSprite.SheetSize.Y - 1)
            {
                if (!IsStartLoad)
                {
                    IsStartLoad = true;
                    resources.LoadSharedResources();
                }

                // Navigation waits until the background content is loaded; until then, and while
                // NavigatingFrom is true, this check simply repeats on later frames.
                if (!NavigatingFrom && AngryChefGame.Instance.BackgroundContent.IsLoaded)
                {
                    // Either value of IsNeedRestore leads to MenuScreen(true).
                    if (AngryChefGame.IsNeedRestore)
                    {
                        Navigate(new MenuScreen(true));
                    }
                    else
                    {
                        Navigate(new MenuScreen(true));
                    }
                }
            }
            base.Update(elapsedTime, totalTime);
        }

        public override void Draw(AESpriteBatch spriteBatch, TimeSpan elapsedTime, TimeSpan totalTime)
        {
            base.Draw(spriteBatch, elapsedTime, totalTime);
        }
    }
}
