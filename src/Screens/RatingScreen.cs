/*
 * Shows a rating prompt panel that slides in along a curve and slides back out when the player
 * answers or presses back. LoadContent adds a mask and a container layer holding the panel, a
 * message and two buttons, then loads the expansion curve through InitializePositions. Each Update
 * calls EffectExpandOrCollapseLayer, which moves the container along movePosition's control points
 * until IsComplate is set. The buttons and the back key clear IsExpansion and IsComplate and call
 * InitializePositions again, so the following updates run the close curve, and its end fades the
 * screen out. The OK button also grants a one-time shield and opens the store page.
 */
using System;
using System.Collections.Generic;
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
using AngryChef.Common;
using AEMobile.Android.GameFramework.XNA.Effects;
using AEMobile.Android.GameFramework.XNA.GameServiceModels;


namespace AngryChef.Screens
{
    public class RatingScreen : GameScreen   
    {
        #region [Fields...]

        ResourcesHelper resources;

        Dictionary<string, Texture2D> ratingTexture;

        Layer lyr_container;

        /// <summary>
        /// Chooses both the curve that InitializePositions loads and the branch that
        /// EffectExpandOrCollapseLayer runs, so it must be set before InitializePositions is
        /// called.
        /// </summary>
        public bool IsExpansion;

        /// <summary>
        /// While true the slide effect does nothing; it is set once the current curve has finished.
        /// </summary>
        public bool IsComplate;

        BezierCurves movePosition;


        /// <summary>
        /// Time accumulated since the current curve started; because it only grows, t advances
        /// faster as the slide goes on.
        /// </summary>
        TimeSpan WaitingTime;

        #endregion


        #region [Constructor...]

        public RatingScreen()
        {
            this.Orientation = DisplayOrientation.Portrait;
            resources = new ResourcesHelper(this);
        }

        #endregion

        #region [Methods...]

        protected override void LoadContent()
        {
            ratingTexture = resources.LoadResources(this.Context);

            this.BackKeyPressed += new EventHandler<System.ComponentModel.CancelEventArgs>(RatingScreen_BackKeyPressed);
            this.IsExpansion = true;
            this.IsComplate = false;

            Background mask = new Background();
            mask.Image = ratingTexture["mask"];
            mask.Scale = AngryChefGame.MaskScale;
            this.AddChild(mask);

            // This starting position is overwritten on the first Update, which rebuilds the
            // position from the curve.
            lyr_container = new Layer
            {
                Position = new Vector2(0, -580),
                ZIndex = 2,
            };
            this.AddChild(lyr_container);

            var lb_RatingBg = new Label
            {
                Background = ratingTexture["rating_bg"],
                Position = new Vector2(51, -31),
            };
            lyr_container.AddChild(lb_RatingBg);
            Label lb_warning;
            // A player who has already rated sees lb_rating_star instead of lb_rating, drawn at
            // the same spot.
            if (!AngryChefGame.Settings.IsRateUs)
            {
                lb_warning = new Label
                {
                    Background = ratingTexture["lb_rating"],
                    Position = new Vector2(95, 366),
                };
            }
            else
            {
                lb_warning = new Label
                {
                    Background = ratingTexture["lb_rating_star"],
                    Position = new Vector2(95, 366),
                };
            }
            lyr_container.AddChild(lb_warning);

            var btn_ok = new MyButtonBase
            {
                Background = ratingTexture["btn_ok"],
                BackgroundOn = ratingTexture["btn_ok_press"],
                Position = new Vector2(98, 458),
            };
            btn_ok.Released += new EventHandler<TouchEventArgs>(btn_ok_Released);
            lyr_container.AddChild(btn_ok);

            var btn_cancel = new MyButtonBase
            {
                Background = ratingTexture["btn_cancel"],
                BackgroundOn = ratingTexture["btn_cancel_press"],
                Position = new Vector2(309, 458),
            };
            btn_cancel.Released += new EventHandler<TouchEventArgs>(btn_cancel_Released);
            lyr_container.AddChild(btn_cancel);

            // InitializePositions writes into movePosition, so the object must exist first;
            // IsExpansion is already true, so the expansion curve and speed are loaded.
            movePosition = new BezierCurves();
            this.InitializePositions();

            base.LoadContent();
        }

        void btn_cancel_Released(object sender, TouchEventArgs e)
        {
            // Clearing IsExpansion before InitializePositions loads the close curve and resets t
            // and WaitingTime. Clearing IsComplate restarts the effect, even if the panel had not
            // finished expanding.
            this.IsExpansion = false;
            this.IsComplate = false;
            this.InitializePositions();
        }

        void btn_ok_Released(object sender, TouchEventArgs e)
        {
            // The shield is given only the first time; the flag is saved with the reward so
            // later taps just open the store.
            if (!AngryChefGame.Settings.IsRateUs)
            {
                AngryChefGame.Settings.IsRateUs = true;
                IncreaseOnceShield();

                StateHelper.SetSetting();
            }
            // The store page opens on every tap, whether or not the reward was given.
            this.Navigate("market://details?id=com.melrarel.angrychef");

            this.IsExpansion = false;
            this.IsComplate = false;
            this.InitializePositions();
        }

