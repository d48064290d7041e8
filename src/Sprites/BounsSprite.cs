/*
 * Shows a bonus overlay. After a one-second wait it scales and fades itself in over a slowly
 * turning shine while a shield icon pulses. Two seconds in, it swells and then shrinks out while
 * the shield flies along a two-point Bezier path toward the lower left. SetProperty must run
 * before Update, because it creates the labels, the curve and the rotation helper that Update
 * uses. When the curve parameter reaches 1, the saved shield count rises once by the clamped win
 * count and the settings are stored.
 */
using AEMobile.Android.GameFramework.UI;
using AEMobile.Android.GameFramework.UI.Control;
using AEMobile.Android.GameFramework.XNA.Graphics;

using AngryChef.Bases;
using AngryChef.Common;
using AngryChef.Helpers;
using AngryChef.Screens;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

using System;
using System.Collections.Generic;

namespace AngryChef.Sprites
{
    public class BounsSprite : Layer
    {
        readonly PlayScreen PlayScreen;
        readonly ContentManager contentManager;

        Label lb_bonus;
        Label lb_shine;
        Label lb_shield;
        Label lb_bonus_num;

        int WinBossCount;
        float DelayTimeShow;
        float DelayTimeMoveShield;
        RotationScaleHelper ShieldRotationEffect;
        BezierCurves bezierCurves;
        TimeSpan WaitingTime;
        bool IsComplatedChange;
        bool IsIncreaseShield;
        bool IsAddProperty;

        public BounsSprite(PlayScreen playScreen, int winBossCount)
        {
            // The clamp keeps the index WinBossCount - 1 inside the bonus-number textures and caps
            // the shield reward, so 7 becomes 5 and 0 becomes 1.
            WinBossCount = MathHelper.Clamp(winBossCount, 1, 5);
            PlayScreen = playScreen;
            // This layer has its own ContentManager, so UnloadContent frees only the textures this
            // overlay loaded.
            contentManager = new ContentManager((PlayScreen.Context as AngryChefGame).Services, "Content");
        }

        public override void UnloadContent()
        {
            Clear();
            contentManager.Unload();
            base.UnloadContent();
        }

        public void SetProperty()
        {
            ZIndex = 5;
            Visible = true;
            Height = 800;
            Width = 480;
            Position = Config.ScreenCenter;
            Origin = Config.ScreenCenter;
            Opacity = 0f;
            Scale = 0f;

            // Starting true makes DecreaseProperty first grow the layer to its peak before
            // shrinking it.
            IsAddProperty = true;

            lb_shine = new MyLabelBase(contentManager.Load<Texture2D>(Resources.T_PLAY_SHINE), 1, 1, Config.ScreenCenter, true, true);
            lb_shield = new MyLabelBase(contentManager.Load<Texture2D>(Resources.T_PLAY_SHIELD_LIVE), 1, 1, Config.ScreenCenter, true, true);
            lb_bonus = new MyLabelBase(contentManager.Load<Texture2D>(Resources.T_PLAY_BOUNS), 1, 1, Config.ScreenCenter, true, true);
            lb_bonus_num = new MyLabelBase(contentManager.Load<Texture2D>(Resources.T_PLAY_BOUNS_NUM[WinBossCount - 1]), 1, 1, new Vector2(265, 385), true, true);

            ShieldRotationEffect = new RotationScaleHelper();
            bezierCurves = new BezierCurves()
            {
                t = 0f,
                AddSpeed = 0.1f
            };
            // There are only two control points, the shield's start and (-100,1000), so the path
            // is a straight line off-screen.
            bezierCurves.Vector2s = new List<Vector2>
            {
                lb_shield.Position,
                new Vector2(-100,1000)
            };

            AddChild(lb_shine);
            AddChild(lb_shield);
            AddChild(lb_bonus);
            AddChild(lb_bonus_num);
        }

