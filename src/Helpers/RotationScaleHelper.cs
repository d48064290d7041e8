/*
 * Animates an Element's Scale and Rotation once per call. PlayScaleEffect makes the scale pulse
 * between a minimum and a maximum while optionally spinning. ResetScaleEffect eases the scale back
 * to a resting value and then restores the rotation. The two share the addScale flag, which
 * ResetScaleEffect sets back to true when it finishes, so the next pulse starts by growing.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using AEMobile.Android.GameFramework;
using AEMobile.Android.GameFramework.Screens;
using AngryChef.Common;


namespace AngryChef.Helpers
{
    public class RotationScaleHelper
    {
        /// <summary>
        /// 控制縮小或是放大的步驟
        /// </summary>
        private bool addScale = true;


        /// <summary>
        /// 重製大小的特效;
        /// </summary>
        /// <param name="useSprite"></param>
        /// <param name="scale"></param>
        /// <param name="deltaScale"></param>
        /// <param name="rotation"></param>
        /// <returns></returns>
        public bool ResetScaleEffect(Element useSprite, float scale, float deltaScale, float rotation = 0)
        {
            //直接重製掉旋轉及其大小
            if (deltaScale == 0)
            {
                // A zero deltaScale could never move the scale, so the reset is done at once.
                useSprite.Scale = scale;
                useSprite.Rotation = rotation;
                addScale = true;
                return true;
            }
            //如果SpriteScale小於預設大小則加上一個deltaScale 

            if (useSprite.Scale < scale)
            {
                // Min and Max keep the step from passing the resting value, so a later call
                // reaches the equal branch and reports completion. For example, Scale 0.8 with
                // target 1 and delta 0.15 goes to 0.95, then 1, then the next call returns true.
                useSprite.Scale = Math.Min(useSprite.Scale + deltaScale, scale);
                
            }
            //大於預設大小則減去一個deltaScale
            else if (useSprite.Scale > scale)
            {
                
                useSprite.Scale = Math.Max(useSprite.Scale - deltaScale, scale);
            }
            else
            {
                useSprite.Scale = scale;
                useSprite.Rotation = rotation;
                addScale = true;//控制縮小或是放大的步驟
                return true;
            }
         // False means the scale is still moving, so callers keep calling until it returns true.
         return false;
        }


        //大小工廠
        /// <summary>
        /// 大小跟旋轉的特效
        /// </summary>
        /// <param name="useSprite"></param>
        /// <param name="minScale"></param>
        /// <param name="maxScale"></param>
        /// <param name="deltaScale"></param>
        /// <param name="deltaRotation"></param>
        public void PlayScaleEffect(Element useSprite, float minScale, float maxScale, float deltaScale, float deltaRotation = 0)
        {
            if (deltaRotation != 0)
            {
                // deltaRotation is the number of calls per full turn; 60 adds 2π/60 radians each
                // call.
                useSprite.Rotation += (float)((2 * Math.PI) / deltaRotation);
            }
            //當SpriteScale小於MaxScale並且判斷是否要加大
            if (useSprite.Scale <= maxScale && addScale)
            {
                // The limit is tested before the step, so Scale can end up to one deltaScale past
                // maxScale, or below minScale in the shrinking branch.
                useSprite.Scale += deltaScale;

                ComplatedLevel = false;
            }

            //當SpriteScale大於MinScale並且判斷是否要縮小
            #region
            if(useSprite.Scale >= minScale && !addScale){
                useSprite.Scale -= deltaScale;
                ComplatedLevel = false;
            }
            #endregion
            //具有縮小比例的控制不斷地調整縮小或放大，達到動態的畫面調整

            //Scale如果大於最大值MaxScale則addScale = false代表可縮小
            if (useSprite.Scale >= maxScale)
            {
                // ComplatedLevel is true only on the call where a bound is reached, and the next
                // step clears it. With min 0.5, max 1.5 and delta 0.25 starting from 1.0, the
                // scale goes 1.25, then 1.5 (flip, true), then 1.25, 1.0, 0.75, then 0.5 (flip,
                // true).
                addScale = false;
             
                ComplatedLevel = true;
            }
            
         
            //Scale如果小於最小值minScale值則addScale = true代表可放大
            if (useSprite.Scale <= minScale)
            {
                addScale = true;
         
                ComplatedLevel = true;
            }
       


            
        }
        /// <summary>
        /// 是否已經完成一次縮放
        /// </summary>
        public bool ComplatedLevel;

    }
}
