/*
 * Handlers that open the framework's local high-score list from a game screen. One handler runs in
 * game and one from the menu. The in-game handler submits ScoreValue under the first game mode's
 * name and pops the list only in the TurnToScreen callback. The menu handler pops the list at
 * once. Both show the activity's ad, place it at the bottom of the display and, for a MenuScreen,
 * clear IsHideAD. The back-key handler sets IsHideAD again and closes the list.
 */
using System.ComponentModel;
using Microsoft.Xna.Framework;
using AEMobile.Android.GameFramework;
using AEMobile.Android.GameFramework.UI;
using AEMobile.Android.GameFramework.XNA;
using AEMobile.Android.GameFramework.Sprite;
using AEMobile.Android.GameFramework.XNA.Effects;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using AEMobile.Android.GameFramework.XNA.Graphics;
using AngryChef.Screens;
using AngryChef.Helpers;
using AEMobile.Android.GameFramework.XNA.UI;
using AEMobile.Android.GameFramework.XNA.AEHighScore;
using System.Globalization;

namespace AngryChef.Bases
{
    public class MyHighScoreButton
    {
        GameScreen GameScreen;
        AEMobile.Android.GameFramework.XNA.UI.HighScoreScreen highScreen;
        long ScoreValue;
        Texture2D Icon;
        
        public MyHighScoreButton(GameScreen gameScreen, long scoreValue, Texture2D icon)
        {
            GameScreen = gameScreen;
            ScoreValue = scoreValue;
            Icon = icon;
        }

        public void btn_highscore_Released (object sender, AEMobile.Android.GameFramework.TouchEventArgs e)
        {
            // Context must be an AEGame with at least one game mode. TurnToScreen later pops
            // highScreen, and the lines below are what assign it.
            Leaderboard.Current.SubmitScore((GameScreen.Context as AEGame).GameModes[0].ModeName, ScoreValue,TurnToScreen );
            // The mode font comes from the game's content manager, which loads it once.
            var manager = AngryChefGame.Instance.Content;
            highScreen = new HighScoreScreen()
            {
                HSModeFont = manager.Load<SpriteFont>("Fonts\\mode"),
                Name = "highscoreScreen",
                Orientation=Microsoft.Xna.Framework.DisplayOrientation.Portrait
            };
            // Only the device's local scores are listed. The UI culture is fixed to en-US whatever
            // the device locale is.
            highScreen.highScoreListType=HighScoreListType.Local;
            highScreen.CurrentUICulture=new CultureInfo("en-US");
            highScreen.BackKeyPressed+=highScreen_BackKeyPressed;

            // While the list is open, the menu's ad is allowed to show. highScreen_BackKeyPressed
            // sets IsHideAD back to true when the list closes.
            if(GameScreen is MenuScreen)
            {
                (GameScreen as MenuScreen).IsHideAD=false;
            }
            AngryChefActivity.show();
                
            var display=Microsoft.Xna.Framework.Game.Activity.WindowManager.DefaultDisplay;
            // The default display's height is passed so the ad is placed along the bottom edge of
            // the screen.
            AngryChefActivity.setAdPositionBottom(display.Height);
                
        }

        /// <summary>
        /// This handler submits no score. Because it pops the list directly instead of waiting for
        /// a leaderboard callback, the list appears at once.
        /// </summary>
        public  void btn_highscore_Menu_Released (object sender, AEMobile.Android.GameFramework.TouchEventArgs e)
        {
            var manager = AngryChefGame.Instance.Content;
            highScreen = new HighScoreScreen()
            {
                HSModeFont = manager.Load<SpriteFont>("Fonts\\mode"),
                Name = "highscoreScreen",
                Orientation=Microsoft.Xna.Framework.DisplayOrientation.Portrait,
                
            };
            highScreen.highScoreListType=HighScoreListType.Local;
            highScreen.CurrentUICulture=new CultureInfo("en-US");
            highScreen.BackKeyPressed+=highScreen_BackKeyPressed;

            if(GameScreen is MenuScreen)
            {
                (GameScreen as MenuScreen).IsHideAD=false;
            }
            GameScreen.Popup(highScreen);
            AngryChefActivity.show();
                
            var display=Microsoft.Xna.Framework.Game.Activity.WindowManager.DefaultDisplay;
            AngryChefActivity.setAdPositionBottom(display.Height);
        }

        /// <summary>
        /// The result is ignored, so the list is shown whether or not the submit succeeded.
        /// </summary>
        public void TurnToScreen(AEMobile.Android.GameFramework.XNA.GameServiceResult result)
        {
            GameScreen.Popup(highScreen);
        }

        public void highScreen_BackKeyPressed(object sender, CancelEventArgs e)
        {
            AudioHelper.PlayBtnClickSound();

            // A handler earlier in the chain can cancel the back press to keep the list open;
            // this handler then stays for the next back press.
            if (!e.Cancel)
            {
                // The handler is detached before the list exits, so it does not stay attached to a
                // closed screen.
                highScreen.BackKeyPressed-=highScreen_BackKeyPressed;
                if(GameScreen is MenuScreen)
                {
                    (GameScreen as MenuScreen).IsHideAD=true;
                }
                highScreen.ExitScreen();
            }
        }
    }
}
