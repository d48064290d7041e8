/*
 * Controls the player chef sprite: its animation sheets, its movement in each state, its kill
 * streak, the energy-tank labels that show that streak, its shield and its particle effects.
 * SetProperty has to run once before Update or Draw, because it builds the curves, dust sprite,
 * label array, kill counters and trail particles that both of them use. Callers report hits
 * through IsSuccessKillObstruction, which raises a per-category streak, places tank labels through
 * AddPower and, at three kills, arms an invulnerable mode in ChangeUnbeaten. ChangeState swaps the
 * texture, sheet, origin, collision box and path data for a state and stores that state in the
 * shared AngryChefGame.PlayerVariable.ChefCurrentState, which Update reads each frame to move the
 * sprite and pick the next state. Update also animates the tank labels, shield and trails, and
 * Draw renders them over the base sprite.
 */
using System;
using System.Collections.Generic;
using AEMobile.Android.GameFramework;
using AEMobile.Android.GameFramework.Sprite;
using AEMobile.Android.GameFramework.Base;
using AEMobile.Android.GameFramework.Resolution;
using AEMobile.Android.GameFramework.XNA.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;
using AngryChef.Enums;
using AngryChef.Effects;
using AngryChef.Helpers;
using AngryChef.Common;
using AngryChef.Screens;
using AngryChef.Bases;
using AEMobile.Android.GameFramework.Tweening;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Input;
using AEMobile.Android.GameFramework.UI.Control;

namespace AngryChef.Sprites
{
    /// <summary>
    /// ChefSprite
    /// </summary>
    public class ChefSprite : UserSprite
    {
        #region 屬性宣告

        /// <summary>
        /// ColorParticle
        /// </summary>
        List<ParticleSystem> ColorParticle;
        /// <summary>
        /// PlayScreen
        /// </summary>
        PlayScreen PlayScreen;
        /// <summary>
        /// bezierCurves
        /// </summary>
        BezierCurves bezierCurves;
        /// <summary>
        /// sCurve
        /// </summary>
        SCurve sCurve;
        /// <summary>
        /// spiralCurve
        /// </summary>
        SpiralCurve spiralCurve;
        /// <summary>
        /// gravityCurves
        /// </summary>
        GravityCurves gravityCurves;
        /// <summary>
        /// DeathTime
        /// </summary>
        float DeathTime;
        /// <summary>
        /// RiseTime
        /// </summary>
        float RiseTime;
        /// <summary>
        /// UpdateCount
        /// </summary>
        int UpdateCount;
        /// <summary>
        /// JumpTime
        /// </summary>
        float JumpTime;
        /// <summary>
        /// StartXMove
        /// </summary>
        bool StartXMove;
        /// <summary>
        /// ChangeDirection
        /// </summary>
        bool ChangeDirection;
        /// <summary>
        /// FirstSet
        /// </summary>
        bool FirstSet;
        /// <summary>
        /// LatestObstructionCategoryIndex
        /// </summary>
        int LatestObstructionCategoryIndex;
        /// <summary>
        /// CurrentObstructionCategoryIndex
        /// </summary>
        public int CurrentObstructionCategoryIndex;

        /// <summary>
        /// KillObstructionCount
        /// </summary>
        public int[] KillObstructionCount;
        /// <summary>
        /// 播放焦匡死而復生的音效
        /// </summary>
        bool IsPlayReviveFirstSound;
        /// <summary>
        /// 播放焦匡死而復生的音效
        /// </summary>
        bool IsPlayReviveSecondSound;
        /// <summary>
        /// gravityCurvesForDeath
        /// </summary>
        GravityCurves gravityCurvesForDeath;
        /// <summary>
        /// gravityCurvesForDeathFall
        /// </summary>
        GravityCurves gravityCurvesForDeathFall;
        /// <summary>
        /// LastPositionX
        /// </summary>
        float LastPositionX;
        /// <summary>
        /// EnergyTankLabel
        /// </summary>
        public Label[] EnergyTankLabel;
        /// <summary>
        /// EnergyTankIncreaseScale
        /// </summary>
        bool EnergyTankIncreaseScale;
        /// <summary>
        /// 開啟能量罐特效
        /// </summary>
        bool IsStartEffectEnergyTank;
        /// <summary>
        /// 清除能量罐
        /// </summary>
        bool IsClearPower;
        /// <summary>
        /// 顯示激活Show
        /// </summary>
        bool IsActivatedShow;
        /// <summary>
        /// 是否開啟塵土效果
        /// </summary>
        public bool IsShowDust;
        /// <summary>
        /// ChefDust
        /// </summary>
        UserSprite ChefDust;
        /// <summary>
        /// IsUpdateShieldEffect
        /// </summary>
        public bool IsUpdateShieldEffect;
        /// <summary>
        /// 護盾補血
        /// </summary>
        public bool IsShieldRevive;
        /// <summary>
        /// IsDrawShieldEffect
        /// </summary>
        bool IsDrawShieldEffect;
        /// <summary>
        /// ShieldSpriteScale
        /// </summary>
        float ShieldSpriteScale;
        /// <summary>
        /// ShieldSprite
        /// </summary>
        UserSprite ShieldSprite;
        /// <summary>
        /// ShieldRotationEffect
        /// </summary>
        RotationScaleHelper ShieldRotationEffect;
        /// <summary>
        /// ShieldParticle
        /// </summary>
        List<ParticleSystem> ShieldParticle;
        /// <summary>
        /// ReviveShieldParticle
        /// </summary>
        List<ParticleSystem> ReviveShieldParticle;
        /// <summary>
        /// 護盾補血時間 和 最大時間
        /// </summary>
        float ShieldReviveTime;
        /// <summary>
        /// IsUpdateReviveShieldEffect
        /// </summary>
        bool IsUpdateReviveShieldEffect;
        /// <summary>
        /// IsDrawReviveShieldEffect
        /// </summary>
        bool IsDrawReviveShieldEffect;
        /// <summary>
        /// IsChangedShieldScale
        /// </summary>
        bool IsChangedShieldScale;
        /// <summary>
        /// GreenDownTime
        /// </summary>
        float GreenDownTime;
        /// <summary>
        /// GreenUpTime
        /// </summary>
        float GreenUpTime;
        /// <summary>
        /// GreenChangeDirectionPosY
        /// </summary>
        float GreenChangeDirectionPosY;
        /// <summary>
        /// GreenCurrentFrameX
        /// </summary>
        int GreenCurrentFrameX;
        /// <summary>
        /// GreenCurrentFrameY
        /// </summary>
        int GreenCurrentFrameY;
        /// <summary>
        /// GreenInitialPosY
        /// </summary>
        float GreenInitialPosY;
        /// <summary>
        /// GreenTotalJumpCount
        /// </summary>
        int GreenTotalJumpCount;
        /// <summary>
        /// 旋轉半徑
        /// </summary>
        float FlyRadius;
        /// <summary>
        /// 設置跑酷道具
        /// </summary>
        bool IsSetRuningProp;
        /// <summary>
        /// 獲得無敵的種類
        /// </summary>
        public UnbeatenCategory UnbeatenCategory;
        /// <summary>
        /// 是否是左邊方向
        /// </summary>
        public bool IsLeftSide;
        /// <summary>
        /// 是否開啟無敵
        /// </summary>
        public bool Unbeatable;
        /// <summary>
        /// IsFlySideLeft
        /// </summary>
        public bool IsFlySideLeft;
        /// <summary>
        /// IsChangeBeatBoss
        /// </summary>
        public bool IsChangeBeatBoss;
        /// <summary>
        /// IsPerpareChangeBeatBoss
        /// </summary>
        public bool IsPerpareChangeBeatBoss;

        #endregion

        #region 建構子

