/*
 * Extension methods used across the game: integer-array sums and extremes over index ranges, null
 * and emptiness checks for lists and objects, point-in-rectangle tests against a fixed 480 by 800
 * screen, and two small sprite helpers. The emptiness checks build on each other:
 * IsAllElementsNull calls IsNotEmpty, which calls IsNotNull. The screen tests either call
 * Vector2.Contains or write out its comparisons by hand, with a half-frame margin around the
 * screen. None of the methods keeps state.
 */
using System;
using System.Collections;
using AEMobile.Android.GameFramework.Sprite;
using AngryChef.Common;
using Microsoft.Xna.Framework;

namespace AngryChef.Helpers {
    /// <summary>
    /// 扩展新辅助类
    /// </summary>
    public static class ExtensionHelper {
        /// <summary>
        /// 对数组进行求和
        /// </summary>
        /// <param name="a"></param>
        /// <param name="endIndex"></param>
        /// <returns></returns>
        public static Int32 Sum(this Int32[] a, Int32 endIndex) {
            // Sums from index 0 through endIndex inclusive; for {4, 5, 6} with endIndex 1 the
            // result is 9.
            return Sum(a, 0, endIndex);
        }

        /// <summary>
        /// 对数组进行求和
        /// </summary>
        /// <param name="a"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <returns></returns>
        public static Int32 Sum(this Int32[] a, Int32 startIndex, Int32 endIndex) {
            // Both indices must lie inside the array; an endIndex equal to Length is rejected here
            // because the loop below includes it.
            if(startIndex < 0 || startIndex >= a.Length || endIndex < 0 || endIndex >= a.Length) {
                throw new IndexOutOfRangeException();
            }
            Int32 sum = 0;
            // Bounds are inclusive: startIndex 1 and endIndex 2 over {4, 5, 6} add 5 + 6 = 11.
            // When startIndex exceeds endIndex the loop never runs and 0 is returned.
            for(Int32 i = startIndex; i <= endIndex; i++) {
                sum += a[i];
            }
            return sum;
        }

        /// <summary>
        /// 数组极大值
        /// </summary>
        /// <param name="array"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static Int32 Max(this Int32[] array, out Int32 index) {
            // Seeds with the first element, so an empty array throws here. The strict comparison
            // below keeps the first index on ties: {3, 7, 7} gives 7 with index 1.
            Int32 max = array[0];
            index = 0;
            for(Int32 i = 0; i < array.Length; i++) {
                if(max < array[i]) {
                    max = array[i];
                    index = i;
                }
            }
            return max;
        }

