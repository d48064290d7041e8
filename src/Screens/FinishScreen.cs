/*
 * Shows the end-of-round result panel. It compares the round's score with the stored best for the
 * current game mode and records the round on the leaderboard. The player can edit the nickname on
 * that record, and the panel offers submit, replay, menu, shop and recommendation buttons.
 * LoadContent builds the layout and decides whether there is a new record and whether to show an
 * interstitial ad. Update then runs the per-frame work: the rotating shine, the new-record badge
 * with its star burst, the delayed ad retry, and the white flash that restarts the shared
 * PlayScreen underneath before this screen exits. CurrentGameData is created once in LoadContent
 * and the nickname box edits it in place afterwards.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using AEMobile.Android.GameFramework;
using AEMobile.Android.GameFramework.UI;
using AEMobile.Android.GameFramework.UI.Control;
using AngryChef.Helpers;
using AngryChef.Effects;
using AEMobile.Android.GameFramework.XNA.Touch;
using AEMobile.Android.GameFramework.XNA.Sprites;
using AngryChef.Screens;
using System.ComponentModel;
using AEMobile.Android.GameFramework.XNA.Graphics;
using AEMobile.Android.GameFramework.XNA.Effects;
using Button = AEMobile.Android.GameFramework.UI.Control.Button;
using AEMobile.Android.GameFramework.XNA.AEHighScore;
using AngryChef.Bases;
using AEMobile.Android.GameFramework.XNA.Ad.Helpers;
using Android.Views;
using Android.Content;
using Android.OS;
using Android.Content.PM;

namespace AngryChef.Screens
{
    public class FinishScreen : GameScreen
    {
        /// <summary>
        /// Every constructor call sets this, so it points at the most recently created finish
        /// screen.
        /// </summary>
        public static FinishScreen Instance { get; private set; }
        public ResourcesHelper resources;
        public Dictionary<string, Texture2D> finishTexture;
        public bool IsHideAD;
        /// <summary>
        /// The play screen this panel covers; a restart runs Restart on this same object rather
        /// than creating a new one.
        /// </summary>
        private PlayScreen PlayScreen;
        InputBox ipbx_Score;
        Label lb_shine;
        MyNewRecordLabelBase lb_newrecord;
        /// <summary>
        /// True only when the round's score is strictly above the previous best. lb_newrecord is
        /// created only in that case, and Update touches it only under this flag.
        /// </summary>
        bool IsNewHighestScore;
        /// <summary>
        /// Stays true while the badge is still shrinking toward full size, and is cleared when it
        /// lands.
        /// </summary>
        bool IsShowLabel;
        /// <summary>
        /// One-frame trigger for the new-record sound and star burst, set when the badge lands.
        /// </summary>
        bool IsEffect;
        TimeHelper timeHelper;
        long ScoreValue;
        GameData CurrentGameData;
        /// <summary>
        /// Seconds accumulated by Update, used to hold the badge animation back for half a second.
        /// </summary>
        private float DelayTime;
        Background lb_whitebackground;

        bool IsInitializeFinish;
        /// <summary>
        /// Set once PlayScreen.Restart has run, which switches the restart flash from fading in to
        /// fading out.
        /// </summary>
        bool IsInitializePlayScreen;
        Layer ly_bg;
        ShopCartButtonBase btn_shop;

        /// <summary>
        /// Milliseconds into the interstitial retry window. Zero means no retry is pending; any
        /// positive value makes Update keep trying to show the ad.
        /// </summary>
        private int waitTime;
        public MyButtonBase btn_recommend;

        public FinishScreen(PlayScreen playScreen)
        {
            Instance = this;
            this.Orientation = DisplayOrientation.Portrait;
            resources = new ResourcesHelper(this);
            // The score is captured at construction, so it is the total as it stood when the round
            // ended.
            ScoreValue = AngryChefGame.PlayerVariable.TotalScorePerRounds;
            this.PlayScreen = playScreen;
            AngryChefGame.GameVariable.IsNeedStoreData = false;
        }

        protected override void LoadContent()
        {
            finishTexture = resources.LoadResources(Context);
            this.BackKeyPressed += new EventHandler<CancelEventArgs>(FinishScreen_BackKeyPressed);
            AudioHelper.PlayPOPUP_FINISH();

            // Gates the badge's opacity and scale steps in Update, which change only on frames
            // where Run returns true.
            timeHelper = new TimeHelper(0.03f);

            ly_bg = CreateLayer();

            #region New Record

            string HighestScoreText;
            // The best score is read before this round is saved below. If the round were saved
            // first, its own score would join the comparison and a new record could never be
            // detected. A missing record counts as 0.
            GameData gd = Leaderboard.Current.GetHighest(AngryChefGame.Instance.CurrentGameMode);
            long HighestScore = gd == null ? 0 : (long)gd.Score;

            // A tie is not a new record. With a best of 500 and a score of 500, the old text stays
            // and no badge appears; a score of 501 shows 501 as the best and sets the flag.
            if (HighestScore >= ScoreValue)
            {
                HighestScoreText = HighestScore.ToString();
                IsNewHighestScore = false;
            }
            else
            {
                HighestScore = ScoreValue;
                HighestScoreText = ScoreValue.ToString();
                IsNewHighestScore = true;
            }
            IsShowLabel = IsNewHighestScore;

            // The nickname falls back in order: the leaderboard's latest name, then the saved
            // state value, then a fixed default.
            string NickName = Leaderboard.Current.GetLatestNickname();
            if (string.IsNullOrEmpty(NickName))
            {
                if (StateManager.Shared.Get<string>("Nickname") != null)
                {
                    NickName = StateManager.Shared.Get<string>("Nickname");
                }
                else
                {
                    NickName = "Player1";
                }
            }
            CurrentGameData = new GameData();
            CurrentGameData.Nickname = NickName;
            CurrentGameData.Score = ScoreValue;
            CurrentGameData.Mode = AngryChefGame.Instance.CurrentGameMode;
            // Every round is saved, new record or not. The nickname box later edits this same
            // record through Leaderboard.Update.
            Leaderboard.Current.Save(CurrentGameData);

            #region Finish BG

            ly_bg.AddChild(new Background { Image = finishTexture["mask"], Scale = AngryChefGame.MaskScale });
            
            ly_bg.AddChild(new Label()
            {
                Background = finishTexture["finish_bg"],
                Position = new Vector2(37, 103)
            });
            lb_shine = new Label()
            {
                Background = finishTexture["lb_shine"],
                Position = new Vector2(240, 139)
            };
            // Centring the origin makes the rotation applied in Update spin the shine around its
            // middle.
            lb_shine.Origin = new Vector2(lb_shine.Background.Width / 2, lb_shine.Background.Height / 2);
            ly_bg.AddChild(lb_shine);
            ly_bg.AddChild(new Label()
            {
                Background = finishTexture["lb_title"],
                Position = new Vector2(2, 29)
            });
            ly_bg.AddChild(new Label()
            {
                Background = finishTexture["lb_score"],
                Position = new Vector2(60, 208)
            });
            ly_bg.AddChild(new Label()
            {
                Background = finishTexture["lb_best"],
                Position = new Vector2(64, 286)
            });

            ly_bg.AddChild(new Label()
            {
                Text = ScoreValue.ToString(),
                Font = Get<SpriteFont>("Shared", "Rockwell30"),
                Position = new Vector2(198, 202),
                Color = new Color(58, 33, 19),
                Alignment = AlignmentType.Left,
                Width = 480,
            });
            ly_bg.AddChild(new Label()
            {
                Text = HighestScoreText,
                Font = Get<SpriteFont>("Shared", "Rockwell30"),
                Position = new Vector2(198, 280),
                Color = new Color(58, 33, 19),
                Alignment = AlignmentType.Left,
                Width = 480,
            });
            ipbx_Score = new InputBox()
            {
                Background = finishTexture["input_bg"],
                Font = Get<SpriteFont>("Shared", "Rockwell20"),
                Position = new Vector2(81, 368),
                Color = Color.White,
                Alignment = AlignmentType.Center,
                Width = 189,
                Height = 47
            };
            // Names are capped at 9 characters and limited to ASCII letters, digits, whitespace
            // and the symbols _ - @ # $ % & . *
            ipbx_Score.MaxLength = 9;
            ipbx_Score.TextFilter = "^[a-z0-9A-Z\\s_\\-\\@\\#\\$\\%\\&\\.\\*]+$";
            ipbx_Score.Text = NickName;
            ipbx_Score.TextChanged += new EventHandler<TextChangedEventArgs>(ipbx_Score_TextChanged);
            ly_bg.AddChild(ipbx_Score);
            #endregion

            #region Submit high score button
            MyButtonBase UploadHighScore = new MyButtonBase()
            {
                Background = finishTexture["btn_submit"],
                BackgroundOn = finishTexture["btn_submit_press"],
                Position = new Vector2(277, 365)
            };

            // Only this object's Released handler is used; the object itself is never added to the
            // layer.
            MyHighScoreButton highScoreButton = new MyHighScoreButton(this, ScoreValue, finishTexture["icon74"]);
            UploadHighScore.Released += highScoreButton.btn_highscore_Released;
            ly_bg.AddChild(UploadHighScore);
            #endregion

            #region Replay and Goto main menu
            MyButtonBase btn_replay = new ReplayButtonBase(this, finishTexture["btn_restart"], finishTexture["btn_restart_press"])
            {
                Position = new Vector2(182, 440)
            };
            ly_bg.AddChild(btn_replay);
            MyButtonBase btn_menu = new MenuButtonBase(this, finishTexture["btn_menu"], finishTexture["btn_menu_press"])
            {
                Position = new Vector2(78, 438)
            };
            ly_bg.AddChild(btn_menu);
            #endregion

            #region go to store
            btn_shop = new ShopCartButtonBase(this, finishTexture["btn_shop"], finishTexture["btn_shop_press"])
            {
                Position = new Vector2(128, 549)
            };
            ly_bg.AddChild(btn_shop);
            #endregion

            btn_recommend = new RecommendButtonBase(finishTexture["recommend_small"]);
            ly_bg.AddChild(btn_recommend);

            #endregion

            #region New Record
            if (IsNewHighestScore)
            {
                // The badge starts far below the panel, invisible, transparent and at ten times
                // its size. Update moves it up and shrinks it, scaling about the given origin.
                lb_newrecord = new MyNewRecordLabelBase()
                {
                    Background = finishTexture["lb_newrecord"],
                    Position = new Vector2(390, 800),
                    Opacity = 0.0f,
                    Visible = false,
                    Scale = 10,
                    Origin = new Vector2(71, 57),
                    ZIndex = 10
                };

                ly_bg.AddChild(lb_newrecord);
            }
            #endregion

            Display display = Microsoft.Xna.Framework.Game.Activity.WindowManager.DefaultDisplay;

            #region white background
            // Sized to the whole display and added to the screen itself rather than to ly_bg, so
            // it remains after ly_bg is removed during the restart flash.
            this.lb_whitebackground = new Background()
                {
                    Position = Vector2.Zero,
                    Height = display.Height,
                    Width = display.Width,
                    Color = Microsoft.Xna.Framework.Color.White,
                    Visible = false,
                    Opacity = 0
                };
            base.AddChild(lb_whitebackground);
            #endregion

            AngryChefActivity.setAdPositionBottom((Context as AEGame).Graphics.PreferredBackBufferHeight);

            // While the activity's isIsAdShowd flag is set, this whole interstitial block is
            // skipped.
            if (!((AngryChefActivity)Microsoft.Xna.Framework.Game.Activity).isIsAdShowd)
            {
                if (!AdmobHelper.IsAdIsReady())
                {
                    AngryChefActivity.createInterstitialAd();
                }
                Random rnd = new Random();
                // Next(10) returns 0 to 9, so the values 0, 1 and 2 give a 3-in-10 chance of
                // trying to show the ad.
                if (rnd.Next(10) < 3)
                {
                    if (AdmobHelper.IsAdIsReady())
                    {
                        ((AngryChefActivity)Microsoft.Xna.Framework.Game.Activity).isIsAdShowd = true;
                        AdmobHelper.showIsAd();
                    }
                    else
                    {
                        // The ad is not loaded yet, so this opens the retry window that Update
                        // advances.
                        waitTime = 1;
                    }
                }
            }

            base.LoadContent();
        }

        /// <summary>
        /// Each non-null edit is written to the in-memory record, the saved nickname state and the
        /// leaderboard entry saved in LoadContent. A null text is ignored.
        /// </summary>
        void ipbx_Score_TextChanged(object sender, TextChangedEventArgs e)
        {
            string txt = e.CurrentText;
            if (txt != null)
            {
                ipbx_Score.Text = txt;
                if (CurrentGameData != null)
                {
                    CurrentGameData.Nickname = txt;
                    StateManager.Shared.Set<string>("Nickname", txt);
                    Leaderboard.Current.Update(CurrentGameData);
                }
            }
        }

        void FinishScreen_BackKeyPressed(object sender, CancelEventArgs e)
        {
            AudioHelper.PlayBackKeySound();
            // The back key goes straight to the menu, without the restart flash.
            Navigate(new MenuScreen(true));
        }

        public override void UnloadContent()
        {
            resources.UnloadResources();
            base.UnloadContent();
        }

        public override void Update(TimeSpan elapsedTime, TimeSpan totalTime)
        {
            if (IsActive)
            {
                // The banner ad is re-shown and repositioned on every active frame.
                AngryChefActivity.show();
                AngryChefActivity.setAdPositionBottom((Context as AEGame).Graphics.PreferredBackBufferHeight, false);

                // A pending refresh makes the recommend button visible and advances to the next
                // recommendation once, then clears the request.
                if (AngryChefGame.Instance.DoNeedRefreshRecommend)
                {
                    this.btn_recommend.Visible = true;
                    AngryChefGame.Instance.DoNeedRefreshRecommend = false;
                    RecommendGameManager.Current.NextRecommend();
                }

                if (waitTime > 0)
                {
                    // Adds the millisecond component of the frame time. Starting from 1 with 16 ms
                    // frames, the window passes 1000 after about 63 frames. The ad is then tried
                    // every frame until it shows, or until the total passes 2000 and the retry is
                    // dropped.
                    waitTime += elapsedTime.Milliseconds;
                    if (waitTime > 1000)
                    {
                        if (AdmobHelper.IsAdIsReady())
                        {
                            ((AngryChefActivity)Microsoft.Xna.Framework.Game.Activity).isIsAdShowd = true;
                            AdmobHelper.showIsAd();
                            waitTime = 0;
                        }
                        else
                        {
                            if (waitTime > 2000)
                            {
                                waitTime = 0;
                            }
                        }
                    }
                }


                // Coming back from the store clears the store flag and both activation flags; this
                // screen does nothing else with them.
                if ((AngryChefGame.GameVariable.IsWP7Activated || AngryChefGame.GameVariable.IsWP8Activated) && AngryChefGame.GameVariable.IsGoToStore)
                {
                    AngryChefGame.GameVariable.IsGoToStore = false;
                    if (AngryChefGame.GameVariable.IsWP7Activated)
                    {
                        AngryChefGame.GameVariable.IsWP7Activated = false;
                    }
                    if (AngryChefGame.GameVariable.IsWP8Activated)
                    {
                        AngryChefGame.GameVariable.IsWP8Activated = false;
                    }
                }
            }
            else
            {
                IsHideAD = false;
            }

            // The shine turns 15 rotation units per minute (0.25 per second), whether or not the
            // screen is active.
            lb_shine.Rotation += (float)elapsedTime.TotalMinutes * 15;
            if (IsNewHighestScore)
            {
                DelayTime += (float)elapsedTime.TotalSeconds;
                if (DelayTime > 0.5f)
                {

                    // From Y 800 the badge climbs 60 per frame (800, 740, … 320, 260). It then
                    // snaps to 250 and is set there again on every later frame.
                    if (lb_newrecord.Position.Y > 310)
                    {
                        lb_newrecord.Position += new Vector2(0, -60);
                    }
                    else
                    {
                        lb_newrecord.Position = new Vector2(390, 250);
                    }
                    if (IsShowLabel)
                    {
                        lb_newrecord.Visible = true;
                        // Each timer tick adds 0.1 opacity and takes 1 off the scale, so nine
                        // ticks bring the scale from 10 to 1.
                        if (timeHelper.Run(elapsedTime))
                        {
                            lb_newrecord.Opacity += 0.1f;
                            lb_newrecord.Scale -= 1;
                        }
                        // Before the first tick the badge is visible but kept fully transparent.
                        if (lb_newrecord.Scale == 10)
                        {
                            lb_newrecord.Opacity = 0;
                        }
                        else
                        {
                            // On landing, opacity (0.9 after nine ticks) and scale are clamped to
                            // 1, and the star effect is armed for a single frame.
                            if (lb_newrecord.Scale <= 1)
                            {
                                lb_newrecord.Opacity = 1;
                                lb_newrecord.Scale = 1;
                                IsShowLabel = false;
                                IsEffect = true;
                            }
                        }
                    }
                }
                if (IsEffect)
                {
                    IsEffect = false;
                    AudioHelper.PlayNewRecord();
                    // Five star particle systems burst at the badge's resting position and are
                    // attached to the badge.
                    for (int i = 0; i < 5; i++)
                    {
                        ParticleSystem ps = new ParticleSystem(finishTexture["effect_star"], 1, (Context as AngryChefGame).EffectList.DefaultEffectList[2]);
                        ps.AddParticles(new Vector2(390, 250));
                        lb_newrecord.ParticleSystemList.Add(ps);
                    }
                }
            }
            // The restart flash fades white in by 0.1 per frame until opacity passes 1, which
            // takes about eleven float steps. While the screen is white, it restarts the play
            // screen and drops the result panel. It then fades out by 0.1 per frame and exits,
            // revealing the restarted game.
            if (AngryChefGame.GameVariable.Restart)
            {
                AngryChefActivity.hide();
                if (!IsInitializePlayScreen)
                {
                    if (lb_whitebackground.Opacity <= 1.0f)
                    {
                        lb_whitebackground.Visible = true;
                        lb_whitebackground.Opacity += 0.1f;
                    }
                    else
                    {
                        // The play screen is given this frame's timing before Restart runs.
                        PlayScreen.ElapsedTime = elapsedTime;
                        PlayScreen.TotalTime = totalTime;
                        PlayScreen.Restart();
                        RemoveChild(ly_bg);
                        IsInitializePlayScreen = true;
                    }
                }
                else if (lb_whitebackground.Opacity > 0)
                {
                    lb_whitebackground.Opacity -= 0.1f;
                    // Clamping makes the last step land on exactly 0, so the exit branch runs on
                    // the next frame.
                    if (lb_whitebackground.Opacity < 0)
                    {
                        lb_whitebackground.Opacity = 0;
                    }
                }
                else
                {
                    ExitScreen();
                }
            }
            base.Update(elapsedTime, totalTime);
        }

        public override void Draw(AESpriteBatch spriteBatch, TimeSpan elapsedTime, TimeSpan totalTime)
        {
            base.Draw(spriteBatch, elapsedTime, totalTime);
        }
    }
}
