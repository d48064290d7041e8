/*
 * Shows a settings panel over the screen that opened it: a mask background plus a layer of buttons
 * that slides in along a Bézier curve and slides back out before the screen exits. LoadContent
 * builds the controls, sets IsExpansion and calls InitializePositions to choose the slide-in
 * curve. The close button and the back key turn IsExpansion off, clear IsComplate and call
 * InitializePositions again to choose the slide-out curve. Each Update runs
 * EffectExpandOrCollapseLayer, which moves the layer until IsComplate is set; the slide-out path
 * ends with ExitScreen.
 */
using AngryChef.Bases;
using AngryChef.Common;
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
    public class SettingScreen : GameScreen
    {
        /// <summary>
        /// Textures from ResourcesHelper.LoadResources, looked up by keys such as mask, setting_bg
        /// and the button images; filled in LoadContent.
        /// </summary>
        public Dictionary<string, Texture2D> settingTexture;

        /// <summary>
        /// The screen that opened this one; it is cast to MenuScreen only when NavigateScreenName
        /// equals MenuScreen.
        /// </summary>
        public GameScreen GameScreen;
        public String NavigateScreenName;

        private ResourcesHelper resources;
        private Layer lyr_container;
        /// <summary>
        /// IsExpansion picks the direction: true slides in and false slides out. IsComplate stops
        /// EffectExpandOrCollapseLayer from moving the layer once the current slide is done.
        /// </summary>
        public bool IsExpansion;
        public bool IsComplate;
        BezierCurves movePosition;
        /// <summary>
        /// Time since the current slide started; InitializePositions resets it to zero and each
        /// frame adds its elapsed time.
        /// </summary>
        private TimeSpan WaitingTime = TimeSpan.Zero;

        public SettingScreen(GameScreen gameScreen)
        {
            Orientation = Microsoft.Xna.Framework.DisplayOrientation.LandscapeLeft;
            resources = new ResourcesHelper(this);
            this.GameScreen = gameScreen;
            NavigateScreenName = GameHelper.GetGameScreenName(gameScreen);
        }

        protected override void LoadContent()
        {
            settingTexture = resources.LoadResources(Context);
            BackKeyPressed += SettingScreen_BackKeyPressed;

            IsExpansion = true;
            IsComplate = false;

            Background bg_mask = new Background()
            {
                Image = settingTexture["mask"],
                Scale = AngryChefGame.MaskScale,
            };

            this.AddChild(bg_mask);

            // The layer starts at Y -580, above the visible area. Every panel control is placed
            // relative to it, so moving the layer moves the whole panel.
            lyr_container = new Layer() { Position = new Vector2(0, -580), ZIndex = 2 };
            this.AddChild(lyr_container);

            Label lb_setting_bg = new Label()
            {
                Background = settingTexture["setting_bg"],
                Position = new Vector2(51, -31),
            };
            lyr_container.AddChild(lb_setting_bg);

            Label lb_title = new Label()
            {
                Background = settingTexture["lb_title"],
                Position = new Vector2(46, 55),
            };
            lyr_container.AddChild(lb_title);

            Button btn_close = new MyButtonBase()
            {
                Background = settingTexture["btn_close"],
                BackgroundOn = settingTexture["btn_close_press"],
                Position = new Vector2(363, 124),
            };
            btn_close.Released += btn_close_Released;
            lyr_container.AddChild(btn_close);

            Button btn_sound = new SoundButtonBase(this)
            {
                Position = new Vector2(130, 210),
            };
            lyr_container.AddChild(btn_sound);

            Button btn_music = new MusicButtonBase(this)
            {
                Position = new Vector2(271, 214),
            };
            lyr_container.AddChild(btn_music);

            Button btn_help = new HelpButtonBase(this)
            {
                Position = new Vector2(150, 307),
            };
            lyr_container.AddChild(btn_help);

            Button btn_rate = new RateUsButtonBase(this)
            {
                Position = new Vector2(150, 384),
            };
            lyr_container.AddChild(btn_rate);

            Button btn_moregame = new MoregameButtonBase(settingTexture["btn_moregame"], settingTexture["btn_moregame_press"])
            {
                Position = new Vector2(150, 461),
            };
            lyr_container.AddChild(btn_moregame);

            movePosition = new BezierCurves();
            // movePosition must exist before InitializePositions, which writes its fields; because
            // IsExpansion is already true, this chooses the slide-in curve.
            this.InitializePositions();

            AngryChefActivity.show();
            // Shows the ad and places it at the bottom, using the back buffer height.
            AngryChefActivity.setAdPositionBottom((this.Context as AEGame).Graphics.PreferredBackBufferHeight);
            base.LoadContent();
        }

        void btn_close_Released(object sender, TouchEventArgs e)
        {
            // Closing reuses the same animation state. Clearing IsComplate restarts movement even
            // if the slide-in had finished, and InitializePositions restarts t at zero on the
            // slide-out curve.
            IsExpansion = false;
            IsComplate = false;

            this.InitializePositions();
        }

        void SettingScreen_BackKeyPressed(object sender, CancelEventArgs e)
        {
            // Same close path as the close button, plus the back key sound.
            IsExpansion = false;
            IsComplate = false;
            this.InitializePositions();
            AudioHelper.PlayBackKeySound();
        }

        public override void UnloadContent()
        {
            resources.UnloadResources();
            base.UnloadContent();
        }

        void EffectExpandOrCollapseLayer(TimeSpan elapsedTime)
        {
            if (!IsComplate)
            {
                if (IsExpansion)
                {
                    WaitingTime += elapsedTime;
                    lyr_container.Position = Vector2.Zero;
                    for (int i = 0; i < movePosition.Vector2s.Count; i++)
                    {
                        // The position is the Bézier point at the current t: the sum of each
                        // control point times its Bernstein weight for degree Count - 1.
                        lyr_container.Position += (movePosition.BernsteinBasis(i, movePosition.Vector2s.Count - 1, movePosition.t) * movePosition.Vector2s[i]);
                    }
                    // t grows by the whole accumulated WaitingTime, not only this frame's time, so
                    // each step is larger than the last. Example at about 16.7 ms per frame with
                    // AddSpeed 0.1: the steps are 0.00167, 0.00333, 0.005 and so on. After n
                    // frames t is 0.00167 × n(n+1)/2, which first passes 1 on frame 35.
                    movePosition.t += (float)(WaitingTime.TotalMilliseconds * 0.001f * movePosition.AddSpeed);

                    // The position is computed before t is advanced, so the frame where t reaches
                    // 1 sets the curve end point itself.
                    if (movePosition.t >= 1)
                    {
                        lyr_container.Position = movePosition.Vector2s[movePosition.Vector2s.Count - 1];
                        IsComplate = true;
                    }
                }
                else
                {
                    // While the panel closes over the menu, the menu's IsClockwiseRotateSetting
                    // flag is set on every slide-out frame.
                    if (NavigateScreenName == "MenuScreen")
                    {
                        (GameScreen as MenuScreen).IsClockwiseRotateSetting = true;
                    }

                    WaitingTime += elapsedTime;
                    lyr_container.Position = Vector2.Zero;
                    for (int i = 0; i < movePosition.Vector2s.Count; i++)
                    {
                        lyr_container.Position += (movePosition.BernsteinBasis(i, movePosition.Vector2s.Count - 1, movePosition.t) * movePosition.Vector2s[i]);
                    }
                    // With AddSpeed 0.6 the growing step is 0.01 × frame count at about 16.7 ms
                    // per frame, so t passes 1 on frame 14 (0.01 × 105 = 1.05).
                    movePosition.t += (float)(WaitingTime.TotalMilliseconds * 0.001f * movePosition.AddSpeed);

                    // Exit needs both t at 1 or more and the layer at Y -780 or less; until both
                    // hold, the layer keeps moving each frame. IsComplate is set first, so
                    // ExitScreen is called only once.
                    if (movePosition.t >= 1 && lyr_container.Position.Y <= -780)
                    {
                        IsComplate = true;
                        ExitScreen(new AEFadeEffect(TimeSpan.FromSeconds(0.5f), 0f));
                    }
                }
            }
        }

        public void InitializePositions()
        {
            // Resets the shared curve state so either slide starts at t = 0 with no accumulated
            // time, wherever the previous slide had stopped.
            WaitingTime = TimeSpan.Zero;
            movePosition.t = 0;

            // The slide-in uses a slow 0.1 speed on Config.SettingExpansionVectors; the slide-out
            // uses 0.6 on Config.SettingCloseVectors.
            if (IsExpansion)
            {
                movePosition.AddSpeed = 0.1f;
                movePosition.Vector2s = Config.SettingExpansionVectors;
            }
            else
            {
                movePosition.AddSpeed = 0.6f;
                movePosition.Vector2s = Config.SettingCloseVectors;
            }
        }

        public override void Update(TimeSpan elapsedTime, TimeSpan totalTime)
        {
            // The animation runs before base.Update, so the layer position is already set for this
            // frame.
            EffectExpandOrCollapseLayer(elapsedTime);

            base.Update(elapsedTime, totalTime);
        }

        public override void Draw(AESpriteBatch spriteBatch, TimeSpan elapsedTime, TimeSpan totalTime)
        {
            base.Draw(spriteBatch, elapsedTime, totalTime);
        }
    }
}