        /// <summary>
        /// ChefSprite
        /// </summary>
        public ChefSprite()
        {
            // The constructor only sets animation and flag defaults. Textures, curves and arrays
            // come later from SetProperty, so the sprite can't be updated or drawn until that has
            // run.
            MyInitialize();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void MyInitialize()
        {
            // 277777 ticks is about 0.0278 s per frame, so the running sheet plays at 36 frames
            // per second. Update rescales this same value from SpeedPercent while a new high score
            // is being set.
            TimeSpanPerFrame = TimeSpan.FromTicks(277777);
            CurrentFrame = new Point(0, 0);
            // The running sheet is 7 columns by 2 rows. SetProperty derives FrameSize and Origin
            // from the texture using the same 7 and 2.
            SheetSize = new Point(7, 2);
            Speed = 0f;
            Direction = Vector2.Zero;
            IsFrameLoop = true;
            // A quarter turn with no mirror, together with the offsets below, matches the
            // left-side running pose that ChangeState sets when isLeftSide is true.
            Rotation = MathHelper.PiOver2;
            // The right-side pose in ChangeState uses 5, 5, 40, 20, swapping the second and fourth
            // values, so the two calls must be kept in step when either pose changes.
            ExtensionHelper.CollisionOffset(this, 5, 20, 40, 5);
            Scale = 1.2f;

            // FirstSet starts true so the first Green hop resets its frame counters before using
            // them.
            FirstSet = true;
            IsLeftSide = true;
            ZIndex = 5;
            StartXMove = true;
            IsShowDust = true;

            // -1 means no obstruction category has been scored yet. AddPower treats any real index
            // as a change, and ClearPower(true) returns early while the current index is still -1.
            LatestObstructionCategoryIndex = -1;
            CurrentObstructionCategoryIndex = -1;

            // No invulnerable mode is armed at the start; IsSuccessKillObstruction only counts
            // kills while this is None.
            UnbeatenCategory = UnbeatenCategory.None;
        }

        /// <summary>
        /// 加入能量
        /// </summary>
        public void AddPower(int _index, int count)
        {
            // A kill of a different category than the last one breaks the streak, so every tank
            // label is removed before the new category's labels are placed.
            if (LatestObstructionCategoryIndex != _index)
            {
                ClearPower(false);
                LatestObstructionCategoryIndex = _index;
            }

            // Only empty slots get a new label. Labels already shown for the same category stay,
            // and this call just adds the missing ones. count must not exceed the three slots of
            // EnergyTankLabel. Example: a second kill of category 1 with slot 0 filled creates
            // only slot 1.
            for (int i = 0; i < count; i++)
            {
                if (EnergyTankLabel[i] == null)
                {
                    // The texture name carries the category index, and slot i sits 40 px to the
                    // right of slot 0, so slots 0, 1 and 2 land at x 30, 70 and 110, all at y 725.
                    EnergyTankLabel[i] = new MyLabelBase(Get<Texture2D>("Play", "lb_obs_" + _index.ToString()), 0, 0, true, true)
                    {
                        Name = string.Format("{0}_{1}", _index, i),
                        Position = new Vector2(30, 725) + new Vector2(40 * i, 0)
                    };
                    // The label is attached to the screen's control layer, so ClearPower must
                    // remove it from that layer as well as emptying the slot.
                    PlayScreen.CtrlLayer.AddChild(EnergyTankLabel[i]);
                }
            }
        }

        /// <summary>
        /// 清除能量
        /// </summary>
        private void ClearPower(bool IsCheckCurrentKillCount)
        {
            // With the check, labels are removed from the last slot down to the current category's
            // kill count, keeping the ones that still match the streak. Without it, every slot is
            // emptied.
            if (IsCheckCurrentKillCount)
            {
                if (CurrentObstructionCategoryIndex == -1)
                {
                    return;
                }

                // Example: after three kills ChangeUnbeaten resets the count to 0, so endIndex is
                // 0 and all three slots are removed. If the count were 2, only slot 2 would go.
                for (int i = EnergyTankLabel.Length - 1, endIndex = KillObstructionCount[CurrentObstructionCategoryIndex]; i >= endIndex; i--)
                {
                    if (EnergyTankLabel[i] != null)
                    {
                        PlayScreen.CtrlLayer.RemoveChild(EnergyTankLabel[i]);
                        EnergyTankLabel[i] = null;
                    }
                }
            }
            else
            {
                // Full clear, used when the streak switches to another category.
                for (int i = 0; i < EnergyTankLabel.Length; i++)
                {
                    if (EnergyTankLabel[i] != null)
                    {
                        PlayScreen.CtrlLayer.RemoveChild(EnergyTankLabel[i]);
                        EnergyTankLabel[i] = null;
                    }
                }
            }
        }

        /// <summary>
        /// 清除殺敵數
        /// </summary>
        private void ClearKillCount(ObstructionCategory obstructionCategory, bool isClearAllCount)
        {
            // Clearing all counts makes a fresh five-slot array, one slot per category index,
            // which is the size SetProperty's particle setup is built around.
            if (isClearAllCount)
            {
                KillObstructionCount = new int[5];
            }
            else
            {
                // For a category inside the array, every other category's count is zeroed and its
                // own is kept, so only an unbroken run of one category builds up. Example: counts
                // 0,2,0,0,0 and a hit of category 3 give 0,0,0,0,0 before the caller increments
                // slot 3.
                if (((int)obstructionCategory) < KillObstructionCount.Length)
                {
                    for (int i = 0; i < KillObstructionCount.Length; i++)
                    {
                        if (((int)obstructionCategory) != i)
                        {
                            KillObstructionCount[i] = 0;
                        }
                    }
                }
                else
                {
                    // A category index beyond the array resets every count.
                    // IsSuccessKillObstruction relies on this for categories that don't feed the
                    // streak.
                    KillObstructionCount = new int[5];
                }
            }
        }

        /// <summary>
        /// 能量罐改變狀況
        /// </summary>
        private bool ChangeEnergyTank(bool IsChangeLarge, float endScale)
        {
            // Each call moves every shown label one step of 0.1 in both scale and opacity, so a
            // grow or shrink between 0 and 1 takes about ten frames.
            for (int i = 0; i < EnergyTankLabel.Length; i++)
            {
                if (EnergyTankLabel[i] != null)
                {
                    if (IsChangeLarge)
                    {
                        // The step is taken only while it stays below endScale; otherwise the
                        // label snaps to endScale at full opacity. Example with endScale 1.0: a
                        // label at 0.95 goes straight to 1.0.
                        if (EnergyTankLabel[i].Scale + 0.1f < endScale)
                        {
                            EnergyTankLabel[i].Scale = EnergyTankLabel[i].Scale + 0.1f;
                            EnergyTankLabel[i].Opacity = EnergyTankLabel[i].Opacity + 0.1f;
                        }
                        else
                        {
                            EnergyTankLabel[i].Scale = endScale;
                            EnergyTankLabel[i].Opacity = 1f;
                            // The pulse effect starts only once the last slot has reached full
                            // size, so it waits for a complete set of three labels.
                            if (i == EnergyTankLabel.Length - 1)
                            {
                                IsStartEffectEnergyTank = true;
                            }
                        }
                    }
                    else
                    {
                        // Shrinking stops once another step would reach zero or less, and the
                        // label is then set to endScale with zero opacity.
                        if (EnergyTankLabel[i].Scale - 0.1f > 0)
                        {
                            EnergyTankLabel[i].Scale = EnergyTankLabel[i].Scale - 0.1f;
                            EnergyTankLabel[i].Opacity = EnergyTankLabel[i].Opacity - 0.1f;
                        }
                        else
                        {
                            EnergyTankLabel[i].Scale = endScale;
                            EnergyTankLabel[i].Opacity = 0f;
                        }
                    }
                }
            }

            if (EnergyTankLabel == null || EnergyTankLabel.Length == 0)
            {
                return true;
            }

            // Slot 0 stands for the whole row, because all labels step together. An empty slot 0
            // counts as finished, so a clear with no labels goes ahead at once. Update uses a true
            // result from a shrink to know the labels can be removed.
            if (EnergyTankLabel[0] != null)
            {
                if (EnergyTankLabel[0].Scale == endScale)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 能量罐Effect
        /// </summary>
        private void EffectEnergyTank(float minScale, float maxScale, TimeSpan elapsedTime)
        {
            // Slot 0 drives a pulse. It grows 0.04 per call while EnergyTankIncreaseScale is set
            // and shrinks by the same step while it is clear, and the flag flips when the scale
            // crosses maxScale or minScale. Example with 0.6 and 0.9: one half-swing takes about
            // eight calls.
            if (ExtensionHelper.IsNotNull(EnergyTankLabel[0]))
            {
                if (EnergyTankLabel[0].Scale <= maxScale && EnergyTankIncreaseScale)
                {
                    EnergyTankLabel[0].Scale = EnergyTankLabel[0].Scale + 0.04f;
                }

                if (EnergyTankLabel[0].Scale >= minScale && !EnergyTankIncreaseScale)
                {
                    EnergyTankLabel[0].Scale = EnergyTankLabel[0].Scale - 0.04f;
                }

                if (EnergyTankLabel[0].Scale >= maxScale)
                {
                    EnergyTankIncreaseScale = false;
                }

                if (EnergyTankLabel[0].Scale <= minScale)
                {
                    EnergyTankIncreaseScale = true;
                }
            }

            // The other slots copy slot 0's scale and opacity so the row pulses as one, which
            // needs slot 0 to be present whenever another slot is.
            for (int i = 1; i < EnergyTankLabel.Length; i++)
            {
                if (ExtensionHelper.IsNotNull(EnergyTankLabel[i]))
                {
                    EnergyTankLabel[i].Scale = EnergyTankLabel[0].Scale;
                    EnergyTankLabel[i].Opacity = EnergyTankLabel[0].Opacity;
                }
            }
        }

        /// <summary>
        /// 播放ChefSprite聲音
        /// </summary>
        /// <param name="state"></param>
        private void PlaySound(ChefState state)
        {
            // Jumping, Unbeaten and Death each stop the running loop before their own sounds.
            // Running plays the landing sound and then restarts the loop. Revive and any other
            // state play nothing here.
            switch (state)
            {
                case ChefState.Running:
                    AudioHelper.PlayChefLanding();
                    AudioHelper.PlayChefRunning();
                    break;
                case ChefState.Jumping:
                    AudioHelper.StopChefRunning();
                    AudioHelper.PlayChefJump();
                    AudioHelper.PlayChefJumpKill();
                    break;
                case ChefState.Unbeaten:
                    AudioHelper.StopChefRunning();
                    break;
                case ChefState.Death:
                    AudioHelper.StopChefRunning();
                    AudioHelper.PlayChefDeath();
                    break;
                case ChefState.Revive:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 判斷障礙物是否要顯示
        /// </summary>
        private void JudgeObstacleShow()
        {
            //判斷障礙物是否已在畫面上存在
            if (!AngryChefGame.PlayerVariable.IsBossArmAttack && !AngryChefGame.PlayerVariable.IsBossAttack && !AngryChefGame.PlayerVariable.IsObstructionAttack)
            {
                // Update calls this when a Green, Propeller or Plunger mode ends, and after a
                // ghost flight once the chef is back on the ground.
                AngryChefGame.PlayerVariable.IsObstructionAttack = true;//當障礙物不存在時，判斷觸發障礙物的時間
            }
        }

        #endregion

        #region 方法實作

        /// <summary>
        /// SetProperty
        /// </summary>
        public void SetProperty(PlayScreen playScreen)
        {
            // Must be called once before Update or Draw. It stores the screen whose content and
            // control layer the other methods use, and it creates the dust sprite, curves, label
            // array, kill counters and trail particles.
            PlayScreen = playScreen;
            Texture = PlayScreen.Get<Texture2D>("Play", "running_left");

            // The frame size is one cell of the 7 by 2 running sheet, and the origin is that
            // cell's center: half of width/7 is width/14, and half of height/2 is height/4.
            FrameSize = new Point(Texture.Width / 7, Texture.Height / 2);
            Origin = new Vector2(Texture.Width / 14, Texture.Height / 4);

            // When a saved session is restored, a chef that was dead is placed at 240, 900, the
            // start point of the revive curve in ChangeState. Any other state is reset to running
            // at the left ground spot 70, 600.
            if (AngryChefGame.IsNeedRestore)
            {
                if (AngryChefGame.PlayerVariable.ChefCurrentState == ChefState.Death)
                {
                    Position = new Vector2(240, 900);
                }
                else
                {
                    Position = new Vector2(70, 600);
                    AngryChefGame.PlayerVariable.ChefCurrentState = ChefState.Running;
                }

                // A shield that was active is rebuilt with only the shield sprite and no break
                // particles, and placed 20 px above the chef, the same offset Update uses while
                // running.
                if (AngryChefGame.PlayerVariable.ChefShieldEnabled)
                {
                    InitializeShield("shield_live", null, null);
                    ShieldSprite.Position = Position - new Vector2(0, 20);
                }
            }
            else
            {
                AngryChefGame.PlayerVariable.ChefCurrentState = ChefState.Running;
                Position = new Vector2(70, 600);
            }

            // IsPlayRunningSound is set even when the chef is dead, so Update's running branch
            // won't start the loop a second time.
            if (AngryChefGame.PlayerVariable.ChefCurrentState == ChefState.Running)
            {
                AudioHelper.PlayChefRunning();
            }

            AngryChefGame.PlayerVariable.IsPlayRunningSound = true;

            // The dust has its own 7 by 1 sheet and copies mirror, rotation, position and frame
            // time from the chef, the same fields Update copies each frame while the chef runs on
            // the ground.
            ChefDust = new MyUserSpriteBase(PlayScreen.Get<Texture2D>("Play", "running_left_dust"), new Point(7, 1), new Point(0, 0), 1, true)
            {
                Position = new Vector2(70, 600)
            };
            ChefDust.MirrorEffect = MirrorEffect;
            ChefDust.Rotation = Rotation;
            ChefDust.Position = Position;
            ChefDust.TimeSpanPerFrame = TimeSpanPerFrame;

            bezierCurves = new BezierCurves();
            ShieldRotationEffect = new RotationScaleHelper();
            sCurve = new SCurve();
            spiralCurve = new SpiralCurve();
            // Plunger movement reuses this single GravityCurves instance. ChangeState only swaps
            // its waypoint list and resets its progress before each flight.
            gravityCurves = new GravityCurves
            {
                UpDelta = 0.09f,
                DownDelta = 0.20f
            };
            // Three tank slots, matching the three kills ChangeUnbeaten needs.
            EnergyTankLabel = new MyLabelBase[3];
            ColorParticle = new List<ParticleSystem>();
            // Five kill counters, one per category index. This length also sets how many systems
            // each of the two particle loops below creates.
            KillObstructionCount = new int[5];

            // The first loop fills ColorParticle 0 to 4 with effect preset 0, and the second fills
            // 5 to 9 with preset 1, both using the category's own texture. Update and Draw pick
            // index i for a streak of one and i + 5 for a streak of two.
            for (int i = 0; i < KillObstructionCount.Length; i++)
            {
                ColorParticle.Add(new ParticleSystem(PlayScreen.Get<Texture2D>("Play", "color_effect_" + i.ToString()), 1, (Context as AngryChefGame).EffectList.DefaultEffectList[0]));
            }

            for (int i = 0; i < KillObstructionCount.Length; i++)
            {
                ColorParticle.Add(new ParticleSystem(PlayScreen.Get<Texture2D>("Play", "color_effect_" + i.ToString()), 1, (Context as AngryChefGame).EffectList.DefaultEffectList[1]));
            }
        }

        /// <summary>
        /// 判斷改變獲得無敵的種類
        /// </summary>
        public void ChangeUnbeaten(int _index)
        {
            // Three kills of one category arm invulnerability: the counter resets, the tank labels
            // are marked for clearing, and the category index is cast straight to
            // UnbeatenCategory. Obstruction indexes and mode values therefore have to stay
            // aligned.
            if (KillObstructionCount[_index] >= 3)
            {
                AngryChefGame.PlayerVariable.IsUnbeaten = true;
                IsClearPower = true;
                KillObstructionCount[_index] = 0;
                Unbeatable = true;
                UnbeatenCategory = (UnbeatenCategory)_index;
                // BeatBoss doesn't switch state here. It sets the prepare flag and the show flag,
                // which Update uses to grow and pulse the tank labels instead of clearing them.
                if (UnbeatenCategory == UnbeatenCategory.BeatBoss)
                {
                    IsPerpareChangeBeatBoss = true;
                    IsActivatedShow = true;
                }
            }
        }

        /// <summary>
        /// 判斷刀子障礙物是否殺敵成功
        /// </summary>
        public bool IsSuccessKillObstruction(ObstructionCategory obstructionCategory)
        {
            // While any mode is armed, every hit counts as a kill. Otherwise only Running and
            // Jumping can score, and other states report false.
            if (UnbeatenCategory == UnbeatenCategory.None)
            {
                if (AngryChefGame.PlayerVariable.ChefCurrentState == ChefState.Jumping || AngryChefGame.PlayerVariable.ChefCurrentState == ChefState.Running)
                {
                    // A hit while running needs a shield. The shield is used up and its shine
                    // starts; without one the call reports false.
                    if (AngryChefGame.PlayerVariable.ChefCurrentState == ChefState.Running)
                    {
                        if (AngryChefGame.PlayerVariable.ChefShieldEnabled)
                        {
                            AngryChefGame.PlayerVariable.ChefShieldEnabled = false;
                            PlayScreen.IsStartPlayShieldShine = true;
                        }
                        else return false;
                    }

                    // Dust stays hidden until Update finishes clearing the tank labels and turns
                    // it back on.
                    IsShowDust = false;
                    // Other categories' counts are zeroed first, so the streak below reflects only
                    // consecutive kills of this category.
                    ClearKillCount(obstructionCategory, false);

                    int _index = (int)obstructionCategory;
                    // Example: the third jump kill of category 2 raises its count to 3 and adds
                    // the third label. ChangeUnbeaten then arms mode 2 and resets the count.
                    if (_index < KillObstructionCount.Length)
                    {
                        KillObstructionCount[_index]++;
                        CurrentObstructionCategoryIndex = _index;
                        AddPower(_index, KillObstructionCount[_index]);
                        ChangeUnbeaten(_index);
                        return true;
                    }
                    else
                    {
                        // Categories outside the streak array reset all counts and clear the
                        // labels. Running reaches this point only after spending its shield above.
                        // A jump needs a shield here and spends it; without one the call reports
                        // false.
                        if (AngryChefGame.PlayerVariable.ChefCurrentState == ChefState.Running)
                        {
                            ClearKillCount(obstructionCategory, true);
                            IsClearPower = true;
                            return true;
                        }
                        else if ((AngryChefGame.PlayerVariable.ChefCurrentState == ChefState.Jumping))
                        {
                            if (AngryChefGame.PlayerVariable.ChefShieldEnabled)
                            {
                                ClearKillCount(obstructionCategory, true);
                                IsClearPower = true;
                                AngryChefGame.PlayerVariable.ChefShieldEnabled = false;
                                PlayScreen.IsStartPlayShieldShine = true;
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else return false;
                    }
                }
                else return false;
            }
            else return true;
        }

        /// <summary>
        /// ChangeState
        /// </summary>
        public void ChangeState(bool isLeftSide, ChefState chefState)
        {
            // Each branch that swaps the texture also resets CurrentFrame, sheet size and frame
            // size together, so the new sheet starts on one of its own cells.
            switch (chefState)
            {
                case ChefState.Running:
                    // Running on the left side is unmirrored with a quarter turn one way; the
                    // right side is mirrored with a quarter turn the other way, and the collision
                    // offsets swap to match.
                    if (isLeftSide)
                    {
                        MirrorEffect = SpriteEffects.None;
                        Rotation = MathHelper.PiOver2;
                        ExtensionHelper.CollisionOffset(this, 5, 20, 40, 5);
                    }
                    else
                    {
                        MirrorEffect = SpriteEffects.FlipHorizontally;
                        Rotation = -MathHelper.PiOver2;
                        ExtensionHelper.CollisionOffset(this, 5, 5, 40, 20);
                    }

                    Texture = PlayScreen.Get<Texture2D>("Play", "running_left");
                    // Restores the 36 fps frame time that a high-score run may have changed.
                    TimeSpanPerFrame = TimeSpan.FromTicks(277777);
                    FrameSize = new Point(Texture.Width / 7, Texture.Height / 2);
                    CurrentFrame = new Point(0, 0);
                    SheetSize = new Point(7, 2);
                    Origin = new Vector2(Texture.Width / 14, Texture.Height / 4);
                    IsFrameLoop = true;
                    Scale = 1.2f;
                    break;
                case ChefState.Death:
                    // Death has two legs. gravityCurvesForDeath carries the chef from where it was
                    // hit to Config.ChefDeathPosition. After a one-second pause in Update,
                    // gravityCurvesForDeathFall drops it straight down from there to y 900.
                    DeathTime = 0;
                    gravityCurvesForDeath = new GravityCurves
                    {
                        DownDelta = 0.10f
                    };
                    gravityCurvesForDeathFall = new GravityCurves
                    {
                        DownDelta = 3f,
                        Vector2s = new List<Vector2> { Config.ChefDeathPosition, new Vector2(Config.ChefDeathPosition.X, 900) }
                    };
                    // Only the facing depends on the side: a chef at x 240 or less is flipped
                    // horizontally, and one right of 240 is not. Both cases use the same two
                    // points.
                    bool _toRight = Position.X > 240 ? false : true;
                    if (_toRight)
                    {
                        MirrorEffect = SpriteEffects.FlipHorizontally;
                        gravityCurvesForDeath.Vector2s = new List<Vector2> { Position, Config.ChefDeathPosition };
                    }
                    else
                    {
                        MirrorEffect = SpriteEffects.None;
                        gravityCurvesForDeath.Vector2s = new List<Vector2> { Position, Config.ChefDeathPosition };
                    }

                    Rotation = 0;
                    Texture = PlayScreen.Get<Texture2D>("Play", "death_left");
                    // 833333 ticks is about 0.083 s per frame, which plays the 4 by 1 death sheet
                    // at 12 fps.
                    TimeSpanPerFrame = TimeSpan.FromTicks(833333);
                    FrameSize = new Point(Texture.Width / 4, Texture.Height);
                    CurrentFrame = new Point(0, 0);
                    SheetSize = new Point(4, 1);
                    Origin = new Vector2(Texture.Width / 8, Texture.Height / 2);
                    IsFrameLoop = true;
                    Scale = 1.2f;
                    break;
                case ChefState.Jumping:
                    // The jump restarts the curve at t 0 with five control points that run from
                    // the far side to the side named by isLeftSide. For true, the path goes from
                    // 360, 580 over a high point near y 550 down to 50, 600.
                    bezierCurves.t = 0;
                    // AddSpeed sets how fast t grows. Update adds RiseTime * AddSpeed each frame
                    // while RiseTime keeps accumulating, so the steps get larger over time. With a
                    // steady 1/60 s frame, 0.43 brings t to 1 after 17 frames, about 0.28 s.
                    bezierCurves.AddSpeed = 0.43f;
                    bezierCurves.Vector2s.Clear();

                    if (isLeftSide)
                    {
                        MirrorEffect = SpriteEffects.None;
                        bezierCurves.Vector2s.Add(new Vector2(360, 580));
                        bezierCurves.Vector2s.Add(new Vector2(240, 560));
                        bezierCurves.Vector2s.Add(new Vector2(120, 550));
                        bezierCurves.Vector2s.Add(new Vector2(90, 560));
                        bezierCurves.Vector2s.Add(new Vector2(50, 600));
                    }
                    else
                    {
                        MirrorEffect = SpriteEffects.FlipHorizontally;
                        bezierCurves.Vector2s.Add(new Vector2(120, 580));
                        bezierCurves.Vector2s.Add(new Vector2(240, 560));
                        bezierCurves.Vector2s.Add(new Vector2(360, 550));
                        bezierCurves.Vector2s.Add(new Vector2(380, 560));
                        bezierCurves.Vector2s.Add(new Vector2(430, 600));
                    }
                    RiseTime = 0;
                    Rotation = 0;
                    Texture = PlayScreen.Get<Texture2D>("Play", "jumping_left");
                    // 500000 ticks is 0.05 s per frame, which plays the 4 by 3 jumping sheet at 20
                    // fps.
                    TimeSpanPerFrame = TimeSpan.FromTicks(500000);
                    FrameSize = new Point(Texture.Width / 4, Texture.Height / 3);
                    CurrentFrame = new Point(0, 0);
                    SheetSize = new Point(4, 3);
                    Origin = new Vector2(Texture.Width / 8, Texture.Height / 6);
                    IsFrameLoop = true;
                    ExtensionHelper.CollisionOffset(this, 20, 20, 15, 25);
                    Scale = 1.2f;
                    break;
                case ChefState.Unbeaten:
                    // Unbeaten takes its look and movement data from the UnbeatenCategory set by
                    // ChangeUnbeaten or by Update. None changes nothing.
                    switch (UnbeatenCategory)
                    {
                        case UnbeatenCategory.None:
                            break;
                        // Green uses a 6 by 2 sheet at 10 fps with IsFrameLoop false, so the base
                        // sprite doesn't step its frames; Update's Green branch sets CurrentFrame
                        // itself.
                        case UnbeatenCategory.Green:
                            if (isLeftSide)
                            {
                                MirrorEffect = SpriteEffects.None;
                            }
                            else
                            {
                                MirrorEffect = SpriteEffects.FlipHorizontally;
                            }

                            Texture = PlayScreen.Get<Texture2D>("Play", "chef_green_left");
                            TimeSpanPerFrame = TimeSpan.FromTicks(1000000);
                            FrameSize = new Point(Texture.Width / 6, Texture.Height / 2);
                            CurrentFrame = new Point(0, 0);
                            SheetSize = new Point(6, 2);
                            Rotation = 0;
                            Origin = new Vector2(Texture.Width / 12, Texture.Height / 4);
                            IsFrameLoop = false;
                            ExtensionHelper.CollisionOffset(this, 20, 20, 30, 30);
                            Scale = 1.2f;
                            break;
                        case UnbeatenCategory.BeatBoss:
                            // BeatBoss reuses the jump sheet and nearly the same control points,
                            // but with a lower high point at y 540 and AddSpeed 0.20. With a
                            // steady 1/60 s frame, t reaches 1 after about 24 frames, roughly 0.4
                            // s.
                            bezierCurves.t = 0;
                            bezierCurves.AddSpeed = 0.20f;
                            bezierCurves.Vector2s.Clear();
                            if (isLeftSide)
                            {
                                MirrorEffect = SpriteEffects.None;
                                bezierCurves.Vector2s.Add(new Vector2(360, 580));
                                bezierCurves.Vector2s.Add(new Vector2(240, 560));
                                bezierCurves.Vector2s.Add(new Vector2(120, 540));
                                bezierCurves.Vector2s.Add(new Vector2(90, 560));
                                bezierCurves.Vector2s.Add(new Vector2(50, 600));
                            }
                            else
                            {
                                MirrorEffect = SpriteEffects.FlipHorizontally;
                                bezierCurves.Vector2s.Add(new Vector2(120, 580));
                                bezierCurves.Vector2s.Add(new Vector2(240, 560));
                                bezierCurves.Vector2s.Add(new Vector2(360, 540));
                                bezierCurves.Vector2s.Add(new Vector2(380, 560));
                                bezierCurves.Vector2s.Add(new Vector2(430, 600));
                            }
                            RiseTime = 0;
                            Rotation = 0;
                            Texture = PlayScreen.Get<Texture2D>("Play", "jumping_left");
                            TimeSpanPerFrame = TimeSpan.FromTicks(500000);
                            FrameSize = new Point(Texture.Width / 4, Texture.Height / 3);
                            CurrentFrame = new Point(0, 0);
                            SheetSize = new Point(4, 3);
                            Origin = new Vector2(Texture.Width / 8, Texture.Height / 6);
                            IsFrameLoop = true;
                            ExtensionHelper.CollisionOffset(this, 20, 20, 15, 25);
                            Scale = 1.2f;
                            break;
                        // Ghost uses a 3 by 4 sheet at 5 fps and a smaller 0.85 scale. Its
                        // movement is a straight diagonal computed in Update.
                        case UnbeatenCategory.Ghost:
                            if (isLeftSide)
                            {
                                MirrorEffect = SpriteEffects.None;
                            }
                            else
                            {
                                MirrorEffect = SpriteEffects.FlipHorizontally;
                            }

                            Texture = PlayScreen.Get<Texture2D>("Play", "chef_ghost");
                            SheetSize = new Point(3, 4);
                            FrameSize = new Point(Texture.Width / 3, Texture.Height / 4);
                            CurrentFrame = new Point(0, 0);
                            Rotation = 0;
                            Origin = new Vector2(Texture.Width / 6, Texture.Height / 8);
                            IsFrameLoop = true;
                            TimeSpanPerFrame = TimeSpan.FromSeconds(0.2f);
                            ExtensionHelper.CollisionOffset(this, 20, 40, 50, 40);
                            Scale = 0.85f;
                            break;
                        // Propeller resets the spiral state and starts FlyRadius at 140, which
                        // Update then nudges within about 110 to 170. endLeft and toLeft take the
                        // inverse of isLeftSide. Update passes !IsLeftSide here, so both start
                        // equal to the chef's current side.
                        case UnbeatenCategory.Propeller:
                            FlyRadius = 140;
                            spiralCurve.originalscale = 0.85f;
                            spiralCurve.scale = 0.85f;
                            spiralCurve.toTop = true;
                            spiralCurve.addScale = false;
                            spiralCurve.endFly = false;
                            spiralCurve.endLeft = !isLeftSide;
                            spiralCurve.toLeft = !isLeftSide;
                            MirrorEffect = SpriteEffects.None;
                            IsFrameLoop = true;
                            SheetSize = new Point(3, 3);
                            Texture = PlayScreen.Get<Texture2D>("Play", "chef_rocket");
                            FrameSize = new Point(Texture.Width / 3, Texture.Height / 3);
                            Origin = new Vector2(Texture.Width / 6, Texture.Height / 6);
                            TimeSpanPerFrame = TimeSpan.FromSeconds(0.1f);
                            CurrentFrame = new Point(0, 0);
                            Rotation = 0;
                            ExtensionHelper.CollisionOffset(this, 25, 5, 50, 10);
                            Scale = 0.85f;
                            break;
                        case UnbeatenCategory.Plunger:
                            // The six waypoints start on the ground at one side, climb through the
                            // middle and across, then come back down to the ground at the other
                            // side. Update passes !IsLeftSide, so the list starts at the chef's
                            // current ground spot, 70 or 410, and ends at the other one, matching
                            // the side flip when the flight ends.
                            if (isLeftSide)
                            {
                                gravityCurves.Vector2s = new List<Vector2>() { new Vector2(410, 600), new Vector2(240, 500), new Vector2(70, 400), new Vector2(410, 300), new Vector2(240, 500), new Vector2(70, 600) };
                            }
                            else
                            {
                                gravityCurves.Vector2s = new List<Vector2>() { new Vector2(70, 600), new Vector2(240, 500), new Vector2(410, 400), new Vector2(70, 300), new Vector2(240, 500), new Vector2(410, 600) };
                            }
                            gravityCurves.IsMoveFinish = false;
                            // Progress restarts at index 1 with IsMoveFinish cleared. Update reads
                            // both values to know when the flight has reached its last waypoint
                            // and when it has ended.
                            gravityCurves.Index = 1;
                            MirrorEffect = SpriteEffects.None;
                            IsFrameLoop = true;
                            Texture = PlayScreen.Get<Texture2D>("Play", "chef_fly");
                            FrameSize = new Point(Texture.Width / 4, Texture.Height / 2);
                            TimeSpanPerFrame = TimeSpan.FromSeconds(0.1f);
                            CurrentFrame = new Point(0, 0);
                            SheetSize = new Point(4, 2);
                            Rotation = 0;
                            Origin = new Vector2(Texture.Width / 8, Texture.Height / 4);
                            ExtensionHelper.CollisionOffset(this, 20, 65, 55, 65);
                            Scale = 0.85f;
                            break;
                    }
                    break;
                case ChefState.Revive:
                    // Revive rises from 240, 900, the spot where a restored dead chef waits. It
                    // passes through ten control points that swing out to one side and back to the
                    // ground spot on the isLeftSide side. AddSpeed 0.03 makes it slow: about 63
                    // frames, just over a second, at 1/60 s.
                    bezierCurves.t = 0;
                    bezierCurves.AddSpeed = 0.03f;
                    bezierCurves.Vector2s.Clear();
                    if (isLeftSide)
                    {
                        // LastPositionX starts at the edge the path first heads toward, 0 for a
                        // rightward swing and 480 for a leftward one, so Update's first comparison
                        // counts as still moving outward.
                        LastPositionX = 0;
                        MirrorEffect = SpriteEffects.FlipHorizontally;
                        bezierCurves.Vector2s.Add(new Vector2(240, 900));
                        bezierCurves.Vector2s.Add(new Vector2(250, 800));
                        bezierCurves.Vector2s.Add(new Vector2(350, 750));
                        bezierCurves.Vector2s.Add(new Vector2(450, 700));
                        bezierCurves.Vector2s.Add(new Vector2(550, 650));
                        bezierCurves.Vector2s.Add(new Vector2(450, 580));
                        bezierCurves.Vector2s.Add(new Vector2(350, 560));
                        bezierCurves.Vector2s.Add(new Vector2(250, 540));
                        bezierCurves.Vector2s.Add(new Vector2(150, 560));
                        bezierCurves.Vector2s.Add(new Vector2(50, 600));
                    }
                    else
                    {
                        LastPositionX = 480;
                        MirrorEffect = SpriteEffects.None;
                        bezierCurves.Vector2s.Add(new Vector2(240, 900));
                        bezierCurves.Vector2s.Add(new Vector2(230, 800));
                        bezierCurves.Vector2s.Add(new Vector2(130, 750));
                        bezierCurves.Vector2s.Add(new Vector2(30, 700));
                        bezierCurves.Vector2s.Add(new Vector2(-70, 650));
                        bezierCurves.Vector2s.Add(new Vector2(30, 580));
                        bezierCurves.Vector2s.Add(new Vector2(130, 560));
                        bezierCurves.Vector2s.Add(new Vector2(230, 540));
                        bezierCurves.Vector2s.Add(new Vector2(330, 560));
                        bezierCurves.Vector2s.Add(new Vector2(430, 600));
                    }

                    // Reviving grants a temporary shield built with the revive texture and its own
                    // break particles. Update drops it after 5 seconds through ShieldReviveTime
                    // and IsShieldRevive.
                    InitializeShield("shield_revive", null, "shield_revive_break");
                    AngryChefGame.PlayerVariable.ChefShieldEnabled = true;
                    ShieldReviveTime = 0;
                    IsShieldRevive = true;
                    // Both revive sounds are re-armed so that each plays once during this rise.
                    IsPlayReviveFirstSound = false;
                    IsPlayReviveSecondSound = false;

                    RiseTime = 0;
                    Rotation = 0;
                    Texture = PlayScreen.Get<Texture2D>("Play", "jumping_left");
                    // 588235 ticks is about 0.059 s per frame, 17 fps. The rise starts on cell 3,
                    // 1 of the jump sheet rather than on the first cell.
                    TimeSpanPerFrame = TimeSpan.FromTicks(588235);
                    FrameSize = new Point(Texture.Width / 4, Texture.Height / 3);
                    CurrentFrame = new Point(3, 1);
                    SheetSize = new Point(4, 3);
                    Origin = new Vector2(Texture.Width / 8, Texture.Height / 6);
                    IsFrameLoop = true;
                    ExtensionHelper.CollisionOffset(this, 20, 20, 15, 25);
                    Scale = 1.2f;
                    break;
                default:
                    break;
            }
            // Sounds follow the requested state, not the previous one.
            PlaySound(chefState);

            // Moving to any state but Unbeaten disarms invulnerability, stops the tank pulse and
            // resets the category to None. For this reason Update carries BeatBoss through a run
            // in IsPerpareChangeBeatBoss rather than in UnbeatenCategory.
            if (chefState != ChefState.Unbeaten)
            {
                Unbeatable = false;
                IsStartEffectEnergyTank = false;
                UnbeatenCategory = UnbeatenCategory.None;
            }
            // The shield scale is read again from the new Scale on the next shield update, and
            // UpdateCount goes back to 0.
            IsChangedShieldScale = false;
            UpdateCount = 0;
            // The new state is stored last, in the shared player variables that Update,
            // IsSuccessKillObstruction and Draw read. Code right after a ChangeState call in
            // Update already sees it.
            AngryChefGame.PlayerVariable.ChefCurrentState = chefState;
        }

        /// <summary>
        /// 初始化護盾
        /// </summary>
        public void InitializeShield(string shield, string shield_break = null, string revive_shield_break = null)
        {
            // Each name that is null or empty leaves that piece as it was, so a restore can
            // rebuild the shield sprite alone and keep any earlier particle lists.
            if (!string.IsNullOrEmpty(shield))
            {
                ShieldSprite = new MyUserSpriteBase(PlayScreen.Get<Texture2D>("Play", shield), new Point(1, 1), new Point(0, 0), 1, false);
            }

            if (!string.IsNullOrEmpty(shield_break))
            {
                ShieldParticle = new List<ParticleSystem>();

                // Five systems share one texture and effect preset 7. Draw removes each system as
                // it finishes, so one burst empties the list, and only this call fills it again.
                for (int i = 0; i < 5; i++)
                {
                    ShieldParticle.Add(new ParticleSystem(PlayScreen.Get<Texture2D>("Play", shield_break), 1, (Context as AngryChefGame).EffectList.DefaultEffectList[7]));
                }
            }

            if (!string.IsNullOrEmpty(revive_shield_break))
            {
                ReviveShieldParticle = new List<ParticleSystem>();

                for (int i = 0; i < 5; i++)
                {
                    ReviveShieldParticle.Add(new ParticleSystem(PlayScreen.Get<Texture2D>("Play", revive_shield_break), 1, (Context as AngryChefGame).EffectList.DefaultEffectList[7]));
                }
            }
        }

        /// <summary>
        /// Update
        /// </summary>
        public override void Update(TimeSpan elapsedTime, TimeSpan totalTime)
        {
            // Start and Playing share the in-game logic below, and Revive runs only the rise
            // curve. The other game states skip movement, but the frame step, trails and shield
            // code after the switch still run.
            switch (AngryChefGame.GameVariable.CurrentState)
            {
                case GameState.Start:
                case GameState.Playing:
                    switch (AngryChefGame.PlayerVariable.ChefCurrentState)
                    {
                        case ChefState.Running:
                            // IsPlayRunningSound is cleared by other code. This restarts the
                            // running loop once and sets the flag again.
                            if (!AngryChefGame.PlayerVariable.IsPlayRunningSound)
                            {
                                AudioHelper.PlayChefRunning();
                                AngryChefGame.PlayerVariable.IsPlayRunningSound = true;
                            }

                            // Above the ground line y 600 the chef falls at 800 px per second,
                            // about 13 px per frame at 1/60 s, and flags IsResetRuningPos while
                            // falling. Once it reaches the line it is pinned to 600.
                            if (Position.Y < 600)
                            {
                                AngryChefGame.PlayerVariable.IsResetRuningPos = true;
                                Position += new Vector2(0, 800 * (float)elapsedTime.TotalSeconds);
                            }
                            else
                            {
                                // IsSetRuningProp, set when a ghost flight ends, delays the
                                // obstruction check until the chef is back on the ground, and is
                                // used up once.
                                if (IsSetRuningProp)
                                {
                                    JudgeObstacleShow();
                                    IsSetRuningProp = false;
                                }
                                AngryChefGame.PlayerVariable.IsResetRuningPos = false;
                                Position = new Vector2(Position.X, 600);
                            }

                            //當新高分處理時
                            if (AngryChefGame.PlayerVariable.IsNewHighestScore)
                            {
                                // The frame time becomes 1/(36 × percent) s, with the percent
                                // clamped to 0.2 to 1. At 1.0 it is 277777 ticks, the normal 36
                                // fps; at 0.5 it is 18 fps; at the floor of 0.2 it is 7.2 fps.
                                float _percent = MathHelper.Clamp(AngryChefGame.PlayerVariable.SpeedPercent, 0.2f, 1.0f);
                                TimeSpanPerFrame = TimeSpan.FromTicks((long)(10000000 / (36 * _percent)));
                            }

                            // Dust follows the chef only when it stands exactly on the ground line
                            // set above. Its fields are copied each frame because rotation, mirror
                            // and frame time change with side and speed.
                            if (IsShowDust && Position.Y == 600)
                            {
                                ChefDust.MirrorEffect = MirrorEffect;
                                ChefDust.Rotation = Rotation;
                                ChefDust.Position = Position;
                                ChefDust.TimeSpanPerFrame = TimeSpanPerFrame;
                                ChefDust.Update(elapsedTime, totalTime);
                            }

                            // An armed mode takes over while running. Most modes switch to
                            // Unbeaten, passing the opposite side. BeatBoss instead keeps running
                            // with the prepare flag set, because ChangeState(Running) resets
                            // Unbeatable and UnbeatenCategory; it then waits for IsChangeBeatBoss
                            // during a jump.
                            if (Unbeatable)
                            {
                                if (UnbeatenCategory != UnbeatenCategory.BeatBoss)
                                {
                                    ChangeState(!IsLeftSide, ChefState.Unbeaten);
                                }
                                else
                                {
                                    IsPerpareChangeBeatBoss = true;
                                    ChangeState(IsLeftSide, ChefState.Running);
                                }
                            }
                            break;
                        case ChefState.Jumping:
                            // A jump becomes the BeatBoss flight once both the IsChangeBeatBoss
                            // flag and the prepare flag are set, re-arming the mode that the
                            // earlier change to Running cleared.
                            if (IsChangeBeatBoss && IsPerpareChangeBeatBoss)
                            {
                                Unbeatable = true;
                                UnbeatenCategory = UnbeatenCategory.BeatBoss;
                                ChangeState(!IsLeftSide, ChefState.Unbeaten);
                            }
                            else
                            {
                                // Position is rebuilt each frame as the curve point at the current
                                // t. t is advanced only afterwards, so the last point used is
                                // evaluated at a t below 1 before the snap.
                                RiseTime += (float)elapsedTime.TotalSeconds;
                                Position = Vector2.Zero;
                                for (int i = 0; i < bezierCurves.Vector2s.Count; i++)
                                {
                                    // Bernstein-weighted sum of the control points, assuming BernsteinBasis
                                    // returns the basis weight for point i of degree n at t.
                                    Position += bezierCurves.BernsteinBasis(i, bezierCurves.Vector2s.Count - 1, bezierCurves.t) * bezierCurves.Vector2s[i];
                                }

                                bezierCurves.t += RiseTime * bezierCurves.AddSpeed;
                                if (bezierCurves.t >= 1)
                                {
                                    // When the curve finishes, the landing side is chosen by which
                                    // half the final point lies in, with 240 as the middle, and
                                    // the chef snaps to that side's ground spot, 410, 600 or 70,
                                    // 600.
                                    if (Position.X >= 240)
                                    {
                                        IsLeftSide = false;
                                        Position = new Vector2(410, 600);
                                    }
                                    else
                                    {
                                        IsLeftSide = true;
                                        Position = new Vector2(70, 600);
                                    }

                                    // The same rule as in the running branch then applies to an
                                    // armed mode; otherwise the chef goes back to running.
                                    if (Unbeatable)
                                    {
                                        if (UnbeatenCategory != UnbeatenCategory.BeatBoss)
                                        {
                                            ChangeState(!IsLeftSide, ChefState.Unbeaten);
                                        }
                                        else
                                        {
                                            IsPerpareChangeBeatBoss = true;
                                            ChangeState(IsLeftSide, ChefState.Running);
                                        }
                                    }
                                    else if (AngryChefGame.PlayerVariable.ChefCurrentState != ChefState.Running)
                                    {
                                        ChangeState(IsLeftSide, ChefState.Running);
                                    }
                                }
                            }
                            break;
                        case ChefState.Unbeaten:
                            switch (UnbeatenCategory)
                            {
                                case UnbeatenCategory.Green:
                                    // Green is a series of hops driven by its frame cells. Cell 1,
                                    // 1 is the end check: from the third hop on, obstruction
                                    // attacks stop, and from the fourth the chef falls to the
                                    // ground, then flips side, rechecks obstacles and runs.
                                    if (CurrentFrame.X == 1 && CurrentFrame.Y == 1)
                                    {
                                        if (GreenTotalJumpCount >= 3)
                                        {
                                            AngryChefGame.PlayerVariable.IsObstructionAttack = false;
                                        }

                                        if (GreenTotalJumpCount >= 4)
                                        {
                                            if (Position.Y < 600)
                                            {
                                                Position += new Vector2(0, 800 * (float)elapsedTime.TotalSeconds);
                                            }
                                            else
                                            {
                                                GreenTotalJumpCount = 0;

                                                IsLeftSide = !IsLeftSide;
                                                JudgeObstacleShow();
                                                ChangeState(IsLeftSide, ChefState.Running);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Cell 4, 1 ends a hop: the count rises and the side
                                        // flips. ChangeState then re-enters Green with the
                                        // pre-flip side for the mirror, which resets CurrentFrame
                                        // to 0, 0 for the next hop.
                                        if (CurrentFrame.X == 4 && CurrentFrame.Y == 1)
                                        {
                                            GreenTotalJumpCount++;

                                            IsLeftSide = !IsLeftSide;

                                            UpdateCount++;
                                            ChangeState(!IsLeftSide, ChefState.Unbeaten);
                                        }
                                        else if (CurrentFrame.X == 0 && CurrentFrame.Y == 0)
                                        {
                                            // While the sprite is on cell 0, 0, the rise clock and
                                            // start height are reset every frame and the
                                            // horizontal move is armed. With UpdateCount at 0, as
                                            // ChangeState leaves it, ChangeDirection takes
                                            // IsLeftSide, so a chef on the left moves right.
                                            GreenUpTime = 0;
                                            GreenInitialPosY = Position.Y;
                                            StartXMove = true;
                                            ChangeDirection = UpdateCount == 0 ? IsLeftSide : !IsLeftSide;
                                        }
                                    }

                                    // GreenUpTime is the clock for the rise and fall formulas
                                    // below.
                                    GreenUpTime += (float)elapsedTime.TotalSeconds;

                                    // Entering the second row ends the horizontal leg: FirstSet is
                                    // re-armed for the next hop and the rise clock is cleared.
                                    if (CurrentFrame.X == 0 && CurrentFrame.Y == 1)
                                    {
                                        FirstSet = true;
                                        StartXMove = false;
                                        GreenUpTime = 0;
                                    }

                                    if (StartXMove)
                                    {
                                        // ChangeDirection true moves right at 630 px per second
                                        // and snaps to x 410. The else branch mirrors this, moving
                                        // left and snapping to x 70.
                                        if (ChangeDirection)
                                        {
                                            // On the first frame of the leg, the private frame
                                            // counters and timers restart from cell 0, 0.
                                            if (FirstSet)
                                            {
                                                FirstSet = false;
                                                JumpTime = 0;
                                                GreenCurrentFrameX = 0;
                                                GreenCurrentFrameY = 0;
                                                GreenDownTime = 0;
                                            }

                                            JumpTime += (float)elapsedTime.TotalSeconds;

                                            // A cell lasts 50/630 s, about 0.079 s, the time to
                                            // cover 50 px at 630 px per second. Column 5 is
                                            // skipped: at count 5 CurrentFrame stays on column 4,
                                            // and at 6 it wraps to column 0 of the next row.
                                            if (630 * JumpTime >= 50)
                                            {
                                                JumpTime = 0;
                                                GreenCurrentFrameX++;
                                                if (GreenCurrentFrameX == 6)
                                                {
                                                    GreenCurrentFrameX = 0;
                                                    GreenCurrentFrameY++;
                                                    CurrentFrame = new Point(GreenCurrentFrameX, GreenCurrentFrameY);
                                                }
                                                else if (GreenCurrentFrameX != 5)
                                                {
                                                    CurrentFrame = new Point(GreenCurrentFrameX, GreenCurrentFrameY);
                                                }

                                                // Reaching cell 0, 1 snaps the chef to a fixed spot
                                                // at y 360 on the side it was moving toward.
                                                if (CurrentFrame.X == 0 && CurrentFrame.Y == 1)
                                                {
                                                    Position = new Vector2(410, 360);
                                                }

                                                // On reaching column 4, and again while the skipped
                                                // column 5 holds it there, the current height is
                                                // stored and the clock restarted, so the drop starts
                                                // from where the rise stopped.
                                                if (CurrentFrame.X > 3 && CurrentFrame.Y <= 0)
                                                {
                                                    GreenChangeDirectionPosY = Position.Y;
                                                    GreenUpTime = 0;
                                                }
                                            }
                                            else
                                            {
                                                // Columns 0 to 3 follow a rise y = start − (1000u −
                                                // 1400u²), which peaks at u ≈ 0.357 s about 179 px
                                                // up; at u = 0.1 s the chef is 86 px above its
                                                // start. From column 4 on, the drop is y = stored
                                                // height + 1400u².
                                                if (CurrentFrame.X <= 3 && CurrentFrame.Y <= 0)
                                                {
                                                    Position = new Vector2(Position.X + 630 * (float)elapsedTime.TotalSeconds, GreenInitialPosY - (1000 * GreenUpTime - 1400 * GreenUpTime * GreenUpTime));
                                                }
                                                else if (CurrentFrame.X > 3 && CurrentFrame.Y <= 0)
                                                {
                                                    Position = new Vector2(Position.X + 630 * (float)elapsedTime.TotalSeconds, GreenChangeDirectionPosY + 1400 * GreenUpTime * GreenUpTime);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Leftward copy of the leg above: x decreases, and the
                                            // snap at cell 0, 1 is to x 70.
                                            if (FirstSet)
                                            {
                                                FirstSet = false;
                                                JumpTime = 0;
                                                GreenCurrentFrameX = 0;
                                                GreenCurrentFrameY = 0;
                                                GreenDownTime = 0;
                                            }

                                            JumpTime += (float)elapsedTime.TotalSeconds;

                                            if (630 * JumpTime >= 50)
                                            {
                                                JumpTime = 0;
                                                GreenCurrentFrameX++;
                                                if (GreenCurrentFrameX == 6)
                                                {
                                                    GreenCurrentFrameX = 0;
                                                    GreenCurrentFrameY++;
                                                    CurrentFrame = new Point(GreenCurrentFrameX, GreenCurrentFrameY);
                                                }
                                                else if (GreenCurrentFrameX != 5)
                                                {
                                                    CurrentFrame = new Point(GreenCurrentFrameX, GreenCurrentFrameY);
                                                }

                                                if (CurrentFrame.X == 0 && CurrentFrame.Y == 1)
                                                {
                                                    Position = new Vector2(70, 360);
                                                }

                                                if (CurrentFrame.X > 3 && CurrentFrame.Y <= 0)
                                                {
                                                    GreenChangeDirectionPosY = Position.Y;
                                                    GreenUpTime = 0;
                                                }
                                            }
                                            else
                                            {
                                                if (CurrentFrame.X <= 3 && CurrentFrame.Y <= 0)
                                                {
                                                    Position = new Vector2(Position.X - 630 * (float)elapsedTime.TotalSeconds, GreenInitialPosY - (1000 * GreenUpTime - 1400 * GreenUpTime * GreenUpTime));
                                                }
                                                else if (CurrentFrame.X > 3 && CurrentFrame.Y <= 0)
                                                {
                                                    Position = new Vector2(Position.X - 630 * (float)elapsedTime.TotalSeconds, GreenChangeDirectionPosY + 1400 * GreenUpTime * GreenUpTime);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Without the horizontal move, row 1 plays out. Cells 0
                                        // and 1 last 120/800 s, 0.15 s, and the chef falls at 800
                                        // px per second while no more than three hops are done.
                                        // Later cells last 0.05 s and push the chef 100 px per
                                        // second to the right while lifting it by 1000·dt −
                                        // 700·dt² per frame, about 16.5 px at 1/60 s.
                                        GreenDownTime += (float)elapsedTime.TotalSeconds;

                                        if (CurrentFrame.X < 2 && CurrentFrame.Y > 0)
                                        {
                                            if (800 * GreenDownTime >= 120)
                                            {
                                                GreenDownTime = 0;
                                                CurrentFrame = new Point(CurrentFrame.X + 1, CurrentFrame.Y);
                                            }
                                            else
                                            {
                                                if (GreenTotalJumpCount <= 3)
                                                {
                                                    Position += new Vector2(0, 800 * (float)elapsedTime.TotalSeconds);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (100 * GreenDownTime >= 5)
                                            {
                                                GreenDownTime = 0;
                                                CurrentFrame = new Point(CurrentFrame.X + 1, CurrentFrame.Y);
                                            }
                                            else
                                            {
                                                Position += new Vector2(100 * (float)elapsedTime.TotalSeconds, -(1000 * (float)elapsedTime.TotalSeconds - 700 * (float)elapsedTime.TotalSeconds * (float)elapsedTime.TotalSeconds));
                                            }
                                        }
                                    }

                                    break;
                                case UnbeatenCategory.BeatBoss:
                                    // The same curve step as a jump, at the slower BeatBoss speed.
                                    RiseTime += (float)elapsedTime.TotalSeconds;
                                    Position = Vector2.Zero;
                                    for (int i = 0; i < bezierCurves.Vector2s.Count; i++)
                                    {
                                        Position += bezierCurves.BernsteinBasis(i, bezierCurves.Vector2s.Count - 1, bezierCurves.t) * bezierCurves.Vector2s[i];
                                    }

                                    bezierCurves.t += RiseTime * bezierCurves.AddSpeed;

                                    // While the path crosses the middle band, x between 200 and
                                    // 280, the shared IsKnifeShow flag is set.
                                    if (Position.X > 200 && Position.X < 280)
                                    {
                                        AngryChefGame.PlayerVariable.IsKnifeShow = true;
                                    }

                                    if (bezierCurves.t >= 1)
                                    {
                                        if (Position.X >= 240)
                                        {
                                            IsLeftSide = false;
                                            Position = new Vector2(410, 600);
                                        }
                                        else
                                        {
                                            IsLeftSide = true;
                                            Position = new Vector2(70, 600);
                                        }

                                        // On landing, both boss flags are cleared so the next jump
                                        // is an ordinary one, and the chef runs again.
                                        if (AngryChefGame.PlayerVariable.ChefCurrentState != ChefState.Running)
                                        {
                                            IsChangeBeatBoss = false;
                                            IsPerpareChangeBeatBoss = false;
                                            ChangeState(IsLeftSide, ChefState.Running);
                                        }
                                    }

                                    break;
                                case UnbeatenCategory.Ghost:
                                    // Ghost floats diagonally at 150 px per second toward the
                                    // other side and 225 px per second upward; Position is
                                    // decreased, so a negative SpeedX moves right. Example: going
                                    // from x 70 to 410 takes 340/150 ≈ 2.27 s and rises about 510
                                    // px, from 600 to about 90.
                                    float SpeedX = 0;
                                    bool IsChangeSide = false;

                                    if (IsLeftSide)
                                    {
                                        if (Position.X >= 410)
                                        {
                                            IsChangeSide = true;
                                        }
                                        else
                                        {
                                            SpeedX = -150f;
                                        }
                                    }
                                    else
                                    {
                                        if (Position.X <= 70)
                                        {
                                            IsChangeSide = true;
                                        }
                                        else
                                        {
                                            SpeedX = 150f;
                                        }
                                    }

                                    // Obstruction attacks are switched off once the chef is above
                                    // y 400.
                                    if (Position.Y < 400)
                                    {
                                        AngryChefGame.PlayerVariable.IsObstructionAttack = false;
                                    }

                                    // At the far side the chef runs again on the new side. The
                                    // Running branch then drops it back to y 600 at 800 px per
                                    // second and, through IsSetRuningProp, runs the obstacle check
                                    // once it lands.
                                    if (IsChangeSide)
                                    {
                                        IsSetRuningProp = true;
                                        IsLeftSide = !IsLeftSide;
                                        ChangeState(IsLeftSide, ChefState.Running);
                                    }
                                    else
                                    {
                                        Position -= new Vector2(SpeedX * (float)elapsedTime.TotalSeconds, 225 * (float)elapsedTime.TotalSeconds);
                                    }
                                    break;
                                case UnbeatenCategory.Propeller:
                                    // FlyRadius shrinks by 10 while the spiral is heading toward
                                    // the half it is already in, relative to y 400, and grows by
                                    // 10 otherwise; the checks keep it within about 110 to 170.
                                    // Example: heading up at y 350 with radius 140, it drops to
                                    // 130.
                                    if ((spiralCurve.toTop && Position.Y < 400) || (!spiralCurve.toTop && Position.Y > 400))
                                    {
                                        if (FlyRadius >= 120)
                                        {
                                            FlyRadius -= 10;
                                        }
                                    }
                                    else if ((spiralCurve.toTop && Position.Y > 400) || (!spiralCurve.toTop && Position.Y < 400))
                                    {
                                        if (FlyRadius <= 160)
                                        {
                                            FlyRadius += 10;
                                        }
                                    }

                                    // On the way down in the lower half, obstruction attacks are
                                    // turned off.
                                    if (!spiralCurve.toTop && Position.Y > 400)
                                    {
                                        AngryChefGame.PlayerVariable.IsObstructionAttack = false;
                                    }

                                    // CircleMove gets x 20 on the left side or 460 on the right,
                                    // along with the current radius and position. The spiral also
                                    // sets IsFlySideLeft and the sprite's Scale, and the shield
                                    // code reads that Scale every frame.
                                    float _posX = IsLeftSide ? 20 : 460;
                                    Position = spiralCurve.CircleMove(_posX, FlyRadius, Position, 8, 12, 90);
                                    IsFlySideLeft = spiralCurve.toLeft;
                                    Scale = spiralCurve.scale;

                                    // When the spiral reports its end, the chef snaps to the
                                    // ground-spot x of the side it ended on, keeping its height,
                                    // and the Running branch then brings it down to y 600.
                                    if (spiralCurve.endFly)
                                    {
                                        JudgeObstacleShow();

                                        IsLeftSide = spiralCurve.endLeft;
                                        Position = new Vector2(IsLeftSide ? 70 : 410, Position.Y);
                                        ChangeState(IsLeftSide, ChefState.Running);
                                    }
                                    break;
                                case UnbeatenCategory.Plunger:
                                    // Attacks stop once the flight reaches its last waypoint
                                    // index. When the curve reports completion, the side flips to
                                    // the end of the waypoint list and running resumes.
                                    if (gravityCurves.Index >= gravityCurves.Vector2s.Count - 1)
                                    {
                                        AngryChefGame.PlayerVariable.IsObstructionAttack = false;
                                    }

                                    if (gravityCurves.IsMoveFinish == false)
                                    {
                                        Position = gravityCurves.GravityMove(elapsedTime, Position);
                                    }
                                    else
                                    {
                                        JudgeObstacleShow();

                                        IsLeftSide = !IsLeftSide;
                                        ChangeState(IsLeftSide, ChefState.Running);
                                    }
                                    break;
                            }
                            break;
                        case ChefState.Death:
                            // The first leg goes to the death point, then DeathTime counts a
                            // one-second pause, then the background stops and the second leg drops
                            // the chef to y 900. After both legs, the game moves to SaveMe unless
                            // a new high score is being handled.
                            if (gravityCurvesForDeath.IsMoveFinish == false)
                            {
                                Position = gravityCurvesForDeath.GravityMove(elapsedTime, Position);
                            }
                            else
                            {
                                DeathTime += (float)elapsedTime.TotalSeconds;
                                if (DeathTime > 1)
                                {
                                    AngryChefGame.PlayerVariable.IsStopBackgroundMove = true;
                                    if (gravityCurvesForDeathFall.IsMoveFinish == false)
                                    {
                                        Position = gravityCurvesForDeathFall.GravityMove(elapsedTime, Position);
                                    }
                                    else
                                    {
                                        if (!AngryChefGame.PlayerVariable.IsNewHighestScore)
                                        {
                                            GameHelper.ChangeStateTo(GameState.SaveMe);
                                        }
                                    }
                                }
                            }
                            break;
                        default:
                            break;
                    }

                    // IsClearPower waits while a mode is active, because ChangeUnbeaten sets it
                    // together with the category, and acts only once the category is back to None.
                    // A prepared BeatBoss grows the labels, then pulses them once slot 0 passes
                    // 0.9. Otherwise the labels shrink to 0, and once slot 0 gets there the ones
                    // above the current count are removed and dust comes back.
                    if (IsClearPower && UnbeatenCategory == UnbeatenCategory.None)
                    {
                        if (IsPerpareChangeBeatBoss)
                        {
                            if (IsActivatedShow)
                            {
                                ChangeEnergyTank(true, 1.0f);
                                // Slot 0 must be present here. BeatBoss is only armed after three
                                // kills, and those fill all three slots.
                                if (EnergyTankLabel[0].Scale > 0.9f)
                                {
                                    IsActivatedShow = false;
                                }
                            }
                            else
                            {
                                EffectEnergyTank(0.6f, 0.9f, elapsedTime);
                            }
                        }
                        else
                        {
                            if (ChangeEnergyTank(false, 0))
                            {
                                ClearPower(true);
                                IsShowDust = true;
                                IsClearPower = false;
                            }
                        }
                    }
                    else if (IsStartEffectEnergyTank)
                    {
                        // Without a pending clear, the labels pulse once all three are full;
                        // otherwise they keep fading in.
                        EffectEnergyTank(0.6f, 0.9f, elapsedTime);
                    }
                    else
                    {
                        ChangeEnergyTank(true, 1.0f);
                    }

                    break;
                case GameState.Revive:
                    // In the Revive game state the chef follows the slow revive curve set by
                    // ChangeState(Revive).
                    RiseTime += (float)elapsedTime.TotalSeconds;
                    Position = Vector2.Zero;
                    for (int i = 0; i < bezierCurves.Vector2s.Count; i++)
                    {
                        Position += bezierCurves.BernsteinBasis(i, bezierCurves.Vector2s.Count - 1, bezierCurves.t) * bezierCurves.Vector2s[i];
                    }

                    // For a swing that first heads right, LastPositionX tracks the furthest x.
                    // Once x stops growing the chef has turned back: the mirror flips, and the
                    // second revive sound plays once x drops below 380. The first revive sound
                    // plays once the chef rises above y 800.
                    if (IsLeftSide)
                    {
                        if (Position.X > LastPositionX)
                        {
                            LastPositionX = Position.X;
                        }
                        else
                        {
                            MirrorEffect = SpriteEffects.None;

                            if (!IsPlayReviveSecondSound)
                            {
                                if (Position.X < 380)
                                {
                                    AudioHelper.PlayCHEF_REVIVE();
                                    IsPlayReviveSecondSound = true;
                                }
                            }
                        }

                        if (Position.Y < 800 && !IsPlayReviveFirstSound)
                        {
                            AudioHelper.PlayCHEF_REVIVE();
                            IsPlayReviveFirstSound = true;
                        }

                        // At the end the chef lands at 70, 600. Speed and direction are reset, the
                        // background resumes, every trail particle system is reactivated, and both
                        // the chef and the game return to running and Playing.
                        bezierCurves.t += RiseTime * bezierCurves.AddSpeed;
                        if (bezierCurves.t >= 1)
                        {
                            Position = new Vector2(70, 600);
                            AngryChefGame.PlayerVariable.SpriteDirection = Config.FirstPlayingDirection;
                            AngryChefGame.PlayerVariable.Speed = 600;

                            AngryChefGame.PlayerVariable.IsStopBackgroundMove = false;
                            IsLeftSide = true;
                            ColorParticle.ForEach(particle =>
                            {
                                particle.IsActive = true;
                            });
                            ChangeState(IsLeftSide, ChefState.Running);
                            GameHelper.ChangeStateTo(GameState.Playing);
                        }
                    }
                    else
                    {
                        // Mirror of the branch above for a swing that first heads left: the turn
                        // is when x stops falling, the second sound plays once x passes 100, and
                        // the landing is at 410, 600.
                        if (Position.X < LastPositionX)
                        {
                            LastPositionX = Position.X;
                        }
                        else
                        {
                            MirrorEffect = SpriteEffects.FlipHorizontally;

                            if (!IsPlayReviveSecondSound)
                            {
                                if (Position.X > 100)
                                {
                                    AudioHelper.PlayCHEF_REVIVE();
                                    IsPlayReviveSecondSound = true;
                                }
                            }
                        }

                        if (Position.Y < 800 && !IsPlayReviveFirstSound)
                        {
                            AudioHelper.PlayCHEF_REVIVE();
                            IsPlayReviveFirstSound = true;
                        }

                        bezierCurves.t += RiseTime * bezierCurves.AddSpeed;
                        if (bezierCurves.t >= 1)
                        {
                            Position = new Vector2(410, 600);
                            AngryChefGame.PlayerVariable.SpriteDirection = Config.FirstPlayingDirection;
                            AngryChefGame.PlayerVariable.Speed = 600;

                            AngryChefGame.PlayerVariable.IsStopBackgroundMove = false;
                            IsLeftSide = false;
                            ColorParticle.ForEach(particle =>
                            {
                                particle.IsActive = true;
                            });
                            ChangeState(IsLeftSide, ChefState.Running);
                            GameHelper.ChangeStateTo(GameState.Playing);
                        }
                    }
                    break;
                case GameState.None:
                    break;
                case GameState.Ready:
                    break;
                case GameState.Finish:
                    break;
                default:
                    break;
            }

            // Frame stepping is left to the base sprite only when IsFrameLoop is set. Green turns
            // it off so that it can set its cells by hand.
            if (IsFrameLoop)
            {
                base.Update(elapsedTime, totalTime);
            }

            // Only the first category with a streak of one or two gets a trail, from set i for one
            // kill or set i + 5 for two. New particles are emitted 25 px to the left on the left
            // side or 25 px to the right on the right side, 12 px lower. No new particles are
            // emitted while dead, but existing ones keep updating.
            for (int i = 0; i < KillObstructionCount.Length; i++)
            {
                if (KillObstructionCount[i] == 1)
                {
                    if (AngryChefGame.PlayerVariable.ChefCurrentState != ChefState.Death)
                    {
                        if (IsLeftSide)
                        {
                            ColorParticle[i].AddParticles(Position + new Vector2(-25, 12));
                        }
                        else
                        {
                            ColorParticle[i].AddParticles(Position + new Vector2(25, 12));
                        }
                    }
                    ColorParticle[i].Update(elapsedTime);
                    break;
                }
                else if (KillObstructionCount[i] == 2)
                {
                    if (AngryChefGame.PlayerVariable.ChefCurrentState != ChefState.Death)
                    {
                        if (IsLeftSide)
                        {
                            ColorParticle[i + KillObstructionCount.Length].AddParticles(Position + new Vector2(-25, 12));
                        }
                        else
                        {
                            ColorParticle[i + KillObstructionCount.Length].AddParticles(Position + new Vector2(25, 12));
                        }
                    }
                    ColorParticle[i + KillObstructionCount.Length].Update(elapsedTime);
                    break;
                }
            }

            //護盾更新
            if (AngryChefGame.PlayerVariable.ChefShieldEnabled)
            {
                // A revive shield expires after 5 s: the shield is turned off and the revive burst
                // is queued for the code below.
                if (IsShieldRevive)
                {
                    ShieldReviveTime += (float)elapsedTime.TotalSeconds;
                    if (ShieldReviveTime > 5)
                    {
                        IsShieldRevive = false;
                        AngryChefGame.PlayerVariable.ChefShieldEnabled = false;
                        IsUpdateReviveShieldEffect = true;
                    }
                }

                // While the shield is enabled it is kept visible.
                if (!ShieldSprite.Visible)
                {
                    ShieldSprite.Visible = true;
                }
                // The shield's scale and offset depend on the state. The scale is read once per
                // ChangeState through IsChangedShieldScale, except for Propeller, whose Scale
                // follows the spiral and is read every frame. Example: running at Scale 1.2 gives
                // a shield of 1.2 placed 20 px above the chef.
                switch (AngryChefGame.PlayerVariable.ChefCurrentState)
                {
                    case ChefState.Running:
                        if (!IsChangedShieldScale)
                        {
                            ShieldSpriteScale = Scale;
                            ShieldSprite.Scale = ShieldSpriteScale;
                            IsChangedShieldScale = true;
                        }
                        ShieldSprite.Position = Position - new Vector2(0, 20);
                        break;
                    case ChefState.Jumping:
                        if (!IsChangedShieldScale)
                        {
                            ShieldSpriteScale = Scale;
                            ShieldSprite.Scale = ShieldSpriteScale;
                            IsChangedShieldScale = true;
                        }
                        ShieldSprite.Position = Position - new Vector2(0, 5);
                        break;
                    case ChefState.Unbeaten:
                        switch (UnbeatenCategory)
                        {
                            case UnbeatenCategory.None:
                                break;
                            case UnbeatenCategory.Green:
                                if (!IsChangedShieldScale)
                                {
                                    ShieldSpriteScale = Scale + 0.3f;
                                    ShieldSprite.Scale = ShieldSpriteScale;
                                    IsChangedShieldScale = true;
                                }

                                if (IsLeftSide)
                                {
                                    ShieldSprite.Position = Position - new Vector2(20, 10);
                                }
                                else
                                {
                                    ShieldSprite.Position = Position - new Vector2(-20, 10);
                                }
                                break;
                            case UnbeatenCategory.Ghost:
                                if (!IsChangedShieldScale)
                                {
                                    ShieldSpriteScale = Scale + 0.5f;
                                    ShieldSprite.Scale = ShieldSpriteScale;
                                    IsChangedShieldScale = true;
                                }
                                ShieldSprite.Position = Position - new Vector2(MirrorEffect == SpriteEffects.FlipHorizontally ? -24 : 24, 18);
                                break;
                            case UnbeatenCategory.Plunger:
                                if (!IsChangedShieldScale)
                                {
                                    ShieldSpriteScale = Scale + 1f;
                                    ShieldSprite.Scale = ShieldSpriteScale;
                                    IsChangedShieldScale = true;
                                }
                                ShieldSprite.Position = Position - new Vector2(0, 10);
                                break;
                            case UnbeatenCategory.BeatBoss:
                                if (!IsChangedShieldScale)
                                {
                                    ShieldSpriteScale = Scale;
                                    ShieldSprite.Scale = ShieldSpriteScale;
                                    IsChangedShieldScale = true;
                                }
                                ShieldSprite.Position = Position - new Vector2(0, 5);
                                break;
                            case UnbeatenCategory.Propeller:
                                ShieldSpriteScale = Scale + 0.8f;
                                ShieldSprite.Scale = ShieldSpriteScale;
                                ShieldSprite.Position = Position - new Vector2(-7, 20);
                                break;
                        }
                        break;
                    case ChefState.Death:
                        break;
                    default:
                        break;
                }

                // The pulse runs from 0.3 below to 0.05 above the stored scale, so at 1.2 it moves
                // between 0.9 and 1.25.
                ShieldRotationEffect.PlayScaleEffect(ShieldSprite, ShieldSpriteScale - 0.3f, ShieldSpriteScale + 0.05f, 0.025f, 25);
                ShieldSprite.Update(elapsedTime, totalTime);
            }
            else if (ShieldSprite != null)
            {
                // When the shield is off but the sprite exists, its scale effect is reset, it is
                // hidden, and any running revive timer is dropped.
                ShieldRotationEffect.ResetScaleEffect(ShieldSprite, 1f, 0, 0);
                ShieldSprite.Visible = false;

                if (IsShieldRevive)
                {
                    IsShieldRevive = false;
                }
            }

            // A shield break, set by other code, bursts every break particle system at the ground
            // spot of the chef's current half, at y 520, and hands drawing over to Draw.
            // ShieldParticle must have been built by InitializeShield with a break texture.
            if (IsUpdateShieldEffect)
            {
                for (int i = 0; i < ShieldParticle.Count; i++)
                {
                    ShieldParticle[i].AddParticles(new Vector2(Position.X > 240 ? 410 : 70, 520));
                }
                IsDrawShieldEffect = true;
                IsUpdateShieldEffect = false;
            }

            // The revive shield burst starts at the shield's current position. It is queued when
            // the revive shield expires.
            if (IsUpdateReviveShieldEffect)
            {
                for (int i = 0; i < ReviveShieldParticle.Count; i++)
                {
                    ReviveShieldParticle[i].AddParticles(ShieldSprite.Position);
                }
                IsDrawReviveShieldEffect = true;
                IsUpdateReviveShieldEffect = false;
            }
        }

        /// <summary>
        /// DrawParticle
        /// </summary>
        public override void Draw(AESpriteBatch spriteBatch, TimeSpan elapsedTime, TimeSpan totalTime)
        {
            // The chef is drawn first, then the shield bursts, trail, dust and shield on top of
            // it.
            base.Draw(spriteBatch, elapsedTime, totalTime);

            //護盾爆炸繪畫
            if (IsDrawShieldEffect && ExtensionHelper.IsNotNull(ShieldParticle))
            {
                // Each burst system is drawn and then stepped, and one whose Update returns false
                // is removed. Walking from the end keeps removals from shifting entries not yet
                // visited, and the draw flag is cleared when the system at index 0 finishes.
                for (int i = ShieldParticle.Count - 1; i >= 0; i--)
                {
                    ParticleSystem particle = ShieldParticle[i];
                    particle.Draw(spriteBatch);

                    if (!particle.Update(elapsedTime))
                    {
                        ShieldParticle.Remove(particle);
                        if (i == 0)
                        {
                            IsDrawShieldEffect = false;
                        }
                    }
                }
            }

            if (IsDrawReviveShieldEffect && ExtensionHelper.IsNotNull(ReviveShieldParticle))
            {
                // Same draw-and-remove pass for the revive shield burst.
                for (int i = ReviveShieldParticle.Count - 1; i >= 0; i--)
                {
                    ParticleSystem particle = ReviveShieldParticle[i];
                    particle.Draw(spriteBatch);

                    if (!particle.Update(elapsedTime))
                    {
                        ReviveShieldParticle.Remove(particle);
                        if (i == 0)
                        {
                            IsDrawReviveShieldEffect = false;
                        }
                    }
                }
            }

            // The same trail choice as in Update, so only the set being fed is drawn.
            for (int i = 0; i < KillObstructionCount.Length; i++)
            {
                if (KillObstructionCount[i] == 1)
                {
                    ColorParticle[i].Draw(spriteBatch);
                    break;
                }
                else if (KillObstructionCount[i] == 2)
                {
                    ColorParticle[i + KillObstructionCount.Length].Draw(spriteBatch);
                    break;
                }
            }

            // Dust is drawn under the same ground-line condition Update uses to advance it, and
            // only while running.
            if (AngryChefGame.PlayerVariable.ChefCurrentState == ChefState.Running && IsShowDust && Position.Y == 600)
            {
                ChefDust.Draw(spriteBatch, elapsedTime, totalTime);
            }

            // The shield is drawn only while enabled; Update has already set its visibility, scale
            // and position.
            if (AngryChefGame.PlayerVariable.ChefShieldEnabled)
            {
                ShieldSprite.Draw(spriteBatch, elapsedTime, totalTime);
            }
        }

        #endregion
    }
}
