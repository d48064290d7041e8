/*
 * Moves a position along the polyline in Vector2s, one step per call, with gravity-like speed: on
 * falling segments the vertical step grows by DownDelta each call, and on rising segments it
 * shrinks by UpDelta. Each step is added to the position passed in, so the caller must feed the
 * returned position back on the next call. Index, updateCount and firstCalc carry the segment
 * state between calls. A segment's step count and horizontal step are computed on its first call
 * and reset when Index advances. With fewer than two points, or after the last point, IsMoveFinish
 * becomes true and the position is returned unchanged.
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
    public class GravityCurves
    {
        public List<Vector2> Vector2s = new List<Vector2>();
        public float DownDelta = 1;
        public float UpDelta = 1;
        /// <summary>
        /// The current segment runs from Vector2s[Index - 1] to Vector2s[Index], so starting at 1
        /// makes the first segment begin at point 0.
        /// </summary>
        public int Index = 1;//就是第幾個
        private float XDelta;
        private int updateCount = 1;
        private bool firstCalc = true;

        /// <summary>
        /// 是否移動完成
        /// </summary>
        public bool IsMoveFinish;
        private float totalUpdate;//總共需要更新幾次

        /// <summary>
        /// 重力速度公式
        /// </summary>
        /// <param name="elapsedTime"></param>
        /// <param name="position"></param>
        /// <param name="isFitIndexPosition"></param>
        /// <returns></returns>
        public Vector2 GravityMove(TimeSpan elapsedTime, Vector2 position, bool isFitIndexPosition = false)
        {
            if (!IsMoveFinish && Index < Vector2s.Count)
            {//判斷是不是还可以移動
                //如果當下的Y大於上一個則往下
                if (Vector2s[Index].Y >= Vector2s[Index - 1].Y)
                {
                    if (firstCalc)
                    {
                        // Falling steps are DownDelta, 2·DownDelta, 3·DownDelta…, so k steps cover
                        // DownDelta·k(k+1)/2, and solving that for the drop gives k. A drop of 10
                        // with DownDelta 1 gives (√81 − 1) / 2 = 4, since 1 + 2 + 3 + 4 = 10.
                        totalUpdate = (float)((Math.Sqrt(1 + 8 * (Vector2s[Index].Y - Vector2s[Index - 1].Y) / DownDelta) - 1) / 2);
                        // A level or very short drop makes totalUpdate under 1; such a segment
                        // takes one update.
                        XDelta = (Vector2s[Index].X - Vector2s[Index - 1].X) / Math.Max(totalUpdate, 1);
                        firstCalc = false;
                    }
                    float toMoveY = updateCount * DownDelta;
                    Vector2 toMovePosition = position + new Vector2(XDelta, toMoveY);//卡位的位置

                    // Y grows downward. Once a step would pass the target's Y, the segment ends,
                    // and the overshooting position is returned unless isFitIndexPosition snaps it
                    // onto the point.
                    if (toMovePosition.Y > Vector2s[Index].Y)
                    {//如果再往下移動則超過目標位置
                        if (isFitIndexPosition)
                        {
                            toMovePosition = Vector2s[Index];
                        }
                        Index++;
                        updateCount = 1;
                        firstCalc = true;
                    }
                    else
                    {//更新次數加上1
                        updateCount++;
                    }
                    return toMovePosition;
                }
                else
                {
                    // Only strictly rising segments reach here, because equal Y takes the falling
                    // branch; with a positive UpDelta the rise gives a totalUpdate above zero.
                    if (firstCalc)
                    {
                        totalUpdate = (float)((Math.Sqrt(1 + 8 * (Vector2s[Index - 1].Y - Vector2s[Index].Y) / UpDelta) - 1) / 2);
                        XDelta = (Vector2s[Index].X - Vector2s[Index - 1].X) / totalUpdate;
                        firstCalc = false;
                    }
                    // The upward step starts at (totalUpdate − 1)·UpDelta and drops by UpDelta
                    // each call. With totalUpdate 4 and UpDelta 1 the steps are 3, 2, 1 and 0, and
                    // the next would be −1, which ends the segment through the toMoveY < 0 test.
                    float toMoveY = (totalUpdate - updateCount) * UpDelta;
                    Vector2 toMovePosition = position + new Vector2(XDelta, -toMoveY);
                    if (toMovePosition.Y < Vector2s[Index].Y || toMoveY < 0)
                    {
                        if (isFitIndexPosition)
                        {
                            toMovePosition = Vector2s[Index];
                        }
                        Index++;
                        updateCount = 1;
                        firstCalc = true;
                    }
                    else
                    {
                        updateCount++;
                    }
                    return toMovePosition;
                }
            }
            IsMoveFinish = true;
            return position;
        }
    }
}
