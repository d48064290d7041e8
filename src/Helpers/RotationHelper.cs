/*
 * Drives a rotation value through the targets in Rotations, one step per call, clamping onto each
 * target before moving to the next. Rising segments use steps that grow geometrically with
 * AccelerationDelta. Falling segments use a shrinking root of DecelerationDelta. Both are scaled
 * by the frame time in minutes. Index and updateCount hold the segment state between calls, and
 * the caller must pass back the returned rotation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using AEMobile.Android.GameFramework;
using AEMobile.Android.GameFramework.Screens;
using AngryChef.Common;

namespace AngryChef.Helpers
{
    public class RotationHelper
    {
        public float AccelerationDelta = 1;
        public float DecelerationDelta = 1;

        /// <summary>
        /// 是否旋轉完成
        /// </summary>
        public bool IsRotationFinish;
        /// <summary>
        /// 設定點集合
        /// </summary>
        public List<float> Rotations = new List<float>();
        private int updateCount = 1;
        private int Index = 1;//是第幾個目標點

        /// <summary>
        /// 彈性結束的方式
        /// </summary>
        /// <param name="elapsedTime"></param>
        /// <param name="rotation"></param>
        /// <returns></returns>
        public float ElasticityRotation(TimeSpan elapsedTime, float rotation)
        {
            if(!IsRotationFinish && Index < Rotations.Count)
            {
                if (Rotations[Index] >= Rotations[Index-1])
                {
                    // The step is AccelerationDelta^updateCount times the frame time in minutes.
                    // AccelerationDelta 2 gives steps of 2, 4, 8… times that time, while 1 keeps
                    // them constant.
                    float toRotatin = (float)(Math.Pow(AccelerationDelta, updateCount) * elapsedTime.TotalMinutes);
                    toRotatin += rotation;
                    if (toRotatin>Rotations[Index])
                    {
                        toRotatin = Rotations[Index];
                        Index++;
                        updateCount = 1;
                    }
                    else
                    {
                        updateCount++;
                    }
                    return toRotatin;
                }
                else
                {
                    // The step is the updateCount-th root of DecelerationDelta times the frame
                    // time in minutes. DecelerationDelta 4 gives 4, 2, about 1.59, then about 1.41
                    // times that time, tending toward 1.
                    float toRotatin = (float)(Math.Pow(DecelerationDelta, 1.0 / updateCount) * elapsedTime.TotalMinutes);
                    toRotatin = rotation - toRotatin;
                    if (toRotatin < Rotations[Index])
                    {
                        toRotatin = Rotations[Index];
                        Index++;
                        updateCount = 1;
                    }
                    else
                    {
                        updateCount++;
                    }
                    return toRotatin;
                }
            }
            // After the last target, or with fewer than two targets, the rotation passes through
            // unchanged.
            return rotation;
        }
        /// <summary>
        /// 等減速結束旋轉方式
        /// </summary>
        /// <param name="elapsedTime"></param>
        /// <returns></returns>
        public float DecelerationRotation(TimeSpan elapsedTime)
        {
            return 0;
        }
    }
}
