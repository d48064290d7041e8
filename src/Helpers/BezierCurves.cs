/*
 * Computes the Bernstein basis weight of a Bézier curve, built from a binomial count and two
 * powers of t. The public t, Vector2s and AddSpeed fields are values that callers set.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using System.Linq.Expressions;
namespace AngryChef.Helpers
{
    public class BezierCurves
    {
        /// <summary>
        /// 0~1的數字
        /// </summary>
        public float t; 
        /// <summary>
        /// Returns C(m, n) · t^n · (1 − t)^(m − n), which is the weight of control point n on a
        /// degree-m curve. For n = 1, m = 3, t = 0.5 that is 3 · 0.5 · 0.25 = 0.375.
        /// </summary>
        public float BernsteinBasis(int n, int m, float t)
        {
            return (float)(Combination(n, m) * System.Math.Pow(t, n) * System.Math.Pow((1 - t), m - n));
        }

        /// <summary>
        /// 求出組合數C(n, m)
        /// </summary>
        /// <param name="n"></param>
        /// <param name="m"></param>
        /// <returns></returns>
        private int Combination(int n, int m)
        {
            // a collects m·(m−1)…(m−n+1) and b collects n!, so a / b is m choose n. For example, n
            // = 2, m = 4 gives 12 / 2 = 6, and n = 0 gives 1.
            int a = 1;
            int b = 1;
            for (int i=0; i < n; i++)
            { a *= (m - i); b *= (i + 1); }

            return a / b;
        }


        public List<Vector2> Vector2s=new List<Vector2>();

        public float AddSpeed = 0.1f;

    }
}
