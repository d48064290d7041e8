/*
 * Computes a point on a path that moves at constant vertical speed and decelerates uniformly in
 * the horizontal direction, with flags choosing the signs. GetStartSpeed picks the horizontal
 * start speed for a given distance and time. reduseSpeed and sSpeedY are static, so all instances
 * share them.
 */
using Microsoft.Xna.Framework;
namespace AngryChef.Helpers
{
    public class SCurve
    {
        public bool sEndLeft;
        public static float reduseSpeed = 100f;
        public static float sSpeedY = 50f;

        public float sSpeedX;
        private float distance;

        public bool sToLeft;

        public bool sToUp=true;

        public int sChangeTime;


        /// <summary>
        /// 等減速移動的公式
        /// </summary>
        /// <param name="time"></param>
        /// <param name="nowPostion"></param>
        /// <returns></returns>
        public Vector2 SMove(float time, Vector2 nowPostion)
        {
            // This is the horizontal displacement after time, at start speed sSpeedX and
            // deceleration reduseSpeed. It is a total measured from time zero, not a per-frame
            // step, and past sSpeedX / reduseSpeed it starts to shrink.
            distance = sSpeedX * time - reduseSpeed * time * time / 2;

            if (sToUp)
            {
                if (sToLeft)
                {
                    return new Vector2(nowPostion.X - distance, nowPostion.Y - sSpeedY * (time));
                }
                else
                {
                    return new Vector2(nowPostion.X + distance, nowPostion.Y - sSpeedY * (time));
                }
            }
            else
            {
                if (sToLeft)
                {
                    return new Vector2(nowPostion.X - distance, nowPostion.Y + sSpeedY * (time));
                }
                else
                {
                    return new Vector2(nowPostion.X + distance, nowPostion.Y + sSpeedY * (time));
                }
            }
        }



        public float GetStartSpeed(float distance, float needTime)
        {


            // Solves distance = v·T − a·T²/2 for v; needTime must be nonzero. Distance 100,
            // needTime 2 and reduseSpeed 100 give (100 + 200) / 2 = 150, and SMove at time 2 then
            // yields 300 − 200 = 100.
            return (distance + reduseSpeed * needTime * needTime / 2) / needTime;
        }
    }
}
