/*
 * Random-number helpers over a shared System.Random: order-insensitive range draws, a probability
 * test, and extension overloads for float and Vector2 ranges. Float ranges are drawn as integers
 * in thousandths and divided back, so results move in 0.001 steps and exclude the upper bound.
 */
using System;
using Microsoft.Xna.Framework;

namespace AngryChef.Helpers {
    public static class RandomHelper {
        public static System.Random random = new System.Random();

        public static Single ARandomB(Single a, Single b) {
            // Bounds may come in either order: (1.5, 0.5) draws Next(500, 1500) and returns 0.5 up
            // to 1.499.
            return ((b > a) ? random.Next((Int32)(a * 1000), (Int32)(b * 1000)) : random.Next((Int32)(b * 1000), (Int32)(a * 1000))) / 1000.0f;
        }

        public static Int32 ARandomB(Int32 a, Int32 b) {
            // The upper bound is exclusive, and equal bounds return that value.
            return (b > a) ? random.Next(a, b) : random.Next(b, a);
        }

        public static Single RandomDouble() {
            return (Single)random.NextDouble();
        }

        public static Boolean Random(Single prop) {
            Int32 r = random.Next(0, 10000);
            // Draws 0–9999, so prop has a resolution of 1/10000: 0.25 is true for 2500 of 10000
            // outcomes, prop of 1 or more always passes, and 0 or less never does.
            if(r < prop * 10000) {
                return true;
            } else {
                return false;
            }
        }

        public static Single Next(this System.Random random, Single maxValue) {
            return Next(random, 0, maxValue);
        }

        public static Single Next(this System.Random random, Single minValue, Single maxValue) {
            // The casts truncate toward zero, so 0.0015 becomes 1 thousandth.
            return random.Next((Int32)(minValue * 1000), (Int32)(maxValue * 1000)) / 1000.0f;
        }

        public static Vector2 Next(this System.Random random, Vector2 maxValue) {
            return Next(random, Vector2.Zero, maxValue);
        }

        public static Vector2 Next(this System.Random random, Vector2 minValue, Vector2 maxValue) {
            // Each component is then drawn independently within its own range.
            if(minValue.X > maxValue.X || minValue.Y > maxValue.Y) {
                throw new ArgumentOutOfRangeException("minValue的X与Y值都要小于maxValue的X与Y值");
            }
            Single valueX = random.Next(minValue.X, maxValue.X);
            Single valueY = random.Next(minValue.Y, maxValue.Y);
            return new Vector2(valueX, valueY);
        }
    }
}
