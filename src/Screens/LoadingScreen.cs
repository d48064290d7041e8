/*
 * Shows a loading page while play resources load, then hands over to the play screen. The first
 * Update starts loading. While the game's background content reports progress below 1, a running
 * chef and its dust move across the screen and the running sound plays once. Two copies of the bar
 * image scroll as a loop once the screen has fully faded in. After 2000 ms of accumulated frame
 * time, it sets a resume flag from the focused screen name and navigates to PlayScreen.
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
using AEMobile.Android.GameFramework.Sprite;
using AEMobile.Android.GameFramework.XNA.UI;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;

namespace AngryChef.Screens {
	public class  LoadingScreen :GameScreen{
		/// <summary>
		/// Milliseconds summed over Update calls; this drives both the chef position and the 2000
		/// ms hand-over.
		/// </summary>
		double loadingTime;
		bool IsStartLoad=false;
		ResourcesHelper resources;
		Dictionary<string, Texture2D> loadingTexture;
		UserSprite loadingSprite;
		UserSprite dustSprite;
		Label lb_left_bar ;
		Label lb_right_bar ;
		Label loading_bar_bg ;
		public LoadingScreen ():base ()
		{
			Orientation = Microsoft.Xna.Framework.DisplayOrientation.Portrait;
			resources = new ResourcesHelper (this);
		}


		protected override void LoadContent ()
		{
			loadingTexture = resources.LoadResources (Context);

			loading_bar_bg = new Label{Background = loadingTexture ["loading_bar_bg"], Position =new Vector2(60,344.5f)};
			AddChild (loading_bar_bg);
			// The two bar copies start 454 apart, at -454 and 0, so together they cover the track.
			// Both stay hidden until the fade-in ends.
			lb_left_bar =new Label {
				Background = loadingTexture ["loading_bar"], Position = new Vector2 (-454, 344.5f), Opacity =0,Visible=false
			};
			AddChild (lb_left_bar );
			lb_right_bar =new Label {
				Background = loadingTexture ["loading_bar"], Position = new Vector2 (0, 344.5f),Opacity =0,Visible=false
			};
			AddChild (lb_right_bar);
			AddChild (new Label () { Background = loadingTexture ["loading_bg"],Position=Vector2.Zero });
			// 277777 ticks is about 27.8 ms per frame; the chef sheet has 7 by 2 frames and the
			// dust sheet 7 by 1.
			loadingSprite = new MyUserSpriteBase (loadingTexture ["running_left"], 
			                                      new Point (7, 2)) { IsFrameLoop = true, TimeSpanPerFrame =TimeSpan.FromTicks (277777L), Position = new Vector2(-60,300),
				MirrorEffect=Microsoft.Xna.Framework.Graphics.SpriteEffects.FlipHorizontally
			};
			dustSprite = new MyUserSpriteBase (loadingTexture ["running_left_dust"], 
			                                   new Point (7, 1)) { IsFrameLoop = true, TimeSpanPerFrame = TimeSpan.FromTicks (277777L), Position = new Vector2(-60,300),
				MirrorEffect=Microsoft.Xna.Framework.Graphics.SpriteEffects.FlipHorizontally
			};

			BackKeyPressed += LoadingScreen_BackKeyPressed;
			AngryChefActivity.show ();//activity show
			AngryChefActivity.setAdPositionBottom ((Context as AEGame).Graphics.PreferredBackBufferHeight);

			base.LoadContent ();
		}

		/// <summary>
		/// Leaving mid-load stops the running sound and unloads play resources before returning to
		/// the menu.
		/// </summary>
		void LoadingScreen_BackKeyPressed (object sender, System.ComponentModel.CancelEventArgs e)
		{
			AngryChef.Helpers.AudioHelper.PlayBackKeySound ();
			AudioHelper.StopChefRunning ();
			resources.UnloadPlayResources ();
			Navigate (new MenuScreen (true));
		}

		public override void UnloadContent ()
		{
			resources.UnloadResources ();
			base.UnloadContent ();
		}

		void MoveProgressBar(float dt)
		{
			// Bars move 50 px per second. When one passes x = 454 it is placed 454 behind the
			// other; for example, right at 455 with left at 1 becomes -453, so the two stay end to
			// end.
			float distance =dt*50;
			lb_left_bar.Position +=new Vector2(distance,0);
			lb_right_bar.Position  +=new Vector2(distance,0);

			if (lb_left_bar.Position .X > 454)
				lb_left_bar.Position  = lb_right_bar.Position -new Vector2(454,0) ;
			if (lb_right_bar.Position .X > 454)
				lb_right_bar.Position =  lb_left_bar.Position -new Vector2(454,0);

		}

		bool IsPlayChefSound=false;
		public override void Update (TimeSpan elapsedTime, TimeSpan totalTime)
		{
			
			// The bars follow the screen fade: they are hidden below 0.99 opacity and otherwise
			// take the screen's opacity. MoveProgressBar runs only once that opacity is exactly 1.
			if (Opacity < 0.99f) {
				lb_left_bar.Visible = false;
				lb_right_bar.Visible = false;
			}else{
				lb_left_bar.Visible = true;
				lb_right_bar.Visible = true;
				lb_left_bar.Opacity=Opacity;
				lb_right_bar.Opacity=Opacity;
			}
			if (IsStartLoad) {
				if ((Context as AngryChefGame).BackgroundContent.Progress != 1.0f) {
					if(IsPlayChefSound==false){
						AngryChef.Helpers.AudioHelper.PlayChefRunning ();
						IsPlayChefSound=true;
					}
					// The chef moves 340 px from x = 60 over 2000 ms, so at 1000 ms it is at 230.
					loadingSprite.Position = new Vector2 (60 + 340 * (float)(loadingTime / 2000), 308);
					dustSprite.Position = new Vector2 (60 + 340 * (float)(loadingTime / 2000), 308);
					loadingSprite.Update (elapsedTime, totalTime);
					dustSprite.Update (elapsedTime, totalTime);
				}

				if (lb_left_bar.Opacity == 1)
					MoveProgressBar ((float)elapsedTime.TotalSeconds);
			}

			// Loading starts on the first frame only. Errors from the shared resources are
			// discarded so that the play resources still load.
			if (IsStartLoad == false) {
				IsStartLoad =true;

				try	{resources.LoadSharedResources ();}catch{};
				resources.LoadPlayResources ();
			}

			loadingTime += elapsedTime.TotalMilliseconds;
			if (loadingTime > 2000) {
				// Sets the flag matching the screen that had focus; names not listed set nothing.
				switch (AngryChefGame.GameVariable.FocusScreen) {
				case "PlayScreen":
				case "PauseScreen":
				case "GetShieldScreen":
					AngryChefGame.GameVariable.Pause =true;
					break;
				case "FinishScreen":
					AngryChefGame.GameVariable.Finish =true;
					break;
				case "SaveMeScreen":
					AngryChefGame.GameVariable.SaveMe =true;
					break;
				default:
					break;
				}

				AngryChef.Helpers.AudioHelper.StopChefRunning ();
				Navigate (new PlayScreen (elapsedTime, totalTime) { Opacity = 0 }, new AEFadeEffect (TimeSpan.FromSeconds (0.5), 1));

			}

			base.Update (elapsedTime, totalTime);

		}





		public override void Draw (AESpriteBatch spriteBatch, TimeSpan elapsedTime, TimeSpan totalTime)
		{

			
			base.Draw (spriteBatch, elapsedTime, totalTime);
			// The sprites are not children, so they are drawn here in their own batch after base,
			// once loading has started.
			if (IsStartLoad) {
				spriteBatch.Begin ();
				loadingSprite.Draw (spriteBatch, elapsedTime, totalTime);
				dustSprite.Draw (spriteBatch, elapsedTime, totalTime);
				spriteBatch.End ();
			}

		}

	}
}