        /// <summary>
        /// A property still grows while it equals its max, so it can overshoot by one step: a scale
        /// of 1.0 with delta 0.05 becomes 1.05.
        /// </summary>
        void IncreaseProperty(Layer layer, float maxScale, float deltaScale, float maxOpacity, float deltaOpacity)
        {
            if (layer.IsNotNull() && layer.Scale <= maxScale)
            {
                layer.Scale += deltaScale;
            }

            if (layer.IsNotNull() && layer.Opacity <= maxOpacity)
            {
                layer.Opacity += deltaOpacity;
            }
        }

        /// <summary>
        /// Scale grows until it reaches maxScale, which clears IsAddProperty for good. After that,
        /// each call lowers scale and opacity while scale is not negative.
        /// </summary>
        void DecreaseProperty(Layer layer, float maxScale, float deltaScale, float deltaOpacity)
        {
            if (layer.Scale <= maxScale && IsAddProperty)
            {
                layer.Scale += deltaScale;
            }

            if (layer.Scale >= 0 && !IsAddProperty)
            {
                layer.Scale -= deltaScale;
                layer.Opacity -= deltaOpacity;
            }

            if (layer.Scale >= maxScale)
            {
                IsAddProperty = false;
            }
        }

        public override void Update(TimeSpan elapsedTime, TimeSpan totalTime)
        {
            if (PlayScreen.IsActive)
            {
                DelayTimeShow += (float)elapsedTime.TotalSeconds;

                if (DelayTimeShow < 1f)
                {
                    return;
                }

                // Once the exit phase has started, the intro growth stops so it doesn't fight the
                // shrink.
                if (!IsComplatedChange)
                {
                    IncreaseProperty(this, 1, 0.05f, 1, 0.05f);
                }

                // TotalMinutes times 15 turns the shine a quarter radian per second.
                lb_shine.Rotation += (float)elapsedTime.TotalMinutes * 15f;

                DelayTimeMoveShield += (float)elapsedTime.TotalSeconds;

                if (DelayTimeMoveShield > 2f)
                {
                    DecreaseProperty(this, 1.3f, 0.04f, 0.05f);
                    lb_shield.Rotation += 0.04f * MathHelper.Pi;
                    lb_shield.Scale -= 0.02f;
                    IsComplatedChange = true;
                    WaitingTime += elapsedTime;
                    // Each frame the position is rebuilt from zero as the Bernstein-weighted sum
                    // of the control points at t.
                    lb_shield.Position = Vector2.Zero;

                    for (int i = 0; i < bezierCurves.Vector2s.Count; i++)
                    {
                        lb_shield.Position += bezierCurves.BernsteinBasis(i, bezierCurves.Vector2s.Count - 1, bezierCurves.t) * bezierCurves.Vector2s[i];
                    }

                    // WaitingTime adds up, so the step in t grows over time and the shield speeds
                    // up. One second into the exit, each frame adds about 0.1.
                    bezierCurves.t += (float)(WaitingTime.TotalMilliseconds * 0.001f * bezierCurves.AddSpeed);

                    // t keeps rising past 1, so IsIncreaseShield stops the reward from being added
                    // again.
                    if (bezierCurves.t >= 1f && !IsIncreaseShield)
                    {
                        AngryChefGame.Settings.TotalShieldCount += WinBossCount;
                        StateHelper.SetSetting();
                        IsIncreaseShield = true;
                    }

                    if (Opacity <= 0.01f)
                    {
                        Visible = false;
                    }
                }
                else
                {
                    // Until the exit begins, the shield pulses between scales 0.8 and 0.9.
                    ShieldRotationEffect.PlayScaleEffect(lb_shield, 0.8f, 0.9f, 0.005f, 50);
                }
            }

            // The base update still runs while the screen is inactive, even though this overlay's
            // own animation pauses.
            base.Update(elapsedTime, totalTime);
        }

        public override void Draw(AESpriteBatch spriteBatch, TimeSpan elapsedTime, TimeSpan totalTime)
        {
            base.Draw(spriteBatch, elapsedTime, totalTime);
        }
    }
}