        void RatingScreen_BackKeyPressed(object sender, System.ComponentModel.CancelEventArgs e)
        {
            AudioHelper.PlayBackKeySound();
            // Plays the back sound, then starts the same collapse as the cancel button.
            this.IsExpansion = false;
            this.IsComplate = false;
            this.InitializePositions();
        }

        public override void UnloadContent()
        {
            resources.UnloadResources();

            base.UnloadContent();
        }

        /// <summary>
        /// Position is rebuilt each frame as sum of BernsteinBasis(i, n, t) * point[i] over the control
        /// points, with n = count - 1, starting from zero. Both branches run the same curve maths;
        /// they differ only in what happens at the end.
        /// </summary>
        private void EffectExpandOrCollapseLayer(TimeSpan elapsedTime)
        {
            if (!this.IsComplate)
            {
                if (this.IsExpansion)
                {
                    this.WaitingTime += elapsedTime;
                    this.lyr_container.Position = Vector2.Zero;
                    
                    for (int i = 0; i < movePosition.Vector2s.Count; i++)
                    {
                        this.lyr_container.Position += movePosition.BernsteinBasis(i, movePosition.Vector2s.Count - 1, movePosition.t) * movePosition.Vector2s[i];
                    }

                    // Because WaitingTime keeps growing, the step grows each frame. With 16 ms
                    // frames and the expansion speed 0.1, frame k adds 0.0016*k, so t passes 1
                    // after 35 frames (0.0008*35*36 ≈ 1.008). With the close speed 0.6, frame k
                    // adds 0.0096*k, and 14 frames suffice (0.0048*14*15 ≈ 1.008).
                    movePosition.t += (float)(this.WaitingTime.TotalMilliseconds * 0.001f * movePosition.AddSpeed);
                    // The position is computed before t is advanced, so the frame where t reaches
                    // 1 sets the curve end point itself.
                    if (movePosition.t >= 1)
                    {
                        this.lyr_container.Position = movePosition.Vector2s[movePosition.Vector2s.Count - 1];
                        this.IsComplate = true;
                        return;
                    }
                }
                else
                {
                    this.WaitingTime += elapsedTime;
                    this.lyr_container.Position = Vector2.Zero;
                  
                    for (int i = 0; i < movePosition.Vector2s.Count; i++)
                    {
                        this.lyr_container.Position += movePosition.BernsteinBasis(i, movePosition.Vector2s.Count - 1, movePosition.t) * movePosition.Vector2s[i];
                    }

                    movePosition.t += (float)(this.WaitingTime.TotalMilliseconds * 0.001f * movePosition.AddSpeed);
                    // The collapse ends only when t has reached 1 and the container is at or above
                    // y -780; until both hold, t keeps growing and positions are still computed
                    // from it.
                    if (movePosition.t >= 1 && this.lyr_container.Position.Y <= -780)
                    {
                        this.IsComplate = true;
                        // IsComplate stops further effect updates while the half-second fade-out
                        // runs.
                        ExitScreen(new AEFadeEffect(TimeSpan.FromSeconds(0.5f), 0));
                        return;
                    }
                }
            }
        }
        public void InitializePositions()
        {
            // Resetting both the clock and t makes each new curve start from its first control
            // point, because the effect always rebuilds the position from t.
            this.WaitingTime = TimeSpan.Zero;
            this.movePosition.t = 0;
            if (IsExpansion)
            {
                this.movePosition.AddSpeed = 0.1f;
                // Both curve lists are taken from Config as they are; expansion uses the slower
                // 0.1 speed and closing the faster 0.6.
                this.movePosition.Vector2s = Config.SettingExpansionVectors;
            }
            else
            {
                this.movePosition.AddSpeed = 0.6f;
                this.movePosition.Vector2s = Config.SettingCloseVectors;
            }
        }
        /// <summary>
        /// Adds one shield to the total. Saving is left to the caller; btn_ok_Released saves the
        /// settings after this call.
        /// </summary>
        private void IncreaseOnceShield()
        {
            List<Goods> goodsList = new List<Goods>();
            goodsList.Add(new Goods
            {
                Amount = 1,
                Id = 1,
            });

            // Only the running total changes; this is the same TotalShieldCount that SaveMeScreen
            // spends from.
            AngryChefGame.Settings.TotalShieldCount += 1;
        }

        public override void Update(TimeSpan elapsedTime, TimeSpan totalTime)
        { 
            // The slide runs before base.Update, so the container's new position is already set
            // for the rest of the frame.
            EffectExpandOrCollapseLayer(elapsedTime);

            base.Update(elapsedTime, totalTime);
        }

        public override void Draw(AESpriteBatch spriteBatch, TimeSpan elapsedTime, TimeSpan totalTime)
        { 
            base.Draw(spriteBatch, elapsedTime, totalTime);
        }
        #endregion
    }
}
