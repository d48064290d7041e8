/*
 * Static helpers that act on the game's shared globals in AngryChefGame: recording state
 * transitions, stepping the player's speed and sprite direction toward a floor or a ceiling,
 * naming screens and showing shield message boxes. Each speed method performs one step per call
 * and reads and writes AngryChefGame.PlayerVariable. Each keeps SpeedPercent equal to Speed
 * divided by the 600 maximum. Each returns true once both speed and direction have reached their
 * target. Direction moves by Config.FirstPlayingDeltaDirection per step and is pinned to its
 * target once another step would reach or pass it.
 */
using System;
using Microsoft.Xna.Framework.GamerServices;
using AEMobile.Android.GameFramework.UI;
using AngryChef.Common;
using AngryChef.Enums;
using Microsoft.Xna.Framework;
using AEMobile.Android.GameFramework;

namespace AngryChef.Helpers {
    public static class GameHelper {
        /// <summary>
        /// 改变当前游戏状态
        /// </summary>
        /// <param name="state">游戏状态</param>
        public static void ChangeStateTo(GameState state) {
            // The outgoing state is saved before being overwritten, so after each call LatestState
            // holds the previous state.
            AngryChefGame.GameVariable.LatestState = AngryChefGame.GameVariable.CurrentState;
            AngryChefGame.GameVariable.CurrentState = state;
        }

