/*
 * Renders a non-negative integer as a row of digit images cut from one sprite sheet. update turns
 * the number into a list of source rectangles and a total pixel width, rebuilding them only when
 * the number changes. draw blits those rectangles left to right, with Offset pixels between
 * digits, positioned by an anchor fraction.
 */
using System;
using System.Collections.Generic;
using AEMobile.Android.GameFramework.XNA.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AngryChef.Helpers {
    public class NumberHelper {
        private Texture2D Image;
        private Point SheetSize;
        public float Width { get; private set; }
        public float Height { get; private set; }
        float Offset;
        int width;
        int height;
        /// <summary>
        /// Starts at -1 so the first update with a non-negative number always builds the
        /// rectangles.
        /// </summary>
        private int numberLast = -1;
        int minLow;
        List<Rectangle> drawRect = new List<Rectangle>();
        public NumberHelper(Texture2D image, Point sheetSize, float offset, int minLow) {
            this.Image = image;
            this.SheetSize = sheetSize;
            this.Offset = offset;
            this.minLow = minLow;
            // Cell size comes from dividing the sheet evenly by its columns and rows; digit d sits
            // in cell d, counted row by row.
            width = Image.Width / SheetSize.X;
            height = Image.Height / SheetSize.Y;
        }
        public void update(int number) {
            if(numberLast != number && Image != null) {
                numberLast = number;
                this.drawRect = new List<Rectangle>();
                // Each character is parsed as one digit, so number must be non-negative; a minus
                // sign would fail in Convert.ToInt32.
                string chenji = number.ToString();
                // Pads with leading zeros up to minLow digits: 7 with minLow 3 draws as 007.
                if(chenji.Length < minLow) {
                    int jianshao = minLow - chenji.Length;
                    while(jianshao-- > 0) {
                        addNum(0);
                    }
                }
                for(int i = 0; i < chenji.Length; i++) {
                    int shuzi = Convert.ToInt32(chenji.Substring(i, 1));
                    addNum(shuzi);
                }
                // Total width leaves out the gap after the last digit: three 20-pixel digits with
                // Offset 2 give 3 × 22 − 2 = 64.
                this.Width = this.drawRect.Count * (width + Offset) - Offset;
                this.Height = height;
            }
        }
        private void addNum(int shuzi) {
            // With a sheet 5 columns wide, digit 7 maps to column 2, row 1.
            int i = shuzi % SheetSize.X;
            int j = shuzi / SheetSize.X;
            Rectangle rect = new Rectangle(i * width, j * height, width, height);
            drawRect.Add(rect);
        }
        public void draw(AESpriteBatch spriteBatch, Vector2 totalOffset, Vector2 org) {
            // org is a fraction of the drawn size: (0, 0) puts the top-left corner at totalOffset,
            // and (0.5, 0.5) centres the number on it.
            Vector2 offset = new Vector2(Width * org.X, height * org.Y);
            for(int i = 0; i < drawRect.Count; i++) {
                spriteBatch.Draw(Image, totalOffset + new Vector2((Offset + width) * i, 0) - offset, drawRect[i], Color.White);
            }
        }
    }
}
