/*
 * Adds up the frame times passed in as seconds and compares the total with ControlTime: Run fires
 * periodically, and Stay stays true for one span. Both use elapsedTotal, which Enable and Disable
 * set back to zero.
 */
using System;
using Microsoft.Xna.Framework;
using AEMobile.Android.GameFramework;

namespace AngryChef.Helpers
{
    public class TimeHelper
    {
        private bool Enabled;//是否啟用
        public float ControlTime { get; set; }//控制時間
        private float elapsedTotal;//已經過的時間
        public TimeHelper()
        {
            Enabled = true;
        }
        public TimeHelper(float contrlTime)
        {
            ControlTime = contrlTime;
            Enabled = true;
        }
        /// <summary>
        /// 執行時間運作機制
        /// </summary>
        /// <param name="elapsedTime">更新時間</param>
        /// <returns></returns>
        public bool Run(TimeSpan elapsedTime)
        {
            if(Enabled)
            {//檢查有無計時器
                elapsedTotal += (float)elapsedTime.TotalSeconds; //累加經過的時間
                // Run returns true once per period and restarts from 0, dropping the overshoot.
                // With ControlTime 1 and 0.4 s frames it fires on the third call, and 0.2 s is
                // discarded. A ControlTime of 0, which the parameterless constructor leaves, fires
                // on every call.
                if (elapsedTotal >= ControlTime)
                {//若是時間超過控制時間，釋放elapsedTotal
                    elapsedTotal = 0;
                    return true;
                    
                }
            }
            return false;
        }
        /// <summary>
        /// 停止時間控制機制
        /// 若是時間沒超過則會一直存在目前的位置上
        /// </summary>
        /// <param name="elapsedTime"></param>
        /// <returns></returns>
        public bool Stay(TimeSpan elapsedTime)
        {
            if (Enabled)
            {//檢查有無計時器
                elapsedTotal += (float)elapsedTime.TotalSeconds; //累加經過的時間
                // Stay never resets the total, so once it passes ControlTime it stays false until
                // Enable or Disable is called.
                if (elapsedTotal <= ControlTime)
                {//若是時間還沒超過控制時間
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 暫停時間控制器
        /// </summary>
        public void Disable()
        {
            // While disabled, Run and Stay both return false without adding time.
            elapsedTotal = 0;
            Enabled = false;
        }
        /// <summary>
        /// 啟動時間控制器
        /// </summary>
        public void Enable()
        {
            elapsedTotal = 0;
            Enabled = true;
        }
    }
}
