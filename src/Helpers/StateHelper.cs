/*
 * Saves and loads three game state objects through StateManager.Shared, under the keys "Settings",
 * "GameVariable" and "PlayerVariable". Each Set method writes the object currently held on
 * AngryChefGame. Each Get method returns the stored object or a fresh default. The Reset methods
 * build fresh objects without touching storage or AngryChefGame. A caller that wants a reset to
 * persist must assign the result to AngryChefGame and then call the matching Set method.
 */
using System.Collections.Generic;
using AEMobile.Android.GameFramework;
using AngryChef.Common;
using AngryChef.Enums;
namespace AngryChef.Helpers
{
    public static class StateHelper
    {
        #region 設定
        /// <summary>
        /// 設定設定值
        /// </summary>
        public static void SetSetting()
        {//(寫入)把設定存到本機上
            StateManager.Shared.Set<Settings>("Settings", AngryChefGame.Settings);
        }
        /// <summary>
        /// 取得設定值
        /// </summary>
        /// <returns></returns>
        public static Settings GetSetting()
        {//從本機取回設定
          
            var setting = StateManager.Shared.Get<Settings>("Settings");

            // A null lookup yields default settings; GetSetting itself does not store them.
            if (setting == null)
            {//如果為空新增
                setting = new Settings();
            }
            return setting;
        }
        #endregion

        #region GameVariable
        /// <summary>
        /// 設定GameVariable(寫入)
        /// </summary>
        public static void SetGameVariable()
        {

            StateManager.Shared.Set<GameVariable>("GameVariable", AngryChefGame.GameVariable);

        }
        /// <summary>
        /// 取得GameVariable(抓)
        /// </summary>
        /// <returns></returns>
        public static GameVariable GetGameVariable()
        {
            // Cleared first so that IsNeedRestore reflects only this call; it ends up true only in
            // the restore branch.
            AngryChefGame.IsNeedRestore = false;
            var gameVariable = StateManager.Shared.Get<GameVariable>("GameVariable");

            #region 判斷GameVariable在Focus的地方
            if (gameVariable == null)//若是GameVariable為空
            {//宣告新的Gamevariable
                gameVariable = new GameVariable{IsNewGameVariable = true};
            }
            else if (gameVariable.IsNeedStoreData && gameVariable.FocusScreen != "SplashScreen")
            {//有儲存且不再Splash畫面上(可取回舊資料)
                // Stored data is reused only when it was flagged IsNeedStoreData and was not saved
                // on the splash screen. Any other stored data is dropped in favour of a new game.
                AngryChefGame.IsNeedRestore = true;
                gameVariable.IsNewGameVariable = false;
            }
            else
            { //沒有儲存or在初始動畫(重新建立新遊戲)
                gameVariable = new GameVariable{IsNewGameVariable = true};
            }
            #endregion
            return gameVariable;
        }

        /// <summary>
        /// Restart GameVariable
        /// </summary>
        /// <returns></returns>
        public static GameVariable ResetGameVariable()
        {
            // Builds a fresh round state in GameState.Ready with no shield use. Unlike
            // GetGameVariable, it leaves IsNewGameVariable at its default and does not change
            // IsNeedRestore.
            var gameVariable = new GameVariable
            {
                Finish = false,
                Pause = false,
                SaveMe = false,
                UseShieldCountPerRound = 0,
                CurrentState = GameState.Ready
            };
            return gameVariable;
        }
        #endregion

        #region PlayerVariable
        /// <summary>
        /// 設定PlayerVariable
        /// </summary>
        public static void SetPlayerVariable()
        {
            StateManager.Shared.Set<PlayerVariable>("PlayerVariable", AngryChefGame.PlayerVariable);
        }
        /// <summary>
        /// 取得PlayerVariable
        /// </summary>
        /// <returns></returns>
        public static PlayerVariable GetPlayerVariable()
        {
            var playerVariable = StateManager.Shared.Get<PlayerVariable>("PlayerVariable");

            if (playerVariable == null)
            {
                playerVariable = new PlayerVariable{IsNewPlayerVariable = true};
            }
            else
            {
                // Stored data is marked as not new, so callers can tell a loaded player from a
                // first run.
                playerVariable.IsNewPlayerVariable = false;
            }
            return playerVariable;
        }
        /// <summary>
        /// 重置PlayerVariable
        /// </summary>
        /// <returns></returns>
        public static PlayerVariable ResetPlayerVariable()
        {
            // Starts a player with an empty list of background sprite position lists and the
            // direction from Config.FirstPlayingMinDirection; nothing is saved here.
            var playerVariable = new PlayerVariable
            {
                IsObstructionAttack = true,
                IsClearLastObstacle = true,
                LatestKillObstacleString = null,
                SpriteDirection = Config.FirstPlayingMinDirection,
                Speed = 0,
                BackgroundSpritePostions = new List<List<Microsoft.Xna.Framework.Vector2>>()
};
            return playerVariable;
        }
        #endregion
    }
}
