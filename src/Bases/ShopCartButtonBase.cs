/*
 * A button that opens the in-app payment screen from a game screen. Before opening it, the button
 * reports an analytics event tagged with a category taken from the screen's name, and sets the
 * global IsGoToStore flag. OnPropertyUsed turns a purchased property into a shield count, adds it
 * to both the bought and the total shield counters, and saves the settings.
 */
using System;


using System.ComponentModel;
using System.Linq;
using Microsoft.Xna.Framework;
using AEMobile.Android.GameFramework;
using AEMobile.Android.GameFramework.UI;
using AEMobile.Android.GameFramework.XNA;
using AEMobile.Android.GameFramework.Sprite;
using AEMobile.Android.GameFramework.XNA.Effects;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using AEMobile.Android.GameFramework.XNA.Graphics;
using AngryChef.Helpers;

namespace AngryChef.Bases
{
    public class ShopCartButtonBase:MyButtonBase
    {
        AEMobile.Android.GameFramework.UI.GameScreen GameScreen;
        string Category;
        public ShopCartButtonBase(AEMobile.Android.GameFramework.UI.GameScreen gameScreen, Texture2D texture, Texture2D texture_press)
        {
            GameScreen = gameScreen;
            Background = texture;
            BackgroundOn = texture_press;
            // Every "Screen" in the name is removed. For example, "PlayScreen" becomes "Play".
            // "GetShieldScreen" becomes "GetShield", which is then mapped to "Play", so both
            // screens are reported under the same category.
            Category=GameHelper.GetGameScreenName(gameScreen).Replace("Screen","");
            if (Category == "GetShield")
                Category = "Play";
            Released+=ShopCartButtonBase_Released;
        }


        void ShopCartButtonBase_Released(object sender, AEMobile.Android.GameFramework.TouchEventArgs e)
        {
            // The event is reported before the payment screen is popped up.
            GameHelper.UploadFlurryForTotalGotoShopSaveMeTimes(Category);
            AngryChefGame.GameVariable.IsGoToStore = true;
            GameScreen.Popup(new Screens.IAPPaymentScreen());
        }
        private void OnPropertyUsed(PurchasedProperty property)
        {
            int shieldCount=0;
            // For orders that contain "IAPProperty", the count is made from the digits in the name
            // joined together. For example, "Shield x25" gives 25, but "3 packs of 10" gives 310.
            // A name with no digits makes int.Parse throw.
            if(property.Order.Contains("IAPProperty"))
            {
                var match = System.Text.RegularExpressions.Regex.Replace(property.Name, "[^0-9]", "");
                shieldCount+=int.Parse(match);
            }
            else
            {
                foreach(var goods in property.GoodsList)
                {
                    // For other orders, the goods amounts are added up, and each amount is cast to
                    // int.
                    shieldCount+=(int)goods.Amount;
                }
            }
            AngryChefGame.Settings.BuyShieldCount+=shieldCount;
            AngryChefGame.Settings.TotalShieldCount+=shieldCount;
            // This saves the updated shield counts.
            StateHelper.SetSetting();
        }

    }
}
