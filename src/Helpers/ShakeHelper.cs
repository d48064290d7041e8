/*
 * Vibrates the device for a given number of milliseconds, 100 by default, but only when the stored
 * settings have vibration turned on.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using AEMobile.Android.GameFramework;
using AEMobile.Android.GameFramework.Screens;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Net;
using AngryChef.Common;
namespace AngryChef.Helpers
{
    //判斷若是震動開啟時則開啟震動
    //手機震動功能
    public static class ShakeHelper
    {
        /// <summary>
        /// Fetched once, when the class is first used, so Game.Activity must already be set by
        /// then.
        /// </summary>
        private static Vibrator vibrator = (Vibrator)Game.Activity.GetSystemService(Context.VibratorService);//先取得震動服務
       
      
        /// <summary>
        /// 震動開始
        /// </summary>
        public static void Start()
        {
            Start(100);
        }
        /// <summary>
        /// 震動開始
        /// </summary>
        /// <param name="miltime">毫秒</param>
        public static void Start(int miltime)
        {
            //直接抓取StateHelper上的Getsetting重構
            var Settings = StateHelper.GetSetting();
            //Settings有震動的Boolean值(判斷若是使用者設定選擇震動為開啟的時候則顯示震動)
            if (Settings.IsVibrateOpen)
            {
                // Settings are read from storage on every call, so a changed setting only counts
                // once StateHelper.SetSetting has saved it.
                vibrator.Vibrate(miltime);//然後震動的時間開始秒數自行設定
            }
        }
    }
}
