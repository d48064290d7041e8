/*
 * Drives the game through GameRun, stepping frames, tapping screen points and pressing back, to
 * check the rules of a round: jumps, obstacle and boss collisions, shields, unbeaten mode, help
 * overlays, pause, save-me and finish. Every test starts from IntoRound, which walks from the menu
 * into a running round. The helpers then reach into PlayScreen's non-public fields by reflection
 * to place obstacles or read boss sprites. State is read and written through the static holders
 * AngryChefGame.Settings, PlayerVariable, GameVariable and Leaderboard.Current. Waits use Until or
 * UntilTop with a frame limit instead of fixed delays.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AEMobile.Android.GameFramework;
using AEMobile.Android.GameFramework.UI;
using AEMobile.Android.GameFramework.UI.Control;
using AEMobile.Android.GameFramework.XNA.AEHighScore;
using AEMobile.Android.GameFramework.XNA.UI;
using AngryChef.Bases;
using AngryChef.Common;
using AngryChef.Effects;
using AngryChef.Enums;
using AngryChef.Helpers;
using AngryChef.Screens;
using AngryChef.Sprites;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace AngryChef.Tests
{
    public class RoundTests
    {
        // From a new game to a running round: the menu's Play sprite, its skip area, the loading
        // screen. Without help, the first-play overlays are switched off before.
        static GameRun IntoRound(bool help = false, int best = 0)
        {
            var run = new GameRun();
            run.UntilTop<MenuScreen>(200);
            // Both help flags are set once the menu is up and before the Play taps, so they decide
            // whether a HelpScreen interrupts the round that follows.
            AngryChefGame.Settings.IsFirstPlayShowHelp0 = help;
            AngryChefGame.Settings.IsFirstPlayShowHelp1 = help;
            if (best > 0)
            {
                // Saving a record first gives the round a best score, in the current game mode,
                // for the high-score tip and the finish screen to compare against.
                Leaderboard.Current.Save(new GameData { Nickname = "Best", Score = best, Mode = AngryChefGame.Instance.CurrentGameMode });
            }
            run.Tap(196, 280);
            run.Tap(196, 280);
            // HelpScreen is accepted as well, because with help on the overlay may be on top
            // instead of the play screen.
            run.Until(() => run.Top is PlayScreen || run.Top is HelpScreen, 300);
            if (!help)
            {
                // Without help, the method returns only once the round is Playing, so callers can
                // tap and assert at once. With help, the caller waits for the overlay itself.
                run.Until(() => AngryChefGame.GameVariable.CurrentState == GameState.Playing, 150);
            }
            return run;
        }

        /// <summary>
        /// Takes the first PlayScreen in the stack rather than the top screen, so it still finds
        /// the round under a popup such as SaveMeScreen.
        /// </summary>
        static PlayScreen Play(GameRun run) => run.Screens.OfType<PlayScreen>().First();

        /// <summary>
        /// Looks the field up by name, public or not, instance members only. A wrong name makes
        /// GetField return null, so GetValue throws NullReferenceException. A wrong T makes the
        /// cast throw InvalidCastException.
        /// </summary>
        static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);

        // Rearms one of the game's own obstacles right where the chef is, so the next frame's
        // collision check meets it.
        static ObstructionSprite ObstacleAtChef(GameRun run, ObstructionCategory category)
        {
            var play = Play(run);
            // Always reuses the first non-null slot of the live obstacle array, so repeated calls
            // move the same sprite again.
            var obstacle = Field<ObstructionSprite[]>(play, "ObstructionSprite").First(o => o != null);
            // Passing the chef's own side and position puts the obstacle exactly on him.
            obstacle.SetProperty(category, play.ChefSprite.IsLeftSide, play.ChefSprite.Position);
            // Set after SetProperty, so the obstacle shows whatever its slot's earlier visibility
            // was.
            obstacle.Visible = true;
            return obstacle;
        }

        static void Jump(GameRun run)
        {
            // This point is away from the shield and pause buttons. The assert runs with no frame
            // stepped, so Jumping must begin within the tap itself.
            run.Tap(240, 300);
            Assert.Equal(ChefState.Jumping, AngryChefGame.PlayerVariable.ChefCurrentState);
        }

        // The chef dies as a collision kills him; the Save-me popup follows his fall.
        static void Die(GameRun run)
        {
            var chef = Play(run).ChefSprite;
            // The death state is forced directly instead of arranging a real collision.
            chef.ChangeState(chef.IsLeftSide, ChefState.Death);
            run.UntilTop<SaveMeScreen>(200);
            // The popup is kept in a local so the wait below reads that screen's gravityCurves
            // even if the top changes. Taps made after Die land on a popup that has stopped
            // moving.
            var top = run.Top;
            run.Until(() => Field<AngryChef.Helpers.GravityCurves>(top, "gravityCurves").IsMoveFinish, 100);
        }

        // Steps until the condition holds (at most maxFrames), counting the popups of a type
        // that showed on top.
        static int CountShown<T>(GameRun run, System.Func<bool> until, int maxFrames) where T : GameScreen
        {
            // A HashSet counts each popup instance once, however many frames it stays on top. For
            // example, one SaveMeScreen on top for 40 frames counts 1, while two separate
            // instances count 2.
            var seen = new HashSet<GameScreen>();
            // The condition is checked before every frame, so one that already holds returns 0
            // without stepping. Running out of frames returns the count without failing.
            for (int i = 0; i < maxFrames && !until(); i++)
            {
                if (run.Top is T)
                {
                    seen.Add(run.Top);
                }
                run.Frames(1);
            }
            return seen.Count;
        }

        [Fact]
        public void TapJumpsChefToOtherWallButButtonsDoNot()
        {
            var run = IntoRound();
            var chef = Play(run).ChefSprite;
            bool left = chef.IsLeftSide;
            Jump(run);
            run.Until(() => AngryChefGame.PlayerVariable.ChefCurrentState == ChefState.Running, 60);
            Assert.Equal(!left, chef.IsLeftSide);
            // Once the chef is running again, X is 410 if he started on the left wall and 70 if he
            // started on the right.
            Assert.Equal(left ? 410 : 70, chef.Position.X);

            // Tapping the shield button leaves the chef running and spends one of the five
            // starting shields, so it is not taken as a jump.
            run.Tap(60, 775);
            Assert.Equal(ChefState.Running, AngryChefGame.PlayerVariable.ChefCurrentState);
            Assert.Equal(4, AngryChefGame.Settings.TotalShieldCount);
            // The pause button does not start a jump either, and the pause screen is on top within
            // 30 frames.
            run.Tap(440, 760);
            Assert.NotEqual(ChefState.Jumping, AngryChefGame.PlayerVariable.ChefCurrentState);
            run.UntilTop<PauseScreen>(30);
        }

        [Fact]
        public void JumpingIntoObstacleKillsIt()
        {
            var run = IntoRound();
            Jump(run);
            var obstacle = ObstacleAtChef(run, ObstructionCategory.Cockroach);
            // The chef is mid-jump when the obstacle lands on him. One frame later the kill count
            // is 1 and the obstacle is dead while the chef lives.
            run.Frames(1);
            Assert.Equal(1, AngryChefGame.PlayerVariable.KillObstacleCount);
            Assert.Equal(ObstructionState.Death, obstacle.State);
            Assert.NotEqual(ChefState.Death, AngryChefGame.PlayerVariable.ChefCurrentState);
        }

        [Fact]
        public void RunningIntoObstacleKillsChefUnlessShieldBreaks()
        {
            var run = IntoRound();
            run.Tap(60, 775);
            Assert.True(AngryChefGame.PlayerVariable.ChefShieldEnabled);
            var obstacle = ObstacleAtChef(run, ObstructionCategory.Monkey);
            run.Frames(1);
            // The first hit uses up the shield: the shield goes off, the monkey dies and the chef
            // keeps running.
            Assert.False(AngryChefGame.PlayerVariable.ChefShieldEnabled);
            Assert.Equal(ObstructionState.Death, obstacle.State);
            Assert.Equal(ChefState.Running, AngryChefGame.PlayerVariable.ChefCurrentState);

            // A second monkey, with no shield left, kills the chef within one frame.
            ObstacleAtChef(run, ObstructionCategory.Monkey);
            run.Frames(1);
            Assert.Equal(ChefState.Death, AngryChefGame.PlayerVariable.ChefCurrentState);
        }

        [Fact]
        public void ObstaclesKeepComingAtEveryDifficultyLevel()
        {
            var run = IntoRound();
            var pv = AngryChefGame.PlayerVariable;
            // This is the live field, so visibility changes made below are seen in place.
            var obstacles = Field<ObstructionSprite[]>(Play(run), "ObstructionSprite");
            Assert.Contains(obstacles, o => o != null && o.Visible);
            // A spider from the left crosses toward the right once it has dropped in.
            var spider = obstacles.First(o => o != null);
            // true marks the left side, and 70 is the left-wall X asserted in the first test. One
            // frame later the spider has moved right.
            spider.SetProperty(ObstructionCategory.Spider, true, new Vector2(70, 100));
            run.Frames(1);
            Assert.True(spider.Position.X > 70);
            // Score 1000 gives level 1 and 29000 gives level 7, each after a single frame, so the
            // level follows TotalScorePerRounds on every update.
            pv.TotalScorePerRounds = 1000;
            run.Frames(1);
            Assert.Equal(1, pv.DifficultLevel);
            pv.TotalScorePerRounds = 29000;
            run.Frames(1);
            Assert.Equal(7, pv.DifficultLevel);
            // At the top level a new wave still comes once the old one has gone.
            foreach (var o in obstacles.Where(o => o != null))
            {
                // Hiding every slot empties the wave. Two frames later at least one slot is
                // visible again.
                o.Visible = false;
            }
            run.Frames(2);
            Assert.Contains(obstacles, o => o != null && o.Visible);
        }

        [Fact]
        public void ThreeKillsOfOneKindGiveItsUnbeatenModeForAWhile()
        {
            var run = IntoRound();
            var chef = Play(run).ChefSprite;
            for (int i = 0; i < 3; i++)
            {
                // Jump asserts Jumping at once, so each pass first waits for the chef to be
                // Running.
                run.Until(() => AngryChefGame.PlayerVariable.ChefCurrentState == ChefState.Running, 60);
                Jump(run);
                ObstacleAtChef(run, ObstructionCategory.Spider);
                run.Frames(1);
            }
            // Three spider kills set the Propeller category. The mode starts within 60 frames, and
            // once the chef runs again, within 900, the category is back to None.
            Assert.Equal(UnbeatenCategory.Propeller, chef.UnbeatenCategory);
            run.Until(() => AngryChefGame.PlayerVariable.ChefCurrentState == ChefState.Unbeaten, 60);
            run.Until(() => AngryChefGame.PlayerVariable.ChefCurrentState == ChefState.Running, 900);
            Assert.Equal(UnbeatenCategory.None, chef.UnbeatenCategory);
        }

        [Fact]
        public void BossArmComesAfterItsKillsAndFleesAfterTwoHits()
        {
            var run = IntoRound();
            var play = Play(run);
            // The kill count is written directly. The arm field stays null until the arm appears,
            // within 600 frames.
            AngryChefGame.PlayerVariable.KillObstacleCount = 15;
            run.Until(() => Field<BossArmSprite>(play, "BossArmSprite") != null, 600);
            var arm = Field<BossArmSprite>(play, "BossArmSprite");
            for (int hit = 0; hit < 2; hit++)
            {
                // Before each hit the test waits until IsChangeColor is false and the chef is
                // running.
                run.Until(() => !arm.IsChangeColor && AngryChefGame.PlayerVariable.ChefCurrentState == ChefState.Running, 200);
                Jump(run);
                // Moving the jumping chef onto the arm makes one frame enough for the hit.
                play.ChefSprite.Position = arm.Position;
                run.Frames(1);
                Assert.NotEqual(ChefState.Death, AngryChefGame.PlayerVariable.ChefCurrentState);
            }
            // Two hits count one arm kill, and the field returns to null within 300 frames.
            Assert.Equal(1, AngryChefGame.PlayerVariable.KillBossArmCount);
            run.Until(() => Field<BossArmSprite>(play, "BossArmSprite") == null, 300);
        }

        [Fact]
        public void BossArmKeepsItsGearOnAsItComesAndGoes()
        {
            var run = IntoRound();
            var play = Play(run);
            AngryChefGame.PlayerVariable.KillObstacleCount = 15;
            run.Until(() => Field<BossArmSprite>(play, "BossArmSprite") != null, 600);
            var arm = Field<BossArmSprite>(play, "BossArmSprite");
            var gear = Field<MyUserSpriteBase>(arm, "armGearSprite");
            // The expected gear offset depends on which side the arm came from.
            var offset = Field<bool>(arm, "IsLeftSide") ? Config.LeftGearSpriteOffsetPos : Config.RightGearSpriteOffsetPos;
            BossArmState State() => Field<BossArmState>(arm, "BossArmState");
            run.Frames(3);
            // The gear sits at the arm position plus that offset. This is checked again after the
            // arm has gone through ToUp and left it.
            Assert.Equal(arm.Position + offset, gear.Position);
            run.Until(() => State() == BossArmState.ToUp, 300);
            run.Until(() => State() != BossArmState.ToUp, 100);
            run.Frames(3);
            Assert.Equal(arm.Position + offset, gear.Position);
        }

        [Fact]
        public void BossComesAfterTwoArmsAndBeatenGivesShields()
        {
            var run = IntoRound();
            var play = Play(run);
            var pv = AngryChefGame.PlayerVariable;
            // With two arm kills and three obstacle kills the boss appears, and the arm count is
            // then reset to 0.
            pv.KillBossArmCount = 2;
            pv.KillObstacleCount = 3;
            run.Until(() => Field<BossSprite>(play, "BossSprite") != null, 600);
            Assert.Equal(0, pv.KillBossArmCount);
            // The boss's flight ends with it hidden; the round then counts it beaten.
            var boss = Field<BossSprite>(play, "BossSprite");
            // The chef's death sends the boss up, out of its attack.
            boss.ChangeBossState(BossState.ToUpAsChefDeath);
            run.Frames(1);
            Assert.Equal(BossState.ToUpAsChefDeath, pv.BossCurrentState);
            // Hiding the boss ends its flight. The next frame counts one boss kill and clears the
            // field.
            boss.Visible = false;
            run.Frames(1);
            Assert.Equal(1, pv.BossKillCount);
            Assert.Null(Field<BossSprite>(play, "BossSprite"));
            // The wallet starts at five, so reaching six within 300 frames means the beaten boss
            // added one shield.
            run.Until(() => AngryChefGame.Settings.TotalShieldCount == 6, 300);
        }

        [Fact]
        public void ScoreGrowsAndPassingBestShowsTipThenSaveMeStillOpens()
        {
            // With a best of 100, the score passes it within 300 frames.
            var run = IntoRound(best: 100);
            var pv = AngryChefGame.PlayerVariable;
            long before = pv.TotalScorePerRounds;
            run.Until(() => pv.IsNewHighestScore, 300);
            Assert.True(pv.TotalScorePerRounds > before);
            // The tip on the score sprite is visible while IsNewHighestScore holds. After the flag
            // clears, Die checks that SaveMe still opens.
            var tip = Field<ScoreSprite>(Play(run), "scoreSprite").lb_highscoretip;
            Assert.True(tip.Visible);
            run.Until(() => !pv.IsNewHighestScore, 300);
            Die(run);
        }

        [Fact]
        public void ShieldButtonSpendsFromWalletOrOpensGetMore()
        {
            var run = IntoRound();
            // A round starts with five shields. One tap spends one and turns the shield on.
            Assert.Equal(5, AngryChefGame.Settings.TotalShieldCount);
            run.Tap(60, 775);
            Assert.Equal(4, AngryChefGame.Settings.TotalShieldCount);
            Assert.True(AngryChefGame.PlayerVariable.ChefShieldEnabled);

            // The shield is switched off and the wallet emptied, so the next tap has nothing to
            // spend.
            AngryChefGame.PlayerVariable.ChefShieldEnabled = false;
            AngryChefGame.Settings.TotalShieldCount = 0;
            run.Tap(60, 775);
            run.UntilTop<GetShieldScreen>(30);
            var popup = (GetShieldScreen)run.Top;
            // Opening the get-more popup spends nothing. Back closes it and the play screen
            // returns.
            Assert.Equal(0, AngryChefGame.Settings.TotalShieldCount);
            run.Back();
            run.UntilTop<PlayScreen>(30);
            // Once closed, the popup has released its textures.
            run.Until(() => popup.getShieldTexture["mask"].IsDisposed, 30);
        }

        [Fact]
        public void SheetFramesBurstsAndCurvesKeepTheirRules()
        {
            var run = IntoRound();
            var texture = new Texture2D(run.Game.GraphicsDevice, 4, 4);
            // After the last cell of a row comes the first of the next.
            var sprite = new MyUserSpriteBase(texture, new Point(2, 2)) { CurrentFrame = new Point(0, 1) };
            sprite.TryRepeatCurrentFrame(new Point(1, 0), 1);
            Assert.Equal(new Point(1, 0), sprite.CurrentFrame);
            // A burst added after the last one died out is shown.
            var particles = new ParticleSystem(texture, 1, run.Game.EffectList.DefaultEffectList[7]);
            // Update returns false while no particle is alive and true once a burst has been
            // added.
            Assert.False(particles.Update(System.TimeSpan.FromSeconds(0.1)));
            particles.AddParticles(Vector2.Zero);
            Assert.True(particles.Update(System.TimeSpan.FromSeconds(0.01)));
            // A level segment takes one step.
            var curve = new GravityCurves { Vector2s = { new Vector2(0, 100), new Vector2(50, 100) } };
            // On the segment from (0, 100) to (50, 100), a move from (0, 100) with zero elapsed
            // time returns the segment end (50, 100) plus one on Y, giving (50, 101).
            Assert.Equal(new Vector2(50, 101), curve.GravityMove(System.TimeSpan.Zero, new Vector2(0, 100)));
        }

        [Fact]
        public void FirstRoundShowsEachHelpOnceAndTapClosesIt()
        {
            // With help on, IntoRound returns as soon as the overlay or the play screen is on top.
            var run = IntoRound(help: true);
            run.UntilTop<HelpScreen>(60);
            run.Tap(240, 400);
            run.UntilTop<PlayScreen>(60);
            // Tapping closes the first help and clears its flag.
            Assert.False(AngryChefGame.Settings.IsFirstPlayShowHelp0);

            // Fifteen kills bring the second help, and the boss arm follows within 100 frames of
            // closing it.
            AngryChefGame.PlayerVariable.KillObstacleCount = 15;
            run.UntilTop<HelpScreen>(600);
            run.Tap(240, 400);
            run.UntilTop<PlayScreen>(60);
            Assert.False(AngryChefGame.Settings.IsFirstPlayShowHelp1);
            run.Until(() => Field<BossArmSprite>(Play(run), "BossArmSprite") != null, 100);
            // The condition never holds, so all 60 frames run. Zero HelpScreens means neither help
            // comes back.
            Assert.Equal(0, CountShown<HelpScreen>(run, () => false, 60));
        }

        [Fact]
        public void PauseFreezesRoundGoOnResumesMenuLeaves()
        {
            var run = IntoRound();
            run.Tap(440, 760);
            run.UntilTop<PauseScreen>(30);
            // The score is kept while paused and must be unchanged after 30 frames.
            long score = AngryChefGame.PlayerVariable.TotalScorePerRounds;
            run.Frames(30);
            Assert.Equal(score, AngryChefGame.PlayerVariable.TotalScorePerRounds);
            run.Tap(240, 290);
            run.UntilTop<PlayScreen>(30);
            Assert.Equal(GameState.Playing, AngryChefGame.GameVariable.CurrentState);
            run.Frames(10);
            // After the resume tap the round is Playing and the score grows again within 10
            // frames.
            Assert.True(AngryChefGame.PlayerVariable.TotalScorePerRounds > score);

            // Back from play also opens the pause screen, and its menu tap leads to MenuScreen.
            run.Back();
            run.UntilTop<PauseScreen>(30);
            run.Tap(150, 440);
            run.UntilTop<MenuScreen>(30);
        }

        [Fact]
        public void SaveMeReviveSpendsTwoAndRoundGoesOnWithOnePopup()
        {
            var run = IntoRound();
            Die(run);
            // Reviving spends two of the five shields, leaving three.
            run.Tap(240, 400);
            Assert.Equal(3, AngryChefGame.Settings.TotalShieldCount);
            // Counting SaveMe instances until the chef runs in Playing state shows the popup is
            // not reopened during the revive.
            int shown = CountShown<SaveMeScreen>(run, () => AngryChefGame.GameVariable.CurrentState == GameState.Playing
                && AngryChefGame.PlayerVariable.ChefCurrentState == ChefState.Running, 300);
            Assert.Equal(1, shown);
            Assert.Equal(GameState.Playing, AngryChefGame.GameVariable.CurrentState);
            Assert.IsType<PlayScreen>(run.Top);
        }

        [Fact]
        public void ReviveClearsTheLowestObstacleAboveTheViewEvenInSlotZero()
        {
            var run = IntoRound();
            Die(run);
            var obstacles = Field<ObstructionSprite[]>(Play(run), "ObstructionSprite");
            for (int i = 0; i < obstacles.Length; i++)
            {
                // Only slots 0 and 1 stay visible, at y -300 and -600, both above the view. Slot 0
                // is the lower one, nearest the top of the view.
                obstacles[i].Visible = i < 2;
                obstacles[i].Position = new Vector2(70, -300 - 300 * i);
            }
            run.Tap(240, 400);
            run.Until(() => AngryChefGame.PlayerVariable.ChefCurrentState == ChefState.Revive, 30);
            // The revive hides slot 0 and keeps slot 1.
            Assert.False(obstacles[0].Visible);
            Assert.True(obstacles[1].Visible);
        }

        [Fact]
        public void SaveMeRefusedEndsRoundWithOnePopup()
        {
            var run = IntoRound();
            Die(run);
            run.Back();
            // Back refuses the revive. One SaveMe popup shows before FinishScreen takes the top.
            Assert.Equal(1, CountShown<SaveMeScreen>(run, () => run.Top is FinishScreen, 200));
            Assert.IsType<FinishScreen>(run.Top);
            // Two screens remain on the stack, and the wallet is untouched at five.
            Assert.Equal(2, run.Screens.Length);
            Assert.Equal(5, AngryChefGame.Settings.TotalShieldCount);
        }

        [Fact]
        public void SaveMeWithTooFewShieldsOpensShopInsteadOfReviving()
        {
            var run = IntoRound();
            // One shield is fewer than the two a revive costs.
            AngryChefGame.Settings.TotalShieldCount = 1;
            Die(run);
            run.Tap(240, 400);
            run.Frames(15);
            // The tap spends nothing and does not revive. Instead the popup's lyr_shop layer
            // becomes visible, and a tap in the shop opens IAPPaymentScreen.
            Assert.Equal(1, AngryChefGame.Settings.TotalShieldCount);
            Assert.Equal(ChefState.Death, AngryChefGame.PlayerVariable.ChefCurrentState);
            Assert.True(Field<Layer>(run.Top, "lyr_shop").Visible);
            run.Tap(240, 430);
            run.UntilTop<IAPPaymentScreen>(30);
        }

        [Fact]
        public void FinishShowsScoreTakesNicknameSavesSubmitsAndBackLeaves()
        {
            var run = IntoRound(best: 5);
            // Waiting for a score above 5 makes this round beat the saved best.
            run.Until(() => AngryChefGame.PlayerVariable.TotalScorePerRounds > 5, 100);
            Die(run);
            run.Back();
            run.UntilTop<FinishScreen>(200);
            var finish = (FinishScreen)run.Top;
            long score = AngryChefGame.PlayerVariable.TotalScorePerRounds;
            // The finish screen shows the round's score, flags it as a new best, and the
            // leaderboard already holds it before any name is typed.
            Assert.Equal(score, Field<long>(finish, "ScoreValue"));
            Assert.True(Field<bool>(finish, "IsNewHighestScore"));
            Assert.Equal(score, (long)Leaderboard.Current.GetHighest(AngryChefGame.Instance.CurrentGameMode).Score);

            var box = Field<InputBox>(finish, "ipbx_Score");
            // The latest name on the list, "Best", down to "B" (the filter wants one character at
            // least), then "!" is refused and the rest is cut at nine characters.
            Assert.Equal("Best", box.Text);
            box.Type("\b\b\b\b!_12345678");
            Assert.Equal("B_1234567", box.Text);
            // The typed name is written to the saved record at once.
            Assert.Equal("B_1234567", Leaderboard.Current.GetHighest(AngryChefGame.Instance.CurrentGameMode).Nickname);

            int sent = Leaderboard.Submissions.Count;
            // The submit tap sends exactly one submission, carrying the round's score, and opens
            // HighScoreScreen.
            run.Tap(330, 390);
            run.UntilTop<HighScoreScreen>(30);
            Assert.Equal(sent + 1, Leaderboard.Submissions.Count);
            Assert.Equal(score, Leaderboard.Submissions.Last().Score);
            // Back goes from the high scores to the finish screen, and a second Back goes on to
            // the menu.
            run.Back();
            run.UntilTop<FinishScreen>(30);
            run.Back();
            run.UntilTop<MenuScreen>(30);
        }

        [Fact]
        public void FinishRestartStartsNewRoundAndMenuLeaves()
        {
            var run = IntoRound();
            Die(run);
            run.Back();
            run.UntilTop<FinishScreen>(200);
            // Restart opens a new round with score 0. Once it is Playing, only one screen is left
            // on the stack.
            run.Tap(240, 500);
            run.UntilTop<PlayScreen>(100);
            Assert.Equal(0, AngryChefGame.PlayerVariable.TotalScorePerRounds);
            run.Until(() => AngryChefGame.GameVariable.CurrentState == GameState.Playing, 150);
            Assert.Single(run.Screens);

            // The new round ends the same way, and the finish screen's menu tap leaves to
            // MenuScreen.
            Die(run);
            run.Back();
            run.UntilTop<FinishScreen>(200);
            run.Tap(120, 480);
            run.UntilTop<MenuScreen>(30);
        }
    }
}
