using AEMobile.Android.GameFramework.UI;
using AEMobile.Android.GameFramework.UI.Control;
using AEMobile.Android.GameFramework.XNA.AEHighScore;

using AngryChef.Bases;
using AngryChef.Enums;
using AngryChef.Helpers;
using AngryChef.Screens;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

using System;
using System.Collections.Generic;

namespace AngryChef.Sprites
{
    /// <summary>
    /// Keeps the round's score. The score grows with the distance the world scrolls while the
    /// chef is alive, one point for every ScoreDistance units: at full speed that is 60 points a
    /// second, twice that while unbeaten. PlayScreen draws it through number. When the score
    /// passes the best one on the leaderboard, the world slows to a stop, the new-high-score tip
    /// shows, and then the world speeds up again; IsNewHighestScore is set while this lasts.
    /// </summary>
    public class ScoreSprite : Layer
    {
        /// <summary>
        /// The distance worth one point.
        /// </summary>
        const float ScoreDistance = 10f;

        /// <summary>
        /// How long the world slows and stands still before it speeds up again.
        /// </summary>
        const float HighScoreTipTime = 2f;

        PlayScreen PlayScreen;
        ContentManager contentManager;

        public NumberHelper number;

        /// <summary>
        /// The new-high-score tip. It lives on PlayScreen's CtrlLayer, so it is drawn above the
        /// play layers; PlayScreen takes it off again when it removes this sprite.
        /// </summary>
        public Label lb_highscoretip;

        long HighestScore;
        bool IsHighestScorePassed;
        float Distance;
        float DelayTimeShowTip;

        public override void UnloadContent()
        {
            contentManager.Unload();
            base.UnloadContent();
        }

        public void SetProperty(PlayScreen playScreen)
        {
            PlayScreen = playScreen;
            contentManager = new ContentManager((PlayScreen.Context as AngryChefGame).Services, "Content");

            List<Texture2D> debris;
            var scoreTexture = ResourcesHelper.LoadScore(contentManager, out debris);

            number = new NumberHelper(PlayScreen.Get<Texture2D>("Play", "score_number"), new Point(10, 1), 0, 1);
            number.update((int)AngryChefGame.PlayerVariable.TotalScorePerRounds);

            // The best score is the one FinishScreen compares against. A restored round that is
            // already past it does not show the tip again.
            GameData gd = Leaderboard.Current.GetHighest(AngryChefGame.Instance.CurrentGameMode);
            HighestScore = gd == null ? 0 : (long)gd.Score;
            IsHighestScorePassed = AngryChefGame.PlayerVariable.TotalScorePerRounds > HighestScore;

            lb_highscoretip = new MyLabelBase(scoreTexture["new_high_score"], 1, 0, new Vector2(240, 200), false, true);
            PlayScreen.CtrlLayer.AddChild(lb_highscoretip);

            // A round restored during the show comes back at full speed, so only its end is left.
            if (AngryChefGame.PlayerVariable.IsNewHighestScore)
            {
                DelayTimeShowTip = HighScoreTipTime;
            }
        }

        public override void Update(TimeSpan elapsedTime, TimeSpan totalTime)
        {
            if (PlayScreen.IsActive)
            {
                bool isChefAlive = AngryChefGame.GameVariable.CurrentState == GameState.Playing &&
                    AngryChefGame.PlayerVariable.ChefCurrentState != ChefState.Death;

                // While the chef is dead the world scrolls back, and that does not score.
                if (isChefAlive)
                {
                    Distance += AngryChefGame.PlayerVariable.DeltaDistance;
                    long points = (long)(Distance / ScoreDistance);
                    Distance -= points * ScoreDistance;
                    AngryChefGame.PlayerVariable.TotalScorePerRounds += points;
                }
                number.update((int)AngryChefGame.PlayerVariable.TotalScorePerRounds);

                // Only a best score that exists can be passed, so the first round never shows the
                // tip; a tie does not count, as on FinishScreen.
                if (!IsHighestScorePassed && HighestScore > 0 &&
                    AngryChefGame.PlayerVariable.TotalScorePerRounds > HighestScore)
                {
                    IsHighestScorePassed = true;
                    AngryChefGame.PlayerVariable.IsNewHighestScore = true;
                    DelayTimeShowTip = 0;
                    lb_highscoretip.Visible = true;
                    AudioHelper.PlayHighScore();
                }

                if (AngryChefGame.PlayerVariable.IsNewHighestScore)
                {
                    ShowHighScoreTip(elapsedTime, isChefAlive);
                }
                else if (lb_highscoretip.Visible)
                {
                    // The tip fades out once the show is over.
                    lb_highscoretip.Opacity -= 0.1f;
                    if (lb_highscoretip.Opacity <= 0)
                    {
                        lb_highscoretip.Opacity = 0;
                        lb_highscoretip.Visible = false;
                    }
                }
            }

            base.Update(elapsedTime, totalTime);
        }

        /// <summary>
        /// The speed is changed only while the chef is alive in play, because a dead chef sets the
        /// direction itself; the show still ends on time, and ChefSprite opens SaveMe only after
        /// that.
        /// </summary>
        void ShowHighScoreTip(TimeSpan elapsedTime, bool isChefAlive)
        {
            if (lb_highscoretip.Visible && lb_highscoretip.Opacity < 1)
            {
                lb_highscoretip.Opacity = Math.Min(lb_highscoretip.Opacity + 0.1f, 1);
            }

            DelayTimeShowTip += (float)elapsedTime.TotalSeconds;
            if (DelayTimeShowTip < HighScoreTipTime)
            {
                if (isChefAlive)
                {
                    GameHelper.PlaySpeedDown();
                }
            }
            else if (!isChefAlive || GameHelper.PlaySpeedUp())
            {
                AngryChefGame.PlayerVariable.IsNewHighestScore = false;
            }
        }
    }
}
