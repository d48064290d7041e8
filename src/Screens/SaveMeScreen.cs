/*
 * Runs the revive offer: a panel rises into view, a progress bar counts down, and tapping the
 * panel spends shields to revive. LoadContent builds the panel, a hidden shop overlay and the
 * gravity curve the panel follows. Update moves the panel, then shrinks the bar and ends the round
 * through Finish unless the player has tapped. With too few shields, a tap fades in the shop
 * overlay, whose get-more button opens IAPPaymentScreen as a popup. Purchases come back through
 * Update, either via the activity's HasPurchasedBySaveMeScreen flag or via IsResetSave, which
 * repeats the tap after a second.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using AEMobile.Android.GameFramework;
using AEMobile.Android.GameFramework.UI;
using AEMobile.Android.GameFramework.UI.Control;
using AEMobile.Android.GameFramework.XNA.Graphics;
using AngryChef.Helpers;
using AngryChef.Bases;
using AngryChef.Enums;
using AEMobile.Android.GameFramework.XNA.Effects;
using AEMobile.Android.GameFramework.XNA.GameServiceModels;

namespace AngryChef.Screens
{
    public class SaveMeScreen : GameScreen   
    {
        public ResourcesHelper resources;

        public Dictionary<string, Texture2D> savemeTexture;

        PlayScreen PlayScreen;

        Layer lyr_saveme;

        Layer lyr_shop;

        GravityCurves gravityCurves;

        Label lb_ProgressBar;

        /// <summary>
        /// Shields spent by one revive; the constructor sets it to 2 and lb_costShield shows it.
        /// </summary>
        int CostShieldCount;

        /// <summary>
        /// Set when a tap finds too few shields; Update fades the shop overlay in while it is true
        /// and clears it once opacity reaches 1.
        /// </summary>
        bool IsShowShop;

        /// <summary>
        /// Set by any tap on the panel; once true the countdown stops, so the round no longer ends
        /// by timeout.
        /// </summary>
        bool IsSaveMe;

        bool IsHideAD;

        /// <summary>
        /// Set by OnPropertyUsed after shields are added; Update then waits over a second and
        /// repeats the tap through btn_saveme_Released.
        /// </summary>
        bool IsResetSave;

        bool IsPlaySound;

        /// <summary>
        /// Seconds accumulated only while IsResetSave is true.
        /// </summary>
        float DelayTimeForBtn = 0;

        Label lb_shop;

        Label line1;

        Label line2;

        Label lb_shield;

        Button btn_close;

        Button btn_getmore;

        public SaveMeScreen(PlayScreen _playScreen)
        {
            this.Orientation = DisplayOrientation.Portrait;
            resources = new ResourcesHelper(this);
            this.PlayScreen = _playScreen;
            CostShieldCount = 2;
        }

        protected override void LoadContent()
        {
            savemeTexture = resources.LoadResources(this.Context);
            this.BackKeyPressed += new EventHandler<System.ComponentModel.CancelEventArgs>(SaveMeScreen_BackKeyPressed);

            Background mask = new Background();
            mask.Image = savemeTexture["mask"];
            mask.Scale = AngryChefGame.MaskScale;
            this.AddChild(mask);

            lyr_saveme = new Layer
            {
                Width = 337,
                Height = 231,
                Position = new Vector2(71, 800), 
            };
            this.AddChild(lyr_saveme);

            var lb_saveme = new Label
            {
                Background = savemeTexture["lb_saveme"],
                Position = Vector2.Zero,
            };
            lyr_saveme.AddChild(lb_saveme);

            Label lb_totalShield = new Label
            {
                Width = 56,
                Height = 30,
                Color = Color.White,
                Position = new Vector2(250, 16),
                Alignment = AlignmentType.MiddleCenter,
                Font = Get<SpriteFont>("Shared", "MTBold"),
                Text = AngryChefGame.Settings.TotalShieldCount >= 100 ? "99+" : AngryChefGame.Settings.TotalShieldCount.ToString(),
            };
            lyr_saveme.AddChild(lb_totalShield);

            Label lb_costShield = new Label
            {
                Color = new Color(111, 68, 46),
                Position = new Vector2(122, 102),
                Font = Get<SpriteFont>("Shared", "Rockwell30"),
                Text = CostShieldCount.ToString(),
            };
            lyr_saveme.AddChild(lb_costShield);

            // Width 212 is the countdown: once the panel has landed, Update takes 2 off per
            // update, so the bar is empty after 106 updates.
            lb_ProgressBar = new Label
            {
                Width = 212,
                Height = 19,
                Background = savemeTexture["lb_progressbar"],
                Position = new Vector2(62, 167),
            };
            lyr_saveme.AddChild(lb_ProgressBar);

            // An invisible button covering the whole 337x231 panel, so a tap anywhere on it counts
            // as the save-me tap.
            var btn_saveme = new MyButtonBase
            {
                Width = 337,
                Height = 231,
                Position = new Vector2(0, 0),
            };
            btn_saveme.Released += new EventHandler<TouchEventArgs>(btn_saveme_Released);
            lyr_saveme.AddChild(btn_saveme);

            // Moves the panel from (71, 800) to (71, 150); the curve reads the layer's position at
            // this moment, so that position must already be set.
            gravityCurves = new GravityCurves 
            {
                UpDelta = 15,
                Vector2s = new List<Vector2>
                {
                    lyr_saveme.Position, 
                    new Vector2(71, 150),
                }
            };

            int addX = 0;           //全屏直式
            int addY = 0;           //全屏直式

            // With these offsets the shop layer sits at (0, 0), and each child position subtracts
            // them, adding 17 to x and 235 to y; lb_shop, for example, lands at (17, 235).
            addY = -235;    
            addX = -17;
            
            #region [ShopUI...]

            lyr_shop = new Layer
            {
                Opacity = 0,
                Visible = false,
                Position = new Vector2(17 + addX, 235 + addY),
            };
            lyr_shop.isNotHandlePositionForChild = true;
            this.AddChild(lyr_shop);

            Label lb_shop = new Label
            {
                Position = new Vector2(0 - addX, 0 - addY),
                Background = savemeTexture["lb_getmore"],
            };
            this.lb_shop = lb_shop;
            lyr_shop.AddChild(lb_shop);

            Label line1 = new Label
            {
                Position = new Vector2(50 - addX, 70 - addY),
                Color = new Color(111, 68, 46),
                Font = Get<SpriteFont>("Shared", "Cooper20"),
                Text = "Your         are not enough,",
            };
            this.line1 = line1;
            lyr_shop.AddChild(line1);

            Label line2 = new Label
            {
                Position = new Vector2(50 - addX, 110 - addY),
                Color = new Color(111, 68, 46),
                Font = Get<SpriteFont>("Shared", "Cooper20"),
                Text = "do you want to get more?",
            };
            this.line2 = line2;
            lyr_shop.AddChild(line2);

            // The shield icon, scaled to 0.4, ends at (143, 295), near line1 at (67, 305), whose
            // text leaves a run of spaces after Your.
            Label shield = new Label
            {
                Position = new Vector2(126 - addX, 60 - addY),
                Background = Get<Texture2D>("Play", "shield_live"),
                Scale = 0.4f,
            };
            this.lb_shield = shield;
            lyr_shop.AddChild(lb_shield);

            // After the offsets this button sits at (414, 223).
            btn_close = new MyButtonBase
            {
                Background = savemeTexture["btn_close"],
                BackgroundOn = savemeTexture["btn_close_press"],
                Position = new Vector2(397 - addX, -12 - addY),
            };
            btn_close.Released += new EventHandler<TouchEventArgs>(btn_close_Released);
            lyr_shop.AddChild(btn_close);

            btn_getmore = new MyButtonBase
            {
                Background = savemeTexture["btn_getmore"],
                BackgroundOn = savemeTexture["btn_getmore_on"],
                Position = new Vector2(123 - addX, 168 - addY),
            };
            btn_getmore.Released += new EventHandler<TouchEventArgs>(btn_getmore_Released);
            lyr_shop.AddChild(btn_getmore);

            #endregion

            AngryChefActivity.setAdPosition(0);


            base.LoadContent();
        }

        public override void UnloadContent()
        {
            resources.UnloadResources();
                       
            base.UnloadContent();
        }
        void btn_getmore_Released(object sender, TouchEventArgs e)
        {
            GameHelper.UploadFlurryForTotalGotoShopSaveMeTimes("SaveMe");
            // IsGoToStore is read back in Update, where either activation flag clears it.
            AngryChefGame.GameVariable.IsGoToStore = true;
            IsHideAD = true;

            Popup(new IAPPaymentScreen());
        }
        void btn_close_Released(object sender, TouchEventArgs e)
        {
            // Closing ends the round the same way the countdown does.
            Finish();
        }

        void btn_saveme_Released(object sender, TouchEventArgs e)
        {
            // This is set before the shield check, so even a tap that opens the shop stops the
            // countdown.
            IsSaveMe = true;
            // With 5 shields, a tap leaves 3 and revives; with 1 shield, nothing is spent and the
            // shop opens.
            if (CostShieldCount <= AngryChefGame.Settings.TotalShieldCount)
            {
                AngryChefGame.Settings.TotalShieldCount -= CostShieldCount;
                AngryChefGame.GameVariable.UseShieldCountPerRound += 1;
                GameHelper.ChangeStateTo(GameState.Revive);
                ExitScreen(new AEFadeEffect(TimeSpan.FromSeconds(0.5f), 0));
                // The three sound flags are cleared once the revive state is set and the fade-out
                // has begun.
                AngryChefGame.PlayerVariable.IsPlayBossMusic = false;
                AngryChefGame.PlayerVariable.IsPlayRunningSound = false;
                AngryChefGame.PlayerVariable.IsPlayObstacleMusic = false;
            }
            else
            {
                GameHelper.UploadFlurryForTotalNeedCostSaveMeTimes();
                IsShowShop = true;
            }
            
        }

        void SaveMeScreen_BackKeyPressed(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Finish();
        }

        public override void Update(TimeSpan elapsedTime, TimeSpan totalTime)
   
        {
            if (this.IsActive)
            {
                // The flag is reset first so a purchase is applied once; the revive then repeats
                // the successful-tap steps, taking a fixed 2 from the total.
                if (((AngryChefActivity)AngryChefGame.Activity).HasPurchasedBySaveMeScreen)
                {
                    ((AngryChefActivity)AngryChefGame.Activity).HasPurchasedBySaveMeScreen = false;

                    AngryChefGame.Settings.TotalShieldCount -= 2;
                    AngryChefGame.GameVariable.UseShieldCountPerRound += 1;
                    GameHelper.ChangeStateTo(GameState.Revive);
                    ExitScreen(new AEFadeEffect(TimeSpan.FromSeconds(0.5f), 0));
                    AngryChefGame.PlayerVariable.IsPlayBossMusic = false;
                    AngryChefGame.PlayerVariable.IsPlayRunningSound = false;
                    AngryChefGame.PlayerVariable.IsPlayObstacleMusic = false;
                }


                // Each update moves the panel until the gravity move reports finished; the
                // countdown starts only afterwards.
                if (!gravityCurves.IsMoveFinish)
                {
                    lyr_saveme.Position = gravityCurves.GravityMove(elapsedTime, lyr_saveme.Position, false);
                }
                else
                {
                    if (!IsSaveMe)
                    {
                        // An empty bar with no tap ends the round through Finish.
                        if (lb_ProgressBar.Width > 0)
                        {
                            lb_ProgressBar.Width -= 2;
                        }
                        else
                        {
                            Finish();
                        }
                    }
                    
                }
                // Plays the pop-up sound once, on the first update where the panel has moved above
                // its start at y 800.
                if (lyr_saveme.Position.Y < 800 && !IsPlaySound)
                {
                    IsPlaySound = true;
                    AudioHelper.PlayPOPUP_SAVEME();
                }

                // After a store visit, either activation flag clears IsGoToStore and itself; the
                // WP7 flag also sets IsSaveMe, which keeps the countdown stopped.
                if (AngryChefGame.GameVariable.IsWP7Activated || AngryChefGame.GameVariable.IsWP8Activated)
                {
                    if(AngryChefGame.GameVariable.IsGoToStore)
                    {
                        AngryChefGame.GameVariable.IsGoToStore = false;
                        if (AngryChefGame.GameVariable.IsWP7Activated)
                        {
                            IsSaveMe = true;
                            AngryChefGame.GameVariable.IsWP7Activated = false;
                        }
                        if (AngryChefGame.GameVariable.IsWP8Activated)
                        {
                            AngryChefGame.GameVariable.IsWP8Activated = false;
                        }
                    }                
                }

                if (IsResetSave)
                {
                    DelayTimeForBtn += (float)elapsedTime.TotalSeconds;
                }
                // The retry fires once more than a second has accumulated; it calls the tap
                // handler with null arguments, which the handler does not read.
                if (IsResetSave && DelayTimeForBtn>1)
                {
                    IsResetSave = false;

                    btn_saveme_Released(null, null);
                }  
                
                // Opacity rises by 0.1 per update and is set to exactly 1 once it reaches 0.9, so
                // the fade from 0 takes about ten updates.
                if (IsShowShop)
                {
                    lyr_shop.Visible = true;
                    if (lyr_shop.Opacity < 0.9f)
                    {
                        lyr_shop.Opacity += 0.1f;
                    }
                    else
                    {
                        lyr_shop.Opacity = 1;
                        IsShowShop = false;
                    }
                }


            }
            else
            {
                // While the screen is inactive only IsHideAD is reset; purchase checks, the panel
                // move and the countdown all wait.
                IsHideAD = false;
                
            }
            base.Update(elapsedTime, totalTime);
        }

        public override void Draw(AESpriteBatch spriteBatch, TimeSpan elapsedTime, TimeSpan totalTime)
        {
            base.Draw(spriteBatch,elapsedTime, totalTime);
            
        }
        #region 內部方法
        /// <summary>
        /// Ends the round by switching the game state to Finish and fading out; it is reached from
        /// the close button, the back key and an empty countdown.
        /// </summary>
        void Finish()
        {
            GameHelper.ChangeStateTo(GameState.Finish);
            ExitScreen(new AEFadeEffect(TimeSpan.FromSeconds(0.5f), 0));
        }
        void OnPropertyUsed(PurchasedProperty property)
        {
            int Count = 0;
            // Orders whose Order text contains IAPProperty take the count from the digits in Name,
            // so a name such as Shield10 gives 10; other orders sum the Amount of every item in
            // GoodsList.
            if (property.Order.Contains("IAPProperty"))
            {
                string extention = System.Text.RegularExpressions.Regex.Replace(property.Name, "[^0-9]", "");
                Count += int.Parse(extention);
            }
            else
            {
                foreach (var goods in property.GoodsList)
                {
                    Count += (int)goods.Amount;
                }
            }
            // Both the bought total and the spendable total grow, the settings are saved, and
            // IsResetSave makes Update retry the revive a second later.
            AngryChefGame.Settings.BuyShieldCount += Count;
            AngryChefGame.Settings.TotalShieldCount += Count;           

            StateHelper.SetSetting();
            IsResetSave = true;
        }
        #endregion
    }
}