        /// <summary>
        /// 减速
        /// </summary>
        /// <returns>减速是否结束</returns>
        public static Boolean PlaySpeedDown() {
            Vector2 direction = AngryChefGame.PlayerVariable.SpriteDirection;
            Single speed = AngryChefGame.PlayerVariable.Speed;
            // Each call removes a fifth of the current speed: 600 becomes 480, then 384, then
            // 307.2, so speed only approaches zero until the cut-off below.
            speed = speed - (speed - 0) / 5;
            // Speeds of 5 or less snap to 0, which gives the decay an end and lets the exact
            // equality check below succeed.
            if(speed <= 5) {
                speed = 0;
            }
            direction -= Config.FirstPlayingDeltaDirection;
            // Once the stepped direction's Y is within one delta of the minimum, direction is
            // pinned to the minimum so the equality test can match.
            if(direction.Y < Config.FirstPlayingMinDirection.Y + Config.FirstPlayingDeltaDirection.Y) {
                direction = Config.FirstPlayingMinDirection;
            }
            AngryChefGame.PlayerVariable.SpriteDirection = direction;
            AngryChefGame.PlayerVariable.SpeedPercent = speed / 600;
            AngryChefGame.PlayerVariable.Speed = speed;
            // True only when both speed and direction sit at their floor; while either is still
            // moving the result is false.
            if(speed == 0 && direction == Config.FirstPlayingMinDirection) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 加速
        /// </summary>
        /// <returns>加速是否结束</returns>
        public static Boolean PlaySpeedUp() {
            Vector2 direction = AngryChefGame.PlayerVariable.SpriteDirection;
            Single speed = AngryChefGame.PlayerVariable.Speed;
            // Zero cannot grow by multiplication, so the first step from rest is a fixed 5.
            if(speed == 0) {
                speed = speed + 5;
            } else {
                // Speed plus a fifth plus itself again multiplies it by 2.2: from 5 it goes 11,
                // 24.2, 53.24, 117.1, 257.7, 566.9, then jumps past 595 and is clamped.
                speed = speed + speed / 5 + speed;
            }
            // Anything at or above 595 becomes exactly 600, which both caps overshoot and lets the
            // final equality check succeed.
            if(speed >= 600 - 5) {
                speed = 600;
            }
            // Direction climbs by one delta per call and is pinned to FirstPlayingDirection once
            // it is within one delta of that Y.
            if(direction.Y >= Config.FirstPlayingDirection.Y - Config.FirstPlayingDeltaDirection.Y) {
                direction = Config.FirstPlayingDirection;
            } else {
                direction = direction + Config.FirstPlayingDeltaDirection;
            }
            AngryChefGame.PlayerVariable.SpriteDirection = direction;
            AngryChefGame.PlayerVariable.SpeedPercent = speed / 600;
            AngryChefGame.PlayerVariable.Speed = speed;
            if(speed == 600 && direction == Config.FirstPlayingDirection) {
                return true;
            }
            return false;
        }

        public static Boolean PlaySpeedUp(Int32 delta) {
            Single speed = AngryChefGame.PlayerVariable.Speed;
            Vector2 direction = AngryChefGame.PlayerVariable.SpriteDirection;
            // Linear variant: adds a fixed delta each call, so 540 with delta 50 becomes 590, and
            // since 590 is at least 550 it is snapped to 600.
            speed = speed + delta;

            if(speed >= 600 - delta) {
                speed = 600;
            }
            if(direction.Y >= Config.FirstPlayingDirection.Y - Config.FirstPlayingDeltaDirection.Y) {
                direction = Config.FirstPlayingDirection;
            } else {
                direction = direction + Config.FirstPlayingDeltaDirection;
            }
            AngryChefGame.PlayerVariable.SpriteDirection = direction;
            AngryChefGame.PlayerVariable.SpeedPercent = speed / 600;
            AngryChefGame.PlayerVariable.Speed = speed;
            if(speed == 600 && direction == Config.FirstPlayingDirection) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 获取GameScreen对应的屏幕名称
        /// </summary>
        /// <param name="gameScreen"></param>
        /// <returns></returns>
        public static String GetGameScreenName(this GameScreen gameScreen) {
            // Keeps only the text after the last dot of ToString, so a value rendering as
            // "A.B.MenuScreen" yields "MenuScreen"; text with no dot is returned unchanged.
            String name = gameScreen.ToString();
            String screenName = String.Empty;
            if(name.Contains(".")) {
                screenName = name.Substring((name.LastIndexOf('.') + 1), name.Length - name.LastIndexOf('.') - 1);
            } else {
                screenName = name;
            }
            return screenName;
        }
        /// <summary>
        /// 弹出信息
        /// </summary>
        /// <param name="message"></param>
        public static void ShowMessage(String message) {
        }

        /// <summary>
        /// 购买护盾后的提示
        /// </summary>
        /// <returns></returns>
        public static void GetShieldMessageForBuy(Int64 shieldcount) {
            // Skips the message when the Guide is already visible; the box has one OK button and
            // no callback, so its result is not read.
            if(!Guide.IsVisible) {
                Guide.BeginShowMessageBox("Congratulations!", String.Format("You have got {0} shields.", shieldcount), new String[] {
                    "OK"
                }, 0, MessageBoxIcon.None, null, null);
            }
        }
        /// <summary>
        /// 免费获得
        /// </summary>
        /// <returns></returns>
        public static void GetShieldMessageForFree(Int64 shieldcount) {
            // Same guard and single OK button as GetShieldMessageForBuy; only the title differs.
            if(!Guide.IsVisible) {
                Guide.BeginShowMessageBox("Earn free shields!", String.Format("You have got {0} shields.", shieldcount), new String[] {
                    "OK"
                }, 0, MessageBoxIcon.None, null, null);
            }
        }
        public static void UploadFlurryForChefKillBossDetails(Boolean _bossSpriteIsNull) {
            // Returns early when BossKillCount is 0, whatever the flag, or when it is 1.
            if(AngryChefGame.PlayerVariable.BossKillCount == 0) {
                if(_bossSpriteIsNull) {
                    return;
                }
            }
            if(AngryChefGame.PlayerVariable.BossKillCount == 0 &&
                !_bossSpriteIsNull) {
                return;
            }
            if(AngryChefGame.PlayerVariable.BossKillCount == 1) {
                return;
            }
            Int32 _kills = AngryChefGame.PlayerVariable.BossKillCount;
        }
        public static void UploadFlurryForUseShieldCount() {
        }
        public static void UploadFlurryForTotalNeedCostSaveMeTimes() {
        }
        public static void UploadFlurryForTotalGotoShopSaveMeTimes(String _category) {
        }
        public static void UploadFlurryForTotalShopSuccessSaveMeTimes(String _category) {
        }
    }
}
