using AngryChef.Screens;
using Xunit;

namespace AngryChef.Tests
{
    public class MenuTests
    {
        [Fact]
        public void SplashHandsOnToMenuAfterLogo()
        {
            var run = new GameRun();
            Assert.IsType<SplashScreen>(run.Top);
            run.UntilTop<MenuScreen>(200);
        }
    }
}
