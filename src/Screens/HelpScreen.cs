/*
 * Shows the help pages in one of two modes chosen at construction. In touch-exit mode it shows a
 * single background and a contact-us button, and any release closes the screen. Otherwise it
 * builds side-by-side page layers with next, back and menu buttons. Buttons and horizontal drags
 * only set a slide direction and record the index of the page currently at x = 0; Update then
 * steps every layer until the neighbouring page reaches x = 0. The back key and the menu buttons
 * close the screen with a half-second fade.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using AngryChef.Helpers;
using AngryChef.Bases;
using AngryChef.Common;
using AEMobile.Android.GameFramework;
using AEMobile.Android.GameFramework.Audio;
using AEMobile.Android.GameFramework.UI;
using AEMobile.Android.GameFramework.Graphic;
using AEMobile.Android.GameFramework.UI.Control;
using AEMobile.Android.GameFramework.XNA;
using AEMobile.Android.GameFramework.XNA.Effects;
using AEMobile.Android.GameFramework.XNA.Graphics;
using AEMobile.Android.GameFramework.Input;
using AEMobile.Android.GameFramework.XNA.UI;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;
namespace AngryChef.Screens {
	public class  HelpScreen :GameScreen{
		const int HelpCount = 2;
		ResourcesHelper resources;
		Dictionary<string, Texture2D> helpTexture;
		bool IsTouchExit = false;
		/// <summary>
		/// In touch-exit mode, 1 picks help_bg1 and any other value picks help_bg2.
		/// </summary>
		int ShowBgIndex;
		/// <summary>
		/// leftMove brings the next page in and rightMove the previous one. They are only set when
		/// lyr_helps exists, so Update never reaches the null timeHelper of touch-exit mode.
		/// </summary>
		bool leftMove = false;
		bool rightMove = false;
		/// <summary>
		/// Allows one slide per touch: HandleInput clears it after acting on a drag and sets it
		/// again only once no finger is down.
		/// </summary>
		bool IsTouch;
		public HelpScreen (bool isTouchExit,int showBgIndex):base ()
		{
			Orientation = Microsoft.Xna.Framework.DisplayOrientation.Portrait;
			resources = new ResourcesHelper (this);
			IsTouchExit = isTouchExit;
			ShowBgIndex = showBgIndex;
		}


		public override void Initialize ()
		{
			// Only horizontal drags are reported, and HandleInput turns them into page slides.
			EnabledGestures =GestureType.HorizontalDrag;
			base.Initialize ();
		}

		Layer[] lyr_helps;
		/// <summary>
		/// Index of the page at x = 0 when a slide starts, or -1 when idle. Update stops the slide
		/// once page whichHelpShow+1 or whichHelpShow-1 reaches x = 0.
		/// </summary>
		int whichHelpShow;
		TimeHelper timeHelper;
		protected override void LoadContent ()
		{
			helpTexture = resources.LoadResources (Context);
			BackKeyPressed += HelpScreen_BackKeyPressed;

			// Touch-exit mode: one static page, closed by any release through HelpScreen_Released.
			if (IsTouchExit) {
				Released+=HelpScreen_Released ;

				if (ShowBgIndex == 1) {
					AddChild (new Background()
						{Image=helpTexture["help_bg1"]});
				} else {
					AddChild (new Background()
						{Image=helpTexture["help_bg2"]});
				}
				MyButtonBase btn_contactus = new ContactUsButtonBase (helpTexture)
				{ Position =new Vector2(378,-5)};
				AddChild (btn_contactus);
			} else {
				// Paged mode, where timeHelper gates how often Update steps a slide.
				timeHelper = new TimeHelper (0.03f);
				whichHelpShow = -1;

				lyr_helps = new Layer[ HelpCount];
				for (int i = 0; i < lyr_helps.Length; i++) {
					lyr_helps [i] = new Layer ();
					// Page i starts at x = 480 * i, so with two pages the second waits off-screen
					// at 480 until it is slid in.
					lyr_helps [i].Position = new Vector2 (480 * i, 0);

					AddChild (lyr_helps [i]);
				}
				Label[] lbs = new Label[HelpCount];
				for (int i = 0; i < lbs.Length; i++) {
					lbs [i] = new Label ();
					lbs [i].Background = helpTexture [string.Format ("help_bg{0}", i + 1)];
					lbs [i].Position = Vector2.Zero;
					lyr_helps [i].AddChild (lbs [i]);
				}
				Label[] lbs_version = new Label[HelpCount];
				for (int i = 0; i < lbs_version.Length; i++) {
					lbs_version [i] = new Label ();
					lbs_version [i].Font = Get<SpriteFont> ("Shared", "f_main");
					lbs_version [i].Text =  string.Format("Version: {0}", EnvironmentInformation.AppVersion);
					lbs_version [i].Color = Color.Black;
					lbs_version [i].Position = new Vector2 (250, 765);
					lyr_helps [i].AddChild (lbs_version [i]);
				}

				MyButtonBase[] btns_contactus = new MyButtonBase[HelpCount];
				for (int i = 0; i < btns_contactus.Length; i++) {
					btns_contactus[i] = new ContactUsButtonBase (helpTexture);
					btns_contactus[i].Position =new Vector2(378,-5);
					lyr_helps [i].AddChild (btns_contactus[i]);
				}

				// There is one fewer next button than pages, and they go on every page but the
				// last. Each is named by its page index, which btn_nexts_Released compares against
				// the last page index.
				MyButtonBase[] btn_nexts = new MyButtonBase[HelpCount - 1];
				for (int i = 0; i < btn_nexts.Length; i++) {
					btn_nexts [i] = new MyButtonBase ();
					btn_nexts [i].Name = i.ToString();
					btn_nexts [i].Background = resources.contentManager.Load<Texture2D> (Resources.T_HELP_BUTTON_NEXT);
					btn_nexts [i].BackgroundOn = resources.contentManager.Load<Texture2D> (Resources.T_HELP_BUTTON_NEXT_ON);
					btn_nexts [i].Position = new Vector2 (405, 334);
					btn_nexts [i].ClickBounds =new Rectangle(355,284,174,204);
					btn_nexts [i].Released += btn_nexts_Released;
					lyr_helps [i].AddChild (btn_nexts [i]);
				}

				// Back buttons go on every page but the first, hence index i+1.
				MyButtonBase[] btn_backs = new MyButtonBase[HelpCount -1 ];
				for (int i = 0; i < btn_backs.Length; i++) {
					btn_backs [i] = new MyButtonBase ();
					btn_backs [i].Background = resources.contentManager.Load<Texture2D> (Resources.T_HELP_BUTTON_BACK);
					btn_backs [i].BackgroundOn = resources.contentManager.Load<Texture2D> (Resources.T_HELP_BUTTON_BACK_ON);
					btn_backs [i].Position = new Vector2 (0, 334);
					btn_backs [i].ClickBounds =new Rectangle(-50,284,174,204);
					btn_backs [i].Released += btn_backs_Released;
					lyr_helps [i+1].AddChild (btn_backs [i]);
				}
				// The first menu button sits at the left of the first page and the second at the
				// right of the last page, with click bounds shifted to match.
				MyButtonBase[] btn_menus = new MyButtonBase[2];
				for (int i = 0; i < btn_menus.Length  ; i++) {
					btn_menus [i] = new MyButtonBase ();
					btn_menus [i].Background = resources.contentManager.Load<Texture2D> (Resources.T_HELP_BUTTON_MENU);
					btn_menus [i].BackgroundOn = resources.contentManager.Load<Texture2D> (Resources.T_HELP_BUTTON_MENU_ON);
					btn_menus [i].Position = i == 0 ? new Vector2 (5, 350) : new Vector2 (390, 345);
					btn_menus [i].Scale = 0.8f;

					btn_menus [i].ClickBounds =i == 0 ?new Rectangle(-45,300,204,204):new Rectangle(340,295,204,204);
					btn_menus [i].Released += btn_menus_Released;
					lyr_helps [i==0?0:lyr_helps.Length-1].AddChild (btn_menus [i]);
				}
			}
			AngryChefActivity.show ();
			AngryChefActivity.setAdPositionBottom ((Context as AEGame).Graphics.PreferredBackBufferHeight);
			base.LoadContent ();
		}

		void btn_backs_Released (object sender, TouchEventArgs e)
		{
			e.Cancel=true;

			// Starts a rightward slide from whichever page after the first is at x = 0. Mid-slide
			// no page is exactly at 0, so nothing happens.
			for (int i = 1; i < lyr_helps.Length; i++) {
				if (lyr_helps [i].Position.X == 0) {
					whichHelpShow = i;
					rightMove = true;
					break;
				}
			}
		}

		void btn_nexts_Released (object sender, TouchEventArgs e)
		{
			e.Cancel = true;
			// A next button whose name equals the last page index closes the screen. Any other
			// starts a leftward slide from the page at x = 0, searching every page except the
			// last.
			if ((sender as  Button).Name==( lyr_helps.Length-1).ToString()) {
				ExitScreen (new AEFadeEffect (TimeSpan.FromSeconds (0.5), 0));
			}
			else{
				for (int i = 0; i < lyr_helps.Length-1; i++) {
					if (lyr_helps [i].Position.X == 0) {
						whichHelpShow = i;
						leftMove = true;
						break;
					}
				}
			}
		}

		void btn_menus_Released (object sender, TouchEventArgs e)
		{
			ExitScreen (new AEFadeEffect (TimeSpan.FromSeconds (0.5), 0));
		}

		void HelpScreen_Released (object sender, TouchEventArgs e)
		{
			ExitScreen (new AEFadeEffect (TimeSpan.FromSeconds (0.5), 0));
			// Leaving this mode also clears the boss-music, running-sound and obstacle-music flags
			// on the shared player variables.
			AngryChefGame.PlayerVariable.IsPlayBossMusic = false;
			AngryChefGame.PlayerVariable.IsPlayRunningSound = false;
			AngryChefGame.PlayerVariable.IsPlayObstacleMusic = false;
		}

		void HelpScreen_AllReleased (object sender, TouchEventArgs e)
		{
			e.Cancel = true;
			if (lyr_helps [lyr_helps.Length - 1].Position.X == 0) {
				ExitScreen (new AEFadeEffect (TimeSpan.FromSeconds (0.5), 0));
			} else {
				leftMove = true;

			}
		}

		void HelpScreen_BackKeyPressed (object sender, System.ComponentModel.CancelEventArgs e)
		{
			AudioHelper.PlayBackKeySound ();
			ExitScreen (new AEFadeEffect (TimeSpan.FromSeconds (0.5), 0));

		}

		public override void UnloadContent ()
		{
			resources.UnloadResources ();
			base.UnloadContent ();
		}

		public override void Update (TimeSpan elapsedTime, TimeSpan totalTime)
		{

			// If both flags are set, the left slide wins, because this block clears rightMove
			// before the right-slide check runs.
			if (leftMove) {
				rightMove = false;
				if (timeHelper.Run (elapsedTime)) {
					// Each step moves every layer by a fifth of its width. For 480-wide layers
					// that is 96 per step, so page 1 goes 480, 384, 288, 192, 96, 0 in five steps;
					// the stop test needs an exact 0.
					for (int i = 0; i < lyr_helps.Length; i++)
						lyr_helps [i].Position -= new Vector2(lyr_helps[i].Width / 5, 0);
					if (lyr_helps [whichHelpShow + 1].Position.X  == 0) {
						leftMove = false;
						whichHelpShow = -1;
					}
				}
			}
			if (rightMove) {
				leftMove = false;
				if (timeHelper.Run (elapsedTime)) {
					for (int i = 0; i < lyr_helps.Length; i++)
						lyr_helps [i].Position +=new Vector2(lyr_helps[i].Width/5,0);
					
					// Stops once the previous page is back at x = 0, then marks the screen idle
					// with -1.
					if (lyr_helps [whichHelpShow-1].Position.X == 0) {
						rightMove = false;
						whichHelpShow = -1;
					}
				}
			}

			base.Update (elapsedTime, totalTime);
		}

		public override bool HandleInput (AEMobile.Android.GameFramework.Input.InputState input)
		{
			// No touches means the last finger has lifted, so a new drag may trigger a slide.
			if (input.TouchState.Count == 0) {
				IsTouch=true;
			}

			// lyr_helps is null in touch-exit mode, so drags are ignored there.
			if (IsTouch && lyr_helps != null) {
				for (int i = 0; i < input.Gestures.Count; i++) {
					GestureSample gs = input.Gestures [i];
					switch (gs.GestureType) {
					case GestureType.HorizontalDrag:
						// A negative delta (finger moving left) slides to the next page from any
						// page but the last; a positive delta slides back from any page but the
						// first. IsTouch is cleared either way, so the rest of that drag is
						// ignored.
						if (gs.Delta.X < 0) {//左向滑动
							for (int j = 0; j < lyr_helps.Length-1; j++) {
								if (lyr_helps [j].Position.X == 0) {
									whichHelpShow = j;
									leftMove = true;
									break;
								}
							}
							IsTouch = false;
						
						} else if (gs.Delta.X > 0) {//右向滑动
							for (int j = 1; j < lyr_helps.Length; j++) {
								if (lyr_helps [j].Position.X == 0) {
									whichHelpShow = j;
									rightMove = true;
									break;
								}
							}
							IsTouch = false;

						} 
						break;
					default:
						break;
					}
				}
			}

			return base.HandleInput (input);
		}

		public override void Draw (AESpriteBatch spriteBatch, TimeSpan elapsedTime, TimeSpan totalTime)
		{
			base.Draw (spriteBatch, elapsedTime, totalTime);

		}
			
	}
}
