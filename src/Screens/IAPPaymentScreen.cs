using System;
using System.ComponentModel;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using AEMobile.Android.GameFramework;
using AEMobile.Android.GameFramework.UI;
using AEMobile.Android.GameFramework.UI.Control;
using AEMobile.Android.GameFramework.XNA;
using AEMobile.Android.GameFramework.XNA.Effects;
using AngryChef.Bases;
using AngryChef.Common;
using AngryChef.Helpers;

namespace AngryChef.Screens
{
    /// <summary>
    /// The shop, popped up over the pause, finish, get-shield and save-me screens. It offers a few
    /// packs of shields; a tap on a pack asks the billing service to buy it. A bought pack is
    /// credited by AngryChefGame.OnPropertyUsed, which the billing service calls while the shop
    /// is still on top. The shop then closes, as does its close button or the back key, and
    /// raises IsWP8Activated so the screen that opened it handles the return from the store.
    /// </summary>
    public class IAPPaymentScreen : GameScreen
    {
        /// <summary>
        /// The shield count of each pack. A pack's product name is "shield" and its count, since
        /// the purchase handlers take the count from the digits in the name.
        /// </summary>
        static readonly int[] ShieldPacks = new int[] { 5, 10, 20 };

        ContentManager contentManager;

        public IAPPaymentScreen()
        {
            this.Orientation = DisplayOrientation.Portrait;
        }

        protected override void LoadContent()
        {
            contentManager = new ContentManager((Context as AngryChefGame).Services, "Content");
            this.BackKeyPressed += new EventHandler<CancelEventArgs>(IAPPaymentScreen_BackKeyPressed);

            AddChild(new Background { Image = contentManager.Load<Texture2D>(Resources.T_COMMON_MASK), Scale = AngryChefGame.MaskScale });

            AddChild(new Label()
            {
                Position = new Vector2(17, 235),
                Background = contentManager.Load<Texture2D>(Resources.T_SAVE_LB_GETMORE)
            });
            AddChild(new Label()
            {
                Position = new Vector2(67, 250),
                Color = new Color(111, 68, 46),
                Font = Get<SpriteFont>("Shared", "Cooper20"),
                Text = "Get more shields"
            });

            // One row per pack, 70 apart: the shield, its count and the buy button.
            for (int i = 0; i < ShieldPacks.Length; i++)
            {
                string productName = "shield" + ShieldPacks[i];
                float y = 300 + i * 70;

                AddChild(new Label()
                {
                    Position = new Vector2(62, y + 10),
                    Background = contentManager.Load<Texture2D>(Resources.T_PLAY_SHIELD_LIVE),
                    Scale = 0.4f
                });
                AddChild(new Label()
                {
                    Position = new Vector2(112, y + 15),
                    Color = new Color(111, 68, 46),
                    Font = Get<SpriteFont>("Shared", "Cooper20"),
                    Text = ShieldPacks[i] + " shields"
                });

                var btn_buy = new MyButtonBase()
                {
                    Background = contentManager.Load<Texture2D>(Resources.T_SAVE_BTN_GETMORE),
                    BackgroundOn = contentManager.Load<Texture2D>(Resources.T_SAVE_BTN_GETMORE_ON),
                    Position = new Vector2(245, y)
                };
                btn_buy.Released += new EventHandler<TouchEventArgs>((sender, e) => Purchase(productName));
                AddChild(btn_buy);
            }

            var btn_close = new MyButtonBase()
            {
                Background = contentManager.Load<Texture2D>(Resources.T_SETTING_CLOSE),
                BackgroundOn = contentManager.Load<Texture2D>(Resources.T_SETTING_CLOSE_PRESS),
                Position = new Vector2(414, 223)
            };
            btn_close.Released += new EventHandler<TouchEventArgs>(btn_close_Released);
            AddChild(btn_close);

            base.LoadContent();
        }

        public override void UnloadContent()
        {
            contentManager.Unload();
            base.UnloadContent();
        }

        /// <summary>
        /// The activity keeps the cover off while the purchase is handled. Whether or not the
        /// pack was paid for, the shop closes when the billing service answers.
        /// </summary>
        void Purchase(string productName)
        {
            (Microsoft.Xna.Framework.Game.Activity as AngryChefActivity).isInAppHandling = true;
            GameService.Purchase(productName, Purchase_Completed);
        }

        void Purchase_Completed(GameServiceResult result)
        {
            (Microsoft.Xna.Framework.Game.Activity as AngryChefActivity).isInAppHandling = false;
            BackToScreen();
        }

        void btn_close_Released(object sender, TouchEventArgs e)
        {
            BackToScreen();
        }

        void IAPPaymentScreen_BackKeyPressed(object sender, CancelEventArgs e)
        {
            AudioHelper.PlayBackKeySound();
            BackToScreen();
        }

        void BackToScreen()
        {
            AngryChefGame.GameVariable.IsWP8Activated = true;
            ExitScreen(new AEFadeEffect(TimeSpan.FromSeconds(0.5), 0.0f));
        }
    }
}
