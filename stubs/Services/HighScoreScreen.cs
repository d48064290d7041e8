// Stands in for the framework's high-score screen: a popup listing the local records of the
// game's current mode, best first, written in HSModeFont, closed by the back key.
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using AEMobile.Android.GameFramework.UI;
using AEMobile.Android.GameFramework.XNA.AEHighScore;
using AEMobile.Android.GameFramework.XNA.Graphics;

namespace AEMobile.Android.GameFramework.XNA.UI
{
    public class HighScoreScreen : GameScreen
    {
        static readonly Rectangle Panel = new Rectangle(20, 60, 440, 680);

        GameMode mode;
        List<GameData> records;

        public SpriteFont HSModeFont { get; set; }
        public HighScoreListType highScoreListType { get; set; }
        public CultureInfo CurrentUICulture { get; set; } = CultureInfo.CurrentUICulture;

        protected override void LoadContent()
        {
            mode = (Context as AEGame).CurrentGameMode;
            records = Leaderboard.Current.Sorted(mode);
            // Subscribed after the opener's handlers, so one of them may cancel the close.
            BackKeyPressed += (sender, e) =>
            {
                if (!e.Cancel)
                {
                    ExitScreen();
                }
            };
            base.LoadContent();
        }

        public override void Draw(AESpriteBatch spriteBatch, TimeSpan elapsedTime, TimeSpan totalTime)
        {
            base.Draw(spriteBatch, elapsedTime, totalTime);
            spriteBatch.Begin();
            spriteBatch.Draw(spriteBatch.WhitePixel, new Rectangle(0, 0, 480, 800), Color.Black * (0.6f * Opacity));
            spriteBatch.Draw(spriteBatch.WhitePixel, Panel, new Color(40, 40, 60) * Opacity);
            if (HSModeFont != null)
            {
                float y = Panel.Y + 20;
                DrawLine(spriteBatch, mode.Title + " - Local", null, ref y, Color.Gold);
                y += HSModeFont.LineSpacing / 2;
                if (records.Count == 0)
                {
                    DrawLine(spriteBatch, "No scores yet", null, ref y, Color.White);
                }
                for (int i = 0; i < records.Count && y + HSModeFont.LineSpacing <= Panel.Bottom - 20; i++)
                {
                    DrawLine(spriteBatch, (i + 1) + ". " + records[i].Nickname, records[i].Score.ToString("N0", CurrentUICulture), ref y, Color.White);
                }
            }
            spriteBatch.End();
        }

        // Writes text at the panel's left edge and, if given, a value at its right edge.
        void DrawLine(AESpriteBatch spriteBatch, string text, string value, ref float y, Color color)
        {
            spriteBatch.DrawString(HSModeFont, text, new Vector2(Panel.X + 20, y), color * Opacity);
            if (value != null)
            {
                float width = HSModeFont.MeasureString(value).X;
                spriteBatch.DrawString(HSModeFont, value, new Vector2(Panel.Right - 20 - width, y), color * Opacity);
            }
            y += HSModeFont.LineSpacing;
        }
    }
}
