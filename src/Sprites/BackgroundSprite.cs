/*
 * Draws and scrolls one layer of the play-screen background, chosen by Category: a left or right
 * border strip that repeats vertically, a tall double background, a normal background picked by
 * Index, or a front layer. SetProperty must run after Category and Index are set, because it loads
 * the texture through this sprite's own ContentManager and seeds the Positions list that the base
 * class draws. Each Update reads the shared game state and player variables, sets Direction and
 * Speed for the layer, and then hands over to the base update; the border layers also keep their
 * tile list topped up to three entries. During play the border layers shake by three pixels when
 * the player flags ask for it, and they spawn vine sprites at random intervals that fall with the
 * border and follow its shake. Draw paints those vines over the layer.
 */
using System;
using System.Collections.Generic;
using AngryChef.Bases;
using AngryChef.Common;
using AngryChef.Enums;
using AngryChef.Helpers;
using AngryChef.Screens;
using AEMobile.Android.GameFramework;
using AEMobile.Android.GameFramework.Sprite;
using AEMobile.Android.GameFramework.XNA.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace AngryChef.Sprites
{
    /// <summary>
    /// Play背景 背景滚动
    /// </summary>
    public class BackgroundSprite : MultipleAutomaticSprite
    {
        #region variable
        /// <summary>
        /// Selects the texture from Resources.T_PLAY_BG for the Double and Normal categories and
        /// scales the Normal layer's speed in Update, so it has to be set before SetProperty is
        /// called.
        /// </summary>
        public int Index;
        /// <summary>
        /// Set once in the constructor; every switch in SetProperty and Update branches on it to
        /// pick the layout, texture, speed rule and whether vines exist.
        /// </summary>
        public BackgroundCategory Category;

        /// <summary>
        /// 贴附藤蔓(出现在背景两侧的)
        /// </summary>
        private float DelayTimeToLeftVines, DelayTimeToRightVines;

        /// <summary>
        /// 内存管理器
        /// </summary>
        private ContentManager contentManager;

        /// <summary>
        /// PlayScreen的引用
        /// </summary>
        private PlayScreen PlayScreen;

        /// <summary>
        /// 控制左右边界晃动节奏的帮助器
        /// </summary>
        private TimeHelper timeHelperForLeftShake;
        /// <summary>
        /// Both timers are created by ShakeBorder the first time the matching shake flag is on,
        /// each with a 0.08 second interval, and are then kept for later frames.
        /// </summary>
        private TimeHelper timeHelperForRightShake;

        /// <summary>
        /// 边界藤蔓 左右手摸的地方出现
        /// </summary>
        private UserSprite us_LeftVines;
        /// <summary>
        /// Only the sprite of the matching border category creates its vine in SetProperty; the
        /// other one stays null, which is why ProduceVines checks IsNotNull and MoveVines and Draw
        /// check IsValid before using them.
        /// </summary>
        private UserSprite us_RightVines;

        /// <summary>
        /// 藤蔓是否是向左右摇动
        /// </summary>
        private bool IsLeftVinesToLeft;
        /// <summary>
        /// Set by ShakeBorder when the border moves to its shifted X and cleared when it moves
        /// back, then read by MoveVines so the vine sits at the same three-pixel offset as the
        /// border strip.
        /// </summary>
        private bool IsRightVinesToRight;
        #endregion

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="playScreen"></param>
        /// <param name="category"></param>
        public BackgroundSprite(PlayScreen playScreen, BackgroundCategory category)
        {
            PlayScreen = playScreen;

            Category = category;

            // Each background sprite owns a separate ContentManager rooted at Content, so
            // UnloadContent releases just the textures this layer loaded.
            contentManager = new ContentManager(
                (PlayScreen.Context as AngryChefGame).Services,
                "Content");
        }

        /// <summary>
        /// 设定位置集合
        /// </summary>
        /// <param name="_positions"></param>
        public void SetPositions(List<Vector2> _positions)
        {
            // A null or empty list is ignored and the current Positions are kept.
            if (_positions != null && _positions.Count > 0)
            {
                Positions = _positions;
            }
        }

        /// <summary>
        /// 设定属性
        /// </summary>
        public void SetProperty()
        {
            // Assumes Category and Index are already final; for each category it sets the start
            // Position, adds entries to Positions and loads the texture.
            switch (Category)
            {
                case BackgroundCategory.BorderLeft:
                    Position = new Vector2(0, 800);

                    // The two extra tiles are placed one and two multiples of
                    // Config.OffsetPosition_800 away from the start position, so the strip repeats
                    // along Y while it scrolls.
                    Positions.Add(Position - Config.OffsetPosition_800);
                    Positions.Add(Position - Config.OffsetPosition_800 * 2);

                    // Set only for the two border categories, whose tile lists Update refills
                    // whenever they hold fewer than three entries.
                    AutomaticallyRemoveInvisiblePosition = true;

                    Texture = contentManager.Load<Texture2D>(Resources.T_PLAY_BORDER_LEFT);
                    // The left vine starts at (0, 150) with its origin at the top-left corner;
                    // ProduceVines later moves it to y -800 and MoveVines slides it down.
                    us_LeftVines = new MyUserSpriteBase(
                        contentManager.Load<Texture2D>(Resources.T_PLAY_BORDER_VINES),
                        new Point(1, 1),
                        new Vector2(0, 150),
                        SpriteEffects.None)
                    {
                        Origin = Vector2.Zero
                    };
                    break;
                case BackgroundCategory.BorderRight:
                    // The right border reuses the left border texture flipped horizontally and
                    // placed at x 438; ShakeBorder moves it between 438 and 441.
                    MirrorEffect = SpriteEffects.FlipHorizontally;

                    Position = new Vector2(438, 800);

                    Positions.Add(Position - Config.OffsetPosition_800);
                    Positions.Add(Position - Config.OffsetPosition_800 * 2);

                    AutomaticallyRemoveInvisiblePosition = true;

                    Texture = contentManager.Load<Texture2D>(Resources.T_PLAY_BORDER_LEFT);
                    // Its vine is flipped to match and sits at x 427, which MoveVines keeps at 427
                    // or 430 to follow the border's three-pixel shake.
                    us_RightVines = new MyUserSpriteBase(
                        contentManager.Load<Texture2D>(Resources.T_PLAY_BORDER_VINES),
                        new Point(1, 1),
                        new Vector2(427, 280),
                        SpriteEffects.FlipHorizontally)
                    {
                        Origin = Vector2.Zero
                    };
                    break;
                case BackgroundCategory.Double:
                    // The double background starts at y -860; during play Update keeps it
                    // scrolling only while its first position is above y 0.
                    Position = new Vector2(0, -860);

                    Positions.Add(new Vector2(0, -860));

                    Texture = contentManager.Load<Texture2D>(Resources.T_PLAY_BG[Index]);
                    break;
                case BackgroundCategory.Normal:
                    Position = new Vector2(0, 60);

                    Positions.Add(new Vector2(0, 60));

                    Texture = contentManager.Load<Texture2D>(Resources.T_PLAY_BG[Index]);
                    break;
                case BackgroundCategory.Front:
                    Position = new Vector2(0, 480);

                    Positions.Add(new Vector2(0, 480));

                    Texture = contentManager.Load<Texture2D>(Resources.T_PLAY_FRONT);
                    break;
                default:
                    break;
            }

            // Every category uses a single-frame sheet, so the frame size is the whole texture
            // loaded above.
            CurrentFrame = new Point(0, 0);
            SheetSize = new Point(1, 1);
            FrameSize = new Point(Texture.Width, Texture.Height);
        }

        /// <summary>
        /// 释放内存
        /// </summary>
        public override void UnloadContent()
        {
            //卸载已分配的内存
            contentManager.Unload();

            //卸载不再使用的内存
            base.UnloadContent();
        }

        /// <summary>
        /// 边界处晃动
        /// </summary>
        /// <param name="_elapsedTime"></param>
        private void ShakeBorder(TimeSpan _elapsedTime)
        {
            // The left and right branches both test Positions[0].X, so each border sprite reacts
            // only to its own flag. While the left strip sits at 0 or -3, it never matches 438 or
            // 441. While the right strip sits at 438 or 441, it never matches 0 or -3 and is never
            // below zero.
            if (AngryChefGame.PlayerVariable.IsShakeLeftBorder)
            {
                if (!timeHelperForLeftShake.IsNotNull())
                {
                    timeHelperForLeftShake = new TimeHelper(0.08f);
                }

                // Each time the timer reports its 0.08 second interval, the strip flips between x
                // 0 and x -3. Math.Round is used because the X values are floats. Every tile is
                // moved, not just the first, so all copies of the strip shake together.
                if (timeHelperForLeftShake.Run(_elapsedTime))
                {
                    if (-3 == Math.Round(Positions[0].X))
                    {
                        for (int i = 0; i < Positions.Count; i++)
                            Positions[i] = new Vector2(0, Positions[i].Y);

                        IsLeftVinesToLeft = false;
                    }
                    else if (0 == Math.Round(Positions[0].X))
                    {
                        for (int i = 0; i < Positions.Count; i++)
                            Positions[i] = new Vector2(-3, Positions[i].Y);

                        IsLeftVinesToLeft = true;
                    }
                }
            }
            else
            {
                // When the flag is off, a strip left at -3 is snapped back to 0, so the strip does
                // not stay offset after the shake stops.
                if (Positions[0].X < 0)
                {
                    for (int i = 0; i < Positions.Count; i++)
                        Positions[i] = new Vector2(0, Positions[i].Y);

                    IsLeftVinesToLeft = false;
                }
            }

            if (AngryChefGame.PlayerVariable.IsShakeRightBorder)
            {
                if (!timeHelperForRightShake.IsNotNull())
                {
                    timeHelperForRightShake = new TimeHelper(0.08f);
                }

                // This is the same toggle for the right strip, between 438 and 441; moving to 441
                // also tells MoveVines to shift the right vine.
                if (timeHelperForRightShake.Run(_elapsedTime))
                {
                    if (441 == Math.Round(Positions[0].X))
                    {
                        for (int i = 0; i < Positions.Count; i++)
                            Positions[i] = new Vector2(438, Positions[i].Y);

                        IsRightVinesToRight = false;
                    }
                    else if (438 == Math.Round(Positions[0].X))
                    {
                        for (int i = 0; i < Positions.Count; i++)
                            Positions[i] = new Vector2(441, Positions[i].Y);

                        IsRightVinesToRight = true;
                    }
                }
            }
            else
            {
                // Once shaking stops, this moves a strip left at 441 back to 438.
                if (Positions[0].X > 438)
                {
                    for (int i = 0; i < Positions.Count; i++)
                        Positions[i] = new Vector2(438, Positions[i].Y);

                    IsRightVinesToRight = false;
                }
            }
        }

        /// <summary>
        /// 左右贴附藤蔓
        /// </summary>
        /// <param name="_elapsedTime"></param>
        private void ProduceVines(TimeSpan _elapsedTime)
        {
            // Elapsed seconds accumulate each frame. Whenever more than 5 seconds have built up,
            // the left counter resets and rolls Next(100). A value from 0 to 49, half of the 100
            // outcomes, restarts the left vine at y -800 and shows it.
            DelayTimeToLeftVines += (float)_elapsedTime.TotalSeconds;

            if (DelayTimeToLeftVines > 5)
            {
                DelayTimeToLeftVines = 0;

                //过会 再贴两侧的藤蔓效果
                int _randomLeftValue = AEMobile.Android.GameFramework.RandomManager.Current.Next(100);
                if (_randomLeftValue < 50 && us_LeftVines.IsNotNull())
                {
                    us_LeftVines.Position = new Vector2(0, -800);
                    us_LeftVines.Visible = true;
                }
            }


            // The right vine uses a longer 7 second period and a 70 in 100 chance. Both counters
            // run on either border sprite, but only the sprite that owns a vine acts on the roll.
            DelayTimeToRightVines += (float)_elapsedTime.TotalSeconds;

            if (DelayTimeToRightVines > 7)
            {
                DelayTimeToRightVines = 0;

                //过会 再贴两侧的藤蔓效果
                int _randomRightValue = AEMobile.Android.GameFramework.RandomManager.Current.Next(100);
                if (_randomRightValue < 70 && us_RightVines.IsNotNull())
                {
                    us_RightVines.Position = new Vector2(427, -800);
                    us_RightVines.Visible = true;
                }
            }
        }

        /// <summary>
        /// 两侧的藤蔓 向下移动
        /// </summary>
        /// <param name="_elapsedTime"></param>
        /// <param name="_totalTime"></param>
        /// <param name="_speed"></param>
        /// <param name="_direction"></param>
        private void MoveVines(
            TimeSpan _elapsedTime, 
            TimeSpan _totalTime,
            float _speed, 
            Vector2 _direction)
        {
            // Only the Y part of the direction moves the vine, by speed times elapsed seconds. For
            // example, Direction.Y 1, Speed 300 and 0.016 s move it 4.8 pixels. X is then forced
            // to the border's shake offset.
            if (us_LeftVines.IsValid())
            {
                us_LeftVines.Position += 
                    new Vector2(0, _direction.Y)
                    * _speed
                    * (float)_elapsedTime.TotalSeconds;

                if (IsLeftVinesToLeft)
                {
                    us_LeftVines.Position = new Vector2(-3, us_LeftVines.Position.Y);
                }
                else
                {
                    us_LeftVines.Position = new Vector2(0, us_LeftVines.Position.Y);
                }

                // Once the vine is below y 800 it is hidden; the same sprite is reused the next
                // time ProduceVines places it at -800.
                if (us_LeftVines.Position.Y > 800)
                {
                    us_LeftVines.Visible = false;
                }
                us_LeftVines.Update(_elapsedTime, _totalTime);
            }

            if (us_RightVines.IsValid())
            {
                us_RightVines.Position =
                    new Vector2(0, _direction.Y)
                    * _speed
                    * (float)_elapsedTime.TotalSeconds + us_RightVines.Position;

                // The right vine moves three pixels right of 427 while the right strip sits at
                // 441, mirroring the left side.
                if (IsRightVinesToRight)
                {
                    us_RightVines.Position = new Vector2(430, us_RightVines.Position.Y);
                }
                else
                {
                    us_RightVines.Position = new Vector2(427, us_RightVines.Position.Y);
                }

                if (us_RightVines.Position.Y > 800)
                {
                    us_RightVines.Visible = false;
                }
                us_RightVines.Update(_elapsedTime, _totalTime);
            }
        }

        #region #0 update
        /// <summary>
        /// 更新 利用这两个时间 可以计算当前帧距离上一帧的时间差 以及游戏开始的时间差
        /// </summary>
        /// <param name="_elapsedTime"></param>
        /// <param name="_totalTime"></param>
        public override void Update(
            TimeSpan _elapsedTime,
            TimeSpan _totalTime)
        {
            // Behaviour is chosen by the shared game state. None, Revive and Finish skip updating.
            // Pause and SaveMe run the base update without touching Direction or Speed. Ready,
            // Start and Playing set both of them before the base update.
            switch (AngryChefGame.GameVariable.CurrentState)
            {
                case GameState.None:
                    break;
                case GameState.Ready:
                case GameState.Start:
                    // Direction comes from the player, so every layer uses the same direction;
                    // Speed is set per category below.
                    Direction = AngryChefGame.PlayerVariable.SpriteDirection;

                    switch (Category)
                    {
                        case BackgroundCategory.BorderLeft:
                        case BackgroundCategory.BorderRight:
                            Speed = AngryChefGame.PlayerVariable.Speed;

                            int _positionsCount = Positions.Count;
                            // Refills the tile list to three. When Direction.Y is positive, the
                            // new tile is the last one minus the offset; when it is negative, the
                            // new tile is the last one plus the offset. With Direction.Y at zero
                            // nothing is added.
                            if (_positionsCount < 3 && Direction.Y > 0)
                            {
                                Positions.Add(Positions[_positionsCount - 1] - Config.OffsetPosition_800);
                            }
                            else if (_positionsCount < 3 && Direction.Y < 0)
                            {
                                Positions.Add(Positions[_positionsCount - 1] + Config.OffsetPosition_800);
                            }
                            MoveVines(_elapsedTime, _totalTime, Speed, Direction);
                            break;
                        case BackgroundCategory.Double:
                            // For this layer Direction.Y doubles as the speed. The product of
                            // Speed, Direction and elapsed seconds is added to the player's
                            // MoveDistance.
                            Speed = Direction.Y;

                            AngryChefGame.PlayerVariable.MoveDistance +=
                                Speed * Direction * (float)_elapsedTime.TotalSeconds;
                            break;
                        case BackgroundCategory.Normal:
                            // Before play the normal layer's speed is Direction.Y plus Index. For
                            // example, Direction.Y 2 and Index 2 give 4, so higher indices scroll
                            // faster.
                            Speed = Direction.Y + 1 * Index;
                            break;
                        case BackgroundCategory.Front:
                            Speed = AngryChefGame.PlayerVariable.Speed;
                            break;
                        default:
                            break;
                    }

                    base.Update(_elapsedTime, _totalTime);
                    break;
                case GameState.Playing:
                    // While the player flags the background as stopped, this layer skips its whole
                    // play update, including the base update.
                    if (!AngryChefGame.PlayerVariable.IsStopBackgroundMove)
                    {
                        Direction = AngryChefGame.PlayerVariable.SpriteDirection;

                        switch (Category)
                        {
                            case BackgroundCategory.BorderLeft:
                            case BackgroundCategory.BorderRight:
                                ShakeBorder(_elapsedTime);

                                // Border speed follows the player but is clamped between 80 and
                                // 100000, so the border keeps a speed of at least 80 even when the
                                // player is slower.
                                Speed = MathHelper.Clamp(AngryChefGame.PlayerVariable.Speed, 80, 100000);

                                int _positionsCount = Positions.Count;
                                if (_positionsCount < 3 && Direction.Y > 0)
                                {
                                    Positions.Add(Positions[_positionsCount - 1] - Config.OffsetPosition_800);
                                }
                                else if (_positionsCount < 3 && Direction.Y < 0)
                                {
                                    Positions.Add(Positions[_positionsCount - 1] + Config.OffsetPosition_800);

                                    // Adding a tile while Direction.Y is negative also clears both
                                    // shake flags, which ends any border shake on either side.
                                    AngryChefGame.PlayerVariable.IsShakeRightBorder = false;
                                    AngryChefGame.PlayerVariable.IsShakeLeftBorder = false;
                                }

                                ProduceVines(_elapsedTime);
                                MoveVines(_elapsedTime, _totalTime, Speed, Direction);
                                break;
                            case BackgroundCategory.Double:
                                // The double layer takes its speed and adds to MoveDistance only
                                // while its first position is above y 0; after that its speed is
                                // 0.
                                if (Positions[0].Y < 0)
                                {
                                    Speed = Direction.Y;

                                    AngryChefGame.PlayerVariable.MoveDistance +=
                                        Speed * Direction * (float)_elapsedTime.TotalSeconds;
                                }
                                else
                                {
                                    Speed = 0;
                                }
                                break;
                            case BackgroundCategory.Normal:
                                // During play the multiplier is 2, or 2.2 when Index is 3. With
                                // Direction.Y 1, Index 2 gives 5 and Index 3 gives 7.6.
                                if (Index == 3)
                                    Speed = Direction.Y + 2.2f * Index;
                                else
                                    Speed = Direction.Y + 2 * Index;
                                break;
                            case BackgroundCategory.Front:
                                // The front layer uses the player speed clamped to 80..10000, a
                                // lower ceiling than the border's.
                                Speed = MathHelper.Clamp(AngryChefGame.PlayerVariable.Speed, 80, 10000);
                                break;
                            default:
                                break;
                        }
                        base.Update(_elapsedTime, _totalTime);
                    }
                    break;
                case GameState.Pause:
                    base.Update(_elapsedTime, _totalTime);
                    break;
                case GameState.SaveMe:
                    base.Update(_elapsedTime, _totalTime);
                    break;
                case GameState.Revive:
                    break;
                case GameState.Finish:
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region #7 draw
        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="_spriteBatch"></param>
        /// <param name="_elapsedTime"></param>
        /// <param name="_totalTime"></param>
        public override void Draw(
            AESpriteBatch _spriteBatch,
            TimeSpan _elapsedTime,
            TimeSpan _totalTime)
        {
            // The layer is drawn first so that the vines, when valid, appear on top of the border
            // strip.
            base.Draw(_spriteBatch, _elapsedTime, _totalTime);

            if (us_LeftVines.IsValid())
            {
                us_LeftVines.Draw(_spriteBatch, _elapsedTime, _totalTime);
            }
            if (us_RightVines.IsValid())
            {
                us_RightVines.Draw(_spriteBatch, _elapsedTime, _totalTime);
            }
        }
        #endregion
    }
}
