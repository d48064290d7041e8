using System.Threading;
using AEMobile.Android.GameFramework.UI;
using AngryChef.Screens;
using Xunit;

namespace AngryChef.Tests
{
    public class StartTests
    {
        // Kept, as GameRun keeps its games: a finalised game deletes its GL context and window.
        static AngryChefGame started;

        [Fact]
        public void HostStartShowsSplashFirst()
        {
            AEMobile.Android.GameFramework.StateManager.Folder = System.IO.Directory.CreateTempSubdirectory("angrychef").FullName;
            var before = AngryChefGame.Instance;
            GameScreen first = null;
            // Watches the running game from outside, as a player looks at the window, and closes
            // it once a screen is up.
            var timer = new Timer(_ =>
            {
                var game = AngryChefGame.Instance;
                if (first == null && game != null && game != before)
                {
                    first = game.Screens.FocusScreen;
                    if (first != null)
                    {
                        game.Exit();
                    }
                }
            }, null, 0, 20);
            new AngryChefActivity().OnCreate(null);
            using (var done = new ManualResetEvent(false))
            {
                timer.Dispose(done);
                done.WaitOne();
            }
            started = AngryChefGame.Instance;
            Assert.IsType<SplashScreen>(first);
        }
    }
}
