using System;
using System.IO;
using System.Linq;
using System.Reflection;
using AEMobile.Android.GameFramework;
using AEMobile.Android.GameFramework.UI;
using AEMobile.Android.GameFramework.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AngryChef.Tests
{
    /// <summary>
    /// The game as the host runs it (an AngryChefActivity as Game.Activity, then AngryChefGame),
    /// stepped one fixed 1/30 s frame at a time, with taps and the back key delivered through the
    /// framework's input queue. Each run keeps its saved data in a folder of its own (or in the
    /// folder of an earlier run, to start the game again over what it saved).
    /// Games are kept, not disposed: deleting a GL context under Xvfb's Mesa crashes the next game.
    /// </summary>
    public sealed class GameRun
    {
        static readonly System.Collections.Generic.List<AngryChefGame> kept = new System.Collections.Generic.List<AngryChefGame>();
        static readonly FieldInfo accumulated = typeof(Game).GetField("_accumulatedElapsedTime", BindingFlags.NonPublic | BindingFlags.Instance);
        static readonly FieldInfo platformField = typeof(Game).GetField("Platform", BindingFlags.NonPublic | BindingFlags.Instance);

        public readonly string DataFolder;
        public AngryChefActivity Activity { get; private set; }
        public AngryChefGame Game { get; private set; }

        public GameRun(string dataFolder = null, bool paused = false)
        {
            DataFolder = dataFolder ?? Directory.CreateTempSubdirectory("angrychef").FullName;
            StateManager.Folder = DataFolder;
            Activity = new AngryChefActivity { isPaused = paused };
            Microsoft.Xna.Framework.Game.Activity = Activity;
            Game = new AngryChefGame();
            kept.Add(Game);
            Frames(1);
        }

        public GameScreen Top => ScreenManager.Current.FocusScreen;

        public GameScreen[] Screens => ScreenManager.Current.GetScreens();

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                accumulated.SetValue(Game, Game.TargetElapsedTime);
                Game.RunOneFrame();
            }
        }

        /// <summary>
        /// Steps until the condition holds; fails after the given number of frames.
        /// </summary>
        public void Until(Func<bool> condition, int maxFrames = 600)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition())
                {
                    return;
                }
                Frames(1);
            }
            Assert.True(condition(), "condition not met in " + maxFrames + " frames; top screen: " + Top?.GetType().Name);
        }

        public void UntilTop<T>(int maxFrames = 600) where T : GameScreen
        {
            Until(() => Top is T && Top.IsActive, maxFrames);
        }

        public void Tap(float x, float y)
        {
            ScreenManager.Current.InjectTouch(new Vector2(x, y), TouchLocationState.Pressed);
            Frames(1);
            ScreenManager.Current.InjectTouch(new Vector2(x, y), TouchLocationState.Released);
            Frames(1);
        }

        public void Back()
        {
            ScreenManager.Current.InjectBackKey();
            Frames(1);
        }

        /// <summary>
        /// The window losing or regaining focus, as the platform reports it.
        /// </summary>
        public void SetActive(bool active)
        {
            var platform = platformField.GetValue(Game);
            platform.GetType().GetProperty("IsActive").SetValue(platform, active);
            Frames(1);
        }
    }
}