        /// <summary>
        /// 数组极小值
        /// </summary>
        /// <param name="array"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static Int32 Min(this Int32[] array, Int32 startIndex, Int32 endIndex, out Int32 index) {
            if(startIndex > endIndex || endIndex > array.Length) {
                throw new IndexOutOfRangeException("startIndex或endIndex参数有误！");
            }
            // Scans startIndex through endIndex inclusive; the strict greater-than keeps the
            // earliest index among equal minima, so {5, 2, 2} over 0..2 returns 2 with index 1.
            Int32 min = array[startIndex];
            index = startIndex;
            for(Int32 i = startIndex; i <= endIndex; i++) {
                if(min > array[i]) {
                    min = array[i];
                    index = i;
                }
            }
            return min;
        }

        /// <summary>
        /// 扩展方法-数组/集合是否不为null且包含元素
        /// </summary>
        /// <param name="iList"></param>
        /// <returns></returns>
        public static Boolean IsNotEmpty(this IList iList) {
            // A null list short-circuits before Count is read, so null and empty both return
            // false.
            if(IsNotNull(iList) && iList.Count > 0) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 扩展方法-判断对象是否为null
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static Boolean IsNotNull(this Object obj) {
            // Works on a null receiver because an extension call is a static call, which
            // IsNotEmpty and IsValid rely on.
            if(obj != null) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 扩展方法-判断集合是否在符合IsNotEmpty要求的情况下里面的所有元素都为null
        /// </summary>
        /// <param name="iList"></param>
        /// <returns></returns>
        public static Boolean IsAllElementsNull(this IList iList) {
            // Null or empty lists return false, so true means at least one element and every
            // element null; the loop stops at the first non-null item.
            if(IsNotEmpty(iList)) {
                Boolean hasNotNull = false;
                foreach(var item in iList) {
                    if(IsNotNull(item)) {
                        hasNotNull = true;
                        break;
                    }
                }
                if(!hasNotNull) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 判断Vector2是否在某个区间内
        /// </summary>
        /// <param name="v"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public static Boolean Contains(this Vector2 v, Single x, Single y, Single width, Single height) {
            // Edges are inclusive on all four sides: with x 0 and width 480, both 0 and 480 pass.
            return v.X >= x && v.X <= x + width && v.Y >= y && v.Y <= y + height;
        }

        /// <summary>
        /// 判断Vector2是否在Screen内
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static Boolean ContainsScreen(this Vector2 v) {
            // Screen bounds are 0 to 480 horizontally and 0 to 800 vertically, edges included.
            return v.Contains(0, 0, 480, 800);
        }

        /// <summary>
        /// 判断UserSprite是否在Screen内
        /// </summary>
        /// <param name="us"></param>
        /// <returns></returns>
        public static Boolean ContainsScreen(this UserSprite us) {
            // Grows the screen rectangle by half the sprite's frame on every side, so the sprite
            // still counts while its position is up to half a frame outside; a 60 by 40 frame
            // allows X from -30 to 510 and Y from -20 to 820.
            return us.Position.Contains(-us.FrameSize.X / 2, -us.FrameSize.Y / 2, 480 + us.FrameSize.X, 800 + us.FrameSize.Y);
        }

        /// <summary>
        /// 判断UserSprite是否在Screen内或Screen上方
        /// </summary>
        /// <param name="us"></param>
        /// <returns></returns>
        public static Boolean ContainsAboveScreen(this UserSprite us) {
            // Only the bottom edge is checked vertically, so any Y below 800 plus half the frame
            // height passes, however far negative; these comparisons are strict, unlike Contains.
            return (us.Position.Y < 800 + us.FrameSize.Y / 2) && (us.Position.X > -us.FrameSize.X / 2) && (us.Position.X < 480 + us.FrameSize.X / 2);
        }

        /// <summary>
        /// 判断UserSprite在X方向是否在Screen内
        /// </summary>
        /// <param name="us"></param>
        /// <returns></returns>
        public static Boolean ContainsXScreen(this UserSprite us) {
            // Same horizontal test as ContainsAboveScreen, with strict bounds and no vertical
            // check.
            return (us.Position.X > -us.FrameSize.X / 2) && (us.Position.X < 480 + us.FrameSize.X / 2);
        }

        /// <summary>
        /// 扩展功能-判断Sprite在场景中是否有效
        /// </summary>
        /// <param name="sprite"></param>
        /// <returns></returns>
        public static Boolean IsValid(this Sprite sprite) {
            // IsNotNull is evaluated first, so a null sprite returns false without Visible being
            // read.
            return sprite.IsNotNull() && sprite.Visible;
        }

        /// <summary>
        /// 扩展功能-设置碰撞检测矩阵
        /// </summary>
        /// <param name="sprite"></param>
        /// <param name="top"></param>
        /// <param name="right"></param>
        /// <param name="bottom"></param>
        /// <param name="left"></param>
        public static void CollisionOffset(this Sprite sprite, Int32 top, Int32 right, Int32 bottom, Int32 left) {
            // Arguments run top, right, bottom, left, and each is copied straight to its matching
            // CollisionOffset property.
            sprite.CollisionOffsetTop = top;
            sprite.CollisionOffsetRight = right;
            sprite.CollisionOffsetBottom = bottom;
            sprite.CollisionOffsetLeft = left;
        }
    }
}
