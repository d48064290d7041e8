/*
 * Pops up over the play screen to say the player's shields are not enough and to offer a trip to
 * the shop. LoadContent lays out a dimming mask, plus a panel layer holding text, a shield icon, a
 * close button and a shop button. Closing the panel or pressing back fades the screen out through
 * BackPlay. Returning from the store starts a two-second wait, after which the screen leaves on
 * its own only if the shield count is above zero, and it tells PlayScreen a shield came back.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using AEMobile.Android.GameFramework;
using AEMobile.Android.GameFramework.UI;
using AEMobile.Android.GameFramework.UI.Control;
using AngryChef.Helpers;
using AngryChef.Effects;
using AEMobile.Android.GameFramework.XNA.Touch;
using AEMobile.Android.GameFramework.XNA.Sprites;
using AngryChef.Screens;
using System.ComponentModel;
using AEMobile.Android.GameFramework.XNA.Graphics;
using AEMobile.Android.GameFramework.XNA.Effects;
using Button = AEMobile.Android.GameFramework.UI.Control.Button;
using AngryChef.Bases;

namespace AngryChef.Screens
{
    public class GetShieldScreen : GameScreen
    {
        public ResourcesHelper resources;
        public Dictionary<string, Texture2D> getShieldTexture;
        public bool IsHideAD;
        Layer lyr_shop;
        Label lb_shop;
        Label line1;
        Label line2;
        Label lb_shield;

        Button btn_close;
        ShopCartButtonBase btn_getmore;

        /// <summary>
        /// Set when the player returns from the store, and stays set until the screen leaves with
        /// at least one shield.
        /// </summary>
        bool IsExitScreen;
        /// <summary>
        /// Seconds accumulated since IsExitScreen was set.
        /// </summary>
        float DelayExitScreen;
        PlayScreen PlayScreen;

        public GetShieldScreen(PlayScreen playScreen)
        {
            this.Orientation = DisplayOrientation.Portrait;

            resources = new ResourcesHelper(this);
            this.PlayScreen = playScreen;
        }

        protected override void LoadContent()
        {
            getShieldTexture = resources.LoadResources(Context);
            this.BackKeyPressed += new EventHandler<CancelEventArgs>(GetShieldScreen_BackKeyPressed);

            AddChild(new Background { Image = getShieldTexture["mask"], Scale = AngryChefGame.MaskScale });
            // dx and dy cancel the layer's base position (17, 235), which puts the layer at the
            // origin while each child adds the offset back. For example, lb_shop ends at (17, 235)
            // and line1 at (67, 305).
            int dy = 0, dx = 0;
            dy = -235;
            dx = -17;
            lyr_shop = new Layer()
            {
                Position = new Vector2(17 + dx, 235 + dy)
            };
            lyr_shop.isNotHandlePositionForChild = true;
            AddChild(lyr_shop);

            lb_shop = new Label()
            {
                Position = new Vector2(-dx, -dy),
                Background = getShieldTexture["lb_getmore"]
            };
            lyr_shop.AddChild(lb_shop);
            // The blank run in this text is where lb_shield is drawn, at (143, 295) and scale 0.4.
            line1 = new Label()
            {
                Position = new Vector2(50 - dx, 70 - dy),
                Color = new Color(111, 68, 46),
                Font = Get<SpriteFont>("Shared", "Cooper20"),
                Text = "Your         are not enough,"
            };
            lyr_shop.AddChild(line1);
            line2 = new Label()
            {
                Position = new Vector2(50 - dx, 110 - dy),
                Color = new Color(111, 68, 46),
                Font = Get<SpriteFont>("Shared", "Cooper20"),
                Text = "do you want to get more?"
            };
            lyr_shop.AddChild(line2);
            lb_shield = new Label()
            {
                Position = new Vector2(126 - dx, 60 - dy),
                Background = Get<Texture2D>("Play", "shield_live"),
                Scale = 0.4f,
            };
            lyr_shop.AddChild(lb_shield);

            btn_close = new MyButtonBase()
            {
                Background = getShieldTexture["btn_close"],
                BackgroundOn = getShieldTexture["btn_close_press"],
                Position = new Vector2(397 - dx, -12 - dy)
            };
            btn_close.Released += new EventHandler<TouchEventArgs>(btn_close_Released);

            lyr_shop.AddChild(btn_close);

            btn_getmore = new ShopCartButtonBase(this, getShieldTexture["btn_getmore"], getShieldTexture["btn_getmore_on"])
            {
                Position = new Vector2(123 - dx, 168 - dy)
            };

            lyr_shop.AddChild(btn_getmore);

            base.LoadContent();
        }

        void btn_close_Released(object sender, TouchEventArgs e)
        {
            BackPlay();
        }

        /// <summary>
        /// Fades the screen out over half a second and clears the boss-music, running-sound and
        /// obstacle-music flags.
        /// </summary>
        private void BackPlay()
        {
            ExitScreen(new AEFadeEffect(TimeSpan.FromSeconds(0.5), 0.0f));
            AngryChefGame.PlayerVariable.IsPlayBossMusic = false;
            AngryChefGame.PlayerVariable.IsPlayRunningSound = false;
            AngryChefGame.PlayerVariable.IsPlayObstacleMusic = false;
        }

        void GetShieldScreen_BackKeyPressed(object sender, CancelEventArgs e)
        {
            AudioHelper.PlayBackKeySound();
            BackPlay();
        }

        public override void UnloadContent()
        {
            resources.UnloadResources();
            base.UnloadContent();
        }

        public override void Update(TimeSpan elapsedTime, TimeSpan totalTime)
        {
            if (IsActive)
            {
                if (AngryChefGame.GameVariable.IsWP7Activated || AngryChefGame.GameVariable.IsWP8Activated)
                {
                    if (AngryChefGame.GameVariable.IsGoToStore)
                    {
                        IsExitScreen = true;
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
                }

                if (IsExitScreen)
                {
                    DelayExitScreen += (float)elapsedTime.TotalSeconds;
                    // Leaving needs both the delay and at least one shield. If the store trip
                    // added none, the flag stays set and the check repeats every frame. For
                    // example, 0 shields at 2.5 s keeps the popup open, and it closes on the first
                    // frame the count is 1.
                    if (DelayExitScreen > 2 && AngryChefGame.Settings.TotalShieldCount > 0)
                    {
                        // Tells the play screen a shield is back before the fade starts.
                        PlayScreen.IsGetShieldBack = true;
                        BackPlay();
                        IsExitScreen = false;
                    }
                }
            }
            else
            {
                IsHideAD = false;
            }
            base.Update(elapsedTime, totalTime);
        }
    }
}
