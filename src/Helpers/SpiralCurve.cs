/*
 * Advances a thrown object one step per call along a looping path. It moves horizontally by
 * speedX, turning around at middleX − r and middleX + r. It rises by speedY until lowHeight, then
 * falls to a floor at Y 600, and slides there until it passes X 70 or 410, where endFly is set.
 * Scale is adjusted on each call alongside the movement. toLeft, toTop, scale and endFly keep the
 * state between calls, and the caller must pass back the returned position. CircleMove only ever
 * clears toTop, so it never starts a second rise by itself.
 */
using Microsoft.Xna.Framework;
using AEMobile.Android.GameFramework;
using AngryChef.Common;

namespace AngryChef.Helpers
{
    public class SpiralCurve
    {
        public bool toLeft = true;

        public bool toTop = true;

        public bool endLeft = true;

        public bool endFly;

        public float scale = 1;

        public bool addScale;

        public float originalscale=0.85f;
        public float minScale=0.65f;
        public float maxScale = 0.9f;
        public float deltaScale = 0.01f;

        public Vector2 CircleMove(float middleX, float r, Vector2 nowPos, float speedY, float speedX, float lowHeight)//very good 
        {
            #region 調整縮放比例
            // Once falling below Y 500 (screen Y grows downward), scale steps toward originalscale
            // by deltaScale and then alternates around it.
            if (!toTop && nowPos.Y > 500f)
            {//往上飛的時候
                if (scale > originalscale)
                {
                    scale -= deltaScale;
                }
                else
                {
                    scale += deltaScale;
                }
            }
            else
            {
                // Otherwise scale grows while X is at or left of middleX and shrinks to the right
                // of it, clamped to minScale..maxScale. addScale is recomputed on every call here,
                // so a value set from outside does not carry over.
                if (nowPos.X <= middleX)
                {
                    addScale = true;
                }
                else
                {
                    addScale = false;
                }
                if (addScale)
                {
                    scale += deltaScale;
                }
                else
                {
                    scale -= deltaScale;
                }
                if (scale < minScale)
                {
                    scale = minScale;
                }
                if (scale > maxScale)
                {
                    scale = maxScale;
                }
            }
            #endregion

            #region 向左飛
            if (toLeft)//左到middle-r
            {
                // The turn is decided from the next X, but this call still moves left; the new
                // direction applies from the next call.
                if (nowPos.X - speedX < middleX - r)
                {//要飛到左邊最遠處
                    toLeft = false;
                }
                if (toTop)//往上飛
                {
                    // Y decreases as the object rises, so going under lowHeight is the peak: the
                    // step is cut off at lowHeight and falling starts on the next call. With
                    // lowHeight 200, Y 205 and speedY 10, the returned Y is 200.
                    if (nowPos.Y - speedY < lowHeight)
                    {//飛不過去lowheight
                        toTop = false;//那原本如果要往上飛則停止往上飛
                        return new Vector2((nowPos.X - speedX), lowHeight);//停止往上飛就直接停在那個位置因為已經到達lowheight
                    }
                    else
                    {//如果沒超過lowHeight可以繼續往上飛
                        return new Vector2(nowPos.X - speedX, nowPos.Y - speedY);//繼續往上飛       
                    }
                }
                else//由上往下落(飛到原本高度的時候)
                {
                    // Reaching the floor clamps Y to 600; from then on only X moves, until it
                    // would pass 70.
                    if (nowPos.Y + speedY >= 600f)//若是落到600
                    {
                        if (nowPos.X - speedX > 70f)//向左最遠處70
                        {
                            return new Vector2((nowPos.X - speedX), 600f);//還沒到最遠處則繼續飛
                        }
                        else//超過70則代表已經飛到最遠處
                        {
                            endFly = true;//結束投擲
                            // The resting X comes from endLeft, not from the direction of travel.
                            if (endLeft)
                            {                              
                                return new Vector2(70f, 600f);//把結束的物件定格在這裡
                            }
                            else
                            {
                                return new Vector2(410f, 600f);
                            }

                        }

                    }
                    else //繼續落下的時候
                        return new Vector2((nowPos.X - speedX), (nowPos.Y + speedY));//則承接剛剛的往上再往下的且繼續往左飛
                }

            #endregion

            }
            else
            {
                #region 向右飛
                // Mirrors the left-moving branch, with the turn at middleX + r and the floor stop
                // at X 410.
                if (nowPos.X + speedX > middleX + r)
                {//right最遠處
                    toLeft = true;
                }
                if (toTop)
                {
                    if (nowPos.Y - speedY < lowHeight)
                    {
                        toTop = false;
                        return new Vector2((nowPos.X + speedX), lowHeight);
                    }
                    else
                        return new Vector2(nowPos.X + speedX, nowPos.Y - speedY);//往上飄
                }
                else
                {
                    if (nowPos.Y + speedY >= 600f)
                    {//下落的時候
                        if (nowPos.X + speedX < 410f)//向右最遠處410
                        {
                            return new Vector2((nowPos.X + speedX), 600f);
                        }
                        else //飛越410的時候
                        {
                            endFly = true;//就結束飛行
                            if (endLeft)
                            {
                                return new Vector2(70f, 600f);
                            }
                            else
                            { return new Vector2(410f, 600f); }
                        }
                    }
                    else
                        return new Vector2(nowPos.X + speedX, nowPos.Y + speedY);//往下落繼續飛行
                #endregion
                }
            }



        }
    }
}
