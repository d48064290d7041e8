/*
 * Animates the play screen's decorative background: twinkling stars, drifting clouds and swimming
 * jellyfish, each kind in two groups that SetProperty builds on demand as children of this 480×800
 * layer. Each group keeps its sprites in a list, plus per-sprite state in parallel arrays that
 * share the list's indexes. Update advances every group whose list is non-null, each frame, while
 * the game is Playing and the layer is visible. Cloud and jellyfish motion is scaled by frame time
 * and by the size of the player sprite's vertical direction. RemoveCategory only flags a cloud
 * group; Update then fades it out and RemoveSprite detaches it.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using AEMobile.Android.GameFramework;
using AEMobile.Android.GameFramework.UI;
using AEMobile.Android.GameFramework.XNA.Graphics;
using AEMobile.Android.GameFramework.Sprite;
using AngryChef.Enums;
using AngryChef.Screens;
using AngryChef.Bases;
using AngryChef.Common;
using AngryChef.Helpers;

namespace AngryChef.Sprites
{
	public class AdornmentSprite : Layer
	{
		private PlayScreen PlayScreen;
		/// <summary>
		/// Owned by this layer alone, so UnloadContent can unload exactly the textures loaded for
		/// these sprites.
		/// </summary>
		private ContentManager contentManager;
		/// <summary>
		/// Absolute value of the player sprite's direction Y, refreshed each Update. It multiplies
		/// cloud and jellyfish movement, so 0.5 halves their speed and 0 freezes them; stars ignore
		/// it.
		/// </summary>
		private float DeltaDirection;

		#region Category

		/// <summary>
		/// Last category passed to SetProperty; only used to pick the switch branch there.
		/// </summary>
		private AdornmentCategory Category;

		#endregion

		#region Star1

		/// <summary>
		/// Three star sprites; every array in this group has length 3, and index i belongs to
		/// us_Star1[i]. A star waits until its elapsed counter DelayTimeForStartShineStar1 passes
		/// StartShineStar1. It then fades in by OpacityDelta1 per frame while IsAddOpacity1 is set,
		/// holds at full for ContinuedShineTime1 seconds, fades out and starts over.
		/// </summary>
		private List<MyUserSpriteBase> us_Star1;
		private float[] DelayTimeForStartShineStar1;
		private float[] StartShineStar1;
		private Boolean[] IsStarInitThisTime1;
		private float[] ContinuedShineTime1;
		private float[] DelayTimeForContinuedShineTime1;
		private Boolean[] IsAddOpacity1;
		private float[] OpacityDelta1;
		private float[] RotationDelta1;
		private float[] StarScale1;

		#endregion

		#region Star2

		/// <summary>
		/// Same cycle and array layout as Star1, with the stars placed over a taller band (Y
		/// 150–500).
		/// </summary>
		private List<MyUserSpriteBase> us_Star2;
		private float[] DelayTimeForStartShineStar2;
		private float[] StartShineStar2;
		private Boolean[] IsStarInitThisTime2;
		private float[] ContinuedShineTime2;
		private float[] DelayTimeForContinuedShineTime2;
		private Boolean[] IsAddOpacity2;
		private float[] OpacityDelta2;
		private float[] RotationDelta2;
		private float[] StarScale2;

		#endregion

		#region Jelyfish1

		/// <summary>
		/// Three jellyfish that move on every frame; IsJellyfishMoveLeft1, JellyfishSpeed1 and
		/// JellyfishDirection1 are indexed like us_Jellyfish1.
		/// </summary>
		private List<MyUserSpriteBase> us_Jellyfish1;
		private bool[] IsJellyfishMoveLeft1;
		private float[] JellyfishSpeed1;
		private Vector2[] JellyfishDirection1;

		#endregion

		#region Jelyfish2

		/// <summary>
		/// Jellyfish that appear after a random delay, swim while shown, stay fully visible for
		/// 20–50 s, then fade and respawn; the timer and flag arrays below follow us_Jellyfish2's
		/// indexes.
		/// </summary>
		private List<MyUserSpriteBase> us_Jellyfish2;
		private bool[] IsJellyfishMoveLeft2;
		private float[] JellyfishSpeed2;
		private Vector2[] JellyfishDirection2;
		/// <summary>
		/// Largest Y for a respawned Jellyfish1: 450 while a Jellyfish2 group exists, otherwise
		/// 280.
		/// </summary>
		private float PositionYLevel;
		private float[] DelayTimeForSartShowJellyfish2;
		private float[] StartShowJellyfish2;
		private float[] DelayTimeForContinuedShowJellyfish2;
		private float[] ContinuedShowJellyfish2;
		private Boolean[] IsAddJellyfishOpacity2;
		private Boolean[] IsJellyfishInitThisTime2;

		#endregion

		#region Cloud1

		private List<MyUserSpriteBase> us_Cloud1;
		/// <summary>
		/// Chosen once in MyInitialize and shared by both cloud groups, so Cloud1 and Cloud2 always
		/// drift the same way and wrap at the same edges.
		/// </summary>
		private bool IsCloudMoveLeft;
		private float[] CloudSpeed1;
		private Vector2 CloudDirection1;

		#endregion

		#region Cloud2

		private List<MyUserSpriteBase> us_Cloud2;
		private float[] CloudSpeed2;
		private Vector2 CloudDirection2;

		#endregion

		public float BackgroundDownDistance;

		/// <summary>
		/// These init flags are set by SetProperty once the matching group is built; nothing in
		/// this class sets them back to false.
		/// </summary>
		public bool IsCloudInit1;
		public bool IsCloudInit2;

		/// <summary>
		/// Set by RemoveCategory and cleared by Update once the group has faded and been removed.
		/// If no group exists the flag stays set, so a group created later starts fading at once.
		/// </summary>
		public bool RemoveCloud1;
		public bool RemoveCloud2;

		public bool IsJellyfishInit1;
		public bool IsJellyfishInit2;

		public bool IsStarInit1;
		public bool IsStarInit2;

		// Constructor
		public AdornmentSprite(PlayScreen playScreen)
		{
			PlayScreen = playScreen;
			// Takes the game's service provider, so PlayScreen.Context must be an AngryChefGame;
			// otherwise the as-cast yields null and reading Services throws.
			contentManager = new ContentManager((PlayScreen.Context as AngryChefGame).Services, "Content");

			MyInitialize();
		}

		private void MyInitialize()
		{
			// Full-screen portrait layer at the origin; the 42 and 438 edges used by Update sit 42
			// px inside this 480 width.
			Height = 800;
			Width = 480;
			Position = Vector2.Zero;

			IsCloudMoveLeft = GetLeftOrRight();
		}

		/// <summary>
		/// Returns true when the drawn number is even. It picks the cloud direction and the sign of
		/// each star's spin.
		/// </summary>
		private Boolean GetLeftOrRight()
		{
			if (RandomManager.Current.Next(20) % 2 == 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		# region SetProperty

		/// <summary>
		/// Removes the sprite.
		/// </summary>
		/// <param name="category">Category.</param>
		private void RemoveSprite(AdornmentCategory category)
		{
			// Detaches every sprite of the group from the layer and nulls its list, which is what
			// makes Update skip the group. The group's per-sprite arrays are left as they are. A
			// group that is already null is ignored.
			switch (category)
			{
				case AdornmentCategory.Star1:
					if (us_Star1.IsNotNull())
					{
						for (int i = 0; i < us_Star1.Count; i++)
						{
							RemoveChild(us_Star1[i]);
						}
						us_Star1 = null;
					}
					break;
				case AdornmentCategory.Star2:
					if (us_Star2.IsNotNull())
					{
						for (int i = 0; i < us_Star2.Count; i++)
						{
							RemoveChild(us_Star2[i]);
						}
						us_Star2 = null;
					}
					break;
				case AdornmentCategory.Cloud1:
					if (us_Cloud1.IsNotNull())
					{
						for (int i = 0; i < us_Cloud1.Count; i++)
						{
							RemoveChild(us_Cloud1[i]);
						}
						us_Cloud1 = null;
					}
					break;
				case AdornmentCategory.Cloud2:
					if (us_Cloud2.IsNotNull())
					{
						for (int i = 0; i < us_Cloud2.Count; i++)
						{
							RemoveChild(us_Cloud2[i]);
						}
						us_Cloud2 = null;
					}
					break;
				case AdornmentCategory.Jellyfish1:
					if (us_Jellyfish1.IsNotNull())
					{
						for (int i = 0; i < us_Jellyfish1.Count; i++)
						{
							RemoveChild(us_Jellyfish1[i]);
						}
						us_Jellyfish1 = null;
					}
					break;
				case AdornmentCategory.Jellyfish2:
					if (us_Jellyfish2.IsNotNull())
					{
						for (int i = 0; i < us_Jellyfish2.Count; i++)
						{
							RemoveChild(us_Jellyfish2[i]);
						}
						us_Jellyfish2 = null;
					}
					break;
			}
		}

		/// <summary>
		/// Sets the property.
		/// </summary>
		/// <param name="category">Category.</param>
		public void SetProperty(AdornmentCategory category)
		{
			Category = category;
			// Builds one group per call: it loads textures through this layer's ContentManager,
			// adds each sprite as a child, randomizes timing, speed and start position, then
			// raises the group's init flag. Other categories hit default and do nothing.
			switch (Category)
			{
				case AdornmentCategory.Star1:
					us_Star1 = new List<MyUserSpriteBase>();
					// Arrays are fixed at three, matching the three position bands assigned after
					// the loop.
					StartShineStar1 = new float[3];
					DelayTimeForStartShineStar1 = new float[3];
					IsStarInitThisTime1 = new Boolean[3];
					// Stars start in the fade-in phase with Opacity 0, so nothing shows until the
					// first start delay passes.
					IsAddOpacity1 = new Boolean[] { true, true, true };
					ContinuedShineTime1 = new float[3];
					DelayTimeForContinuedShineTime1 = new float[3];
					OpacityDelta1 = new float[3];
					RotationDelta1 = new float[3];
					StarScale1 = new float[3];
					for (int i = 0; i < 3; i++)
					{
						// Per-star random cycle: hold 0.3–3 s at full, first appear after 2–6 s, a
						// fade step of 0.01–0.1 per frame, and a spin of 80–150 frames per turn,
						// negated on a coin flip.
						ContinuedShineTime1[i] = RandomHelper.Next(RandomManager.Current, 0.3f, 3f);
						StartShineStar1[i] = RandomHelper.Next(RandomManager.Current, 2f, 6f);
						OpacityDelta1[i] = RandomHelper.Next(RandomManager.Current, 0.01f, 0.1f);
						RotationDelta1[i] = RandomHelper.Next(RandomManager.Current, 80f, 150f);
						if (GetLeftOrRight())
						{
							RotationDelta1[i] = -RotationDelta1[i];
						}
						// Scale is only applied when the star next starts shining in Update.
						StarScale1[i] = RandomHelper.Next(RandomManager.Current, 0.7f, 1.01f);

						us_Star1.Add(new MyUserSpriteBase(contentManager.Load<Texture2D>(Resources.T_PLAY_BG_STAR), new Point(1, 1), new Point(0, 0), 1, true) { Opacity = 0f });
						AddChild(us_Star1[i]);
					}
					// One star per horizontal band (80–160, 180–300, 320–400), so the three never
					// bunch together. Star2 reuses these X bands lower down.
					us_Star1[0].Position = RandomHelper.Next(RandomManager.Current, new Vector2(80, 70), new Vector2(160, 140));
					us_Star1[1].Position = RandomHelper.Next(RandomManager.Current, new Vector2(180, 70), new Vector2(300, 140));
					us_Star1[2].Position = RandomHelper.Next(RandomManager.Current, new Vector2(320, 70), new Vector2(400, 140));
					IsStarInit1 = true;
					break;
				case AdornmentCategory.Star2:
					us_Star2 = new List<MyUserSpriteBase>();
					StartShineStar2 = new float[3];
					DelayTimeForStartShineStar2 = new float[3];
					IsStarInitThisTime2 = new Boolean[3];
					IsAddOpacity2 = new Boolean[] { true, true, true };
					ContinuedShineTime2 = new float[3];
					DelayTimeForContinuedShineTime2 = new float[3];
					OpacityDelta2 = new float[3];
					RotationDelta2 = new float[3];
					StarScale2 = new float[3];
					for (int i = 0; i < 3; i++)
					{
						ContinuedShineTime2[i] = RandomHelper.Next(RandomManager.Current, 0.3f, 3f);
						StartShineStar2[i] = RandomHelper.Next(RandomManager.Current, 2f, 6f);
						OpacityDelta2[i] = RandomHelper.Next(RandomManager.Current, 0.01f, 0.1f);
						RotationDelta2[i] = RandomHelper.Next(RandomManager.Current, 80f, 150f);
						if (GetLeftOrRight())
						{
							RotationDelta2[i] = -RotationDelta2[i];
						}
						StarScale2[i] = RandomHelper.Next(RandomManager.Current, 0.7f, 1.01f);

						us_Star2.Add(new MyUserSpriteBase(contentManager.Load<Texture2D>(Resources.T_PLAY_BG_STAR), new Point(1, 1), new Point(0, 0), 1, true) { Opacity = 0f });
						AddChild(us_Star2[i]);
					}
					us_Star2[0].Position = RandomHelper.Next(RandomManager.Current, new Vector2(80, 150), new Vector2(160, 500));
					us_Star2[1].Position = RandomHelper.Next(RandomManager.Current, new Vector2(180, 150), new Vector2(300, 500));
					us_Star2[2].Position = RandomHelper.Next(RandomManager.Current, new Vector2(320, 150), new Vector2(400, 500));
					IsStarInit2 = true;
					break;
				case AdornmentCategory.Cloud1:
					us_Cloud1 = new List<MyUserSpriteBase>();
					// One sprite per cloud texture; the fixed positions below need at least three
					// textures.
					for (int i = 0; i < Resources.T_PLAY_BG_CLOUD.Length; i++)
					{
						us_Cloud1.Add(new MyUserSpriteBase(contentManager.Load<Texture2D>(Resources.T_PLAY_BG_CLOUD[i]), new Point(1, 1), new Point(0, 0), 1, true) { DelayShow = 0.01f, OpacityDelta = 0.05f, Opacity = 0f });
						AddChild(us_Cloud1[i]);
					}
					// Each Y is offset by the player's MoveDistance.Y at the moment of creation; X
					// puts one cloud into each third of the width.
					us_Cloud1[0].Position = new Vector2(RandomManager.Current.Next(50, 90), RandomManager.Current.Next(60, 70) + AngryChefGame.PlayerVariable.MoveDistance.Y);
					us_Cloud1[1].Position = new Vector2(RandomManager.Current.Next(220, 260), RandomManager.Current.Next(80, 90) + AngryChefGame.PlayerVariable.MoveDistance.Y);
					us_Cloud1[2].Position = new Vector2(RandomManager.Current.Next(390, 420), RandomManager.Current.Next(30, 40) + AngryChefGame.PlayerVariable.MoveDistance.Y);
					CloudSpeed1 = new float[us_Cloud1.Count];
					for (int i = 0; i < CloudSpeed1.Length; i++)
					{
						// Each cloud gets a speed of 4–5, so clouds in the group drift at slightly
						// different rates.
						CloudSpeed1[i] = RandomHelper.Next(RandomManager.Current, 4f, 5f);
					}
					// The configured direction's X is negated when drifting left; Y is kept.
					CloudDirection1 = new Vector2(IsCloudMoveLeft ? -Config.CloudDirection1.X : Config.CloudDirection1.X, Config.CloudDirection1.Y);
					IsCloudInit1 = true;
					break;
				case AdornmentCategory.Cloud2:
					us_Cloud2 = new List<MyUserSpriteBase>();
					for (int i = 0; i < Resources.T_PLAY_BG_CLOUD.Length; i++)
					{
						// Unlike Cloud1, these are created without the DelayShow, OpacityDelta or
						// Opacity initializers.
						us_Cloud2.Add(new MyUserSpriteBase(contentManager.Load<Texture2D>(Resources.T_PLAY_BG_CLOUD[i]), new Point(1, 1), new Point(0, 0), 1, true));
						AddChild(us_Cloud2[i]);
					}
					// Cloud2 starts queued beyond the edge it drifts in from. Moving left, cloud 1
					// sits at the right wrap point 438 + Origin.X, and clouds 0 and 2 follow
					// 160–200 px further out each, so they enter one after another. With Origin.X
					// 50 and gaps of 180 and 170, X = 488, 668 and 838. The wrap test only checks
					// the far edge, so these start positions are not snapped back.
					if (IsCloudMoveLeft)
					{
						us_Cloud2[1].Position = new Vector2(438 + us_Cloud2[1].Origin.X, RandomManager.Current.Next(20, 40) + AngryChefGame.PlayerVariable.MoveDistance.Y);
						us_Cloud2[0].Position = new Vector2(us_Cloud2[1].Position.X + RandomManager.Current.Next(160, 200), RandomManager.Current.Next(-40, -20) + AngryChefGame.PlayerVariable.MoveDistance.Y);
						us_Cloud2[2].Position = new Vector2(us_Cloud2[0].Position.X + RandomManager.Current.Next(160, 200), RandomManager.Current.Next(-100, -80) + AngryChefGame.PlayerVariable.MoveDistance.Y);
					}
					else
					{
						// Mirror image for rightward drift: cloud 1 sits at 42 − Origin.X and
						// later clouds lie further left.
						us_Cloud2[1].Position = new Vector2(42 - us_Cloud2[1].Origin.X, RandomManager.Current.Next(20, 40) + AngryChefGame.PlayerVariable.MoveDistance.Y);
						us_Cloud2[0].Position = new Vector2(us_Cloud2[1].Position.X - RandomManager.Current.Next(160, 200), RandomManager.Current.Next(-40, -20) + AngryChefGame.PlayerVariable.MoveDistance.Y);
						us_Cloud2[2].Position = new Vector2(us_Cloud2[0].Position.X - RandomManager.Current.Next(160, 200), RandomManager.Current.Next(-100, -80) + AngryChefGame.PlayerVariable.MoveDistance.Y);
					}

					CloudSpeed2 = new float[us_Cloud2.Count];
					for (int i = 0; i < CloudSpeed2.Length; i++)
					{
						// Each cloud gets 5–6, a little faster than Cloud1's 4–5.
						CloudSpeed2[i] = RandomHelper.Next(RandomManager.Current, 5f, 6f);
					}
					CloudDirection2 = new Vector2(IsCloudMoveLeft ? -Config.CloudDirection2.X : Config.CloudDirection2.X, Config.CloudDirection2.Y);
					IsCloudInit2 = true;
					break;
				case AdornmentCategory.Jellyfish1:
					{
						us_Jellyfish1 = new List<MyUserSpriteBase>();
						// Uses the first half of the jellyfish textures; Jellyfish2 takes the
						// second half. The three-entry flag array and the fixed positions require
						// that half to hold exactly three.
						for (int i = 0; i < Resources.T_PLAY_BG_JELLYFISH.Length / 2; i++)
						{
							us_Jellyfish1.Add(new MyUserSpriteBase(contentManager.Load<Texture2D>(Resources.T_PLAY_BG_JELLYFISH[i]), new Point(1, 1), new Point(0, 0), 1, true) { DelayShow = 0.1f, OpacityDelta = 0.005f, Opacity = 0f });
							AddChild(us_Jellyfish1[i]);
						}
						// Index 1 swims left; 0 and 2 swim right.
						IsJellyfishMoveLeft1 = new bool[] { false, true, false };
						us_Jellyfish1[0].Position = new Vector2(RandomManager.Current.Next(60, 80), RandomManager.Current.Next(160, 180));
						us_Jellyfish1[1].Position = new Vector2(RandomManager.Current.Next(360, 380), RandomManager.Current.Next(160, 200));
						us_Jellyfish1[2].Position = new Vector2(RandomManager.Current.Next(180, 210), RandomManager.Current.Next(180, 220));
						JellyfishSpeed1 = new float[us_Jellyfish1.Count];
						for (int i = 0; i < JellyfishSpeed1.Length; i++)
						{
							JellyfishSpeed1[i] = RandomHelper.Next(RandomManager.Current, 2f, 5f);
						}
						JellyfishDirection1 = new Vector2[us_Jellyfish1.Count];
						for (int i = 0; i < JellyfishDirection1.Length; i++)
						{
							Vector2 direction = RandomHelper.Next(RandomManager.Current, Config.JellyfishMinDirection1, Config.JellyfishMaxDirection1);
							// Update subtracts direction × speed, so the configured vector is kept
							// for left-movers and its X is mirrored for right-movers.
							JellyfishDirection1[i] = IsJellyfishMoveLeft1[i] ? direction : new Vector2(-direction.X, direction.Y);
						}
						IsJellyfishInit1 = true;
					}
					break;
				case AdornmentCategory.Jellyfish2:
					{
						us_Jellyfish2 = new List<MyUserSpriteBase>();

						// Second half of the texture array: with six textures, count is 3 and
						// indexes 3–5 are loaded.
						int count = Resources.T_PLAY_BG_JELLYFISH.Length / 2;
						JellyfishSpeed2 = new float[count];
						JellyfishDirection2 = new Vector2[count];
						DelayTimeForSartShowJellyfish2 = new float[count];
						StartShowJellyfish2 = new float[count];
						DelayTimeForContinuedShowJellyfish2 = new float[count];
						ContinuedShowJellyfish2 = new float[count];
						IsJellyfishInitThisTime2 = new Boolean[count];
						// These fixed three-entry arrays, like the positions below, require count
						// to be exactly three.
						IsAddJellyfishOpacity2 = new Boolean[] { true, true, true };
						IsJellyfishMoveLeft2 = new bool[] { false, true, true };

						for (int i = 0; i < count; i++)
						{
							us_Jellyfish2.Add(new MyUserSpriteBase(contentManager.Load<Texture2D>(Resources.T_PLAY_BG_JELLYFISH[i + count]), new Point(1, 1), new Point(0, 0), 1, true) { DelayShow = 0.1f, OpacityDelta = 0.005f, Opacity = 0f });
							AddChild(us_Jellyfish2[i]);
							// Slower than Jellyfish1 (1–3 against 2–5).
							JellyfishSpeed2[i] = RandomHelper.Next(RandomManager.Current, 1f, 3f);
							Vector2 direction = RandomHelper.Next(RandomManager.Current, Config.JellyfishMinDirection2, Config.JellyfishMaxDirection2);
							JellyfishDirection2[i] = IsJellyfishMoveLeft2[i] ? direction : new Vector2(-direction.X, direction.Y);
							// First appearance after 0.5–3 s; once fully visible, the sprite stays
							// so for 20–50 s before fading.
							StartShowJellyfish2[i] = RandomHelper.Next(RandomManager.Current, 0.5f, 3f);
							ContinuedShowJellyfish2[i] = RandomHelper.Next(RandomManager.Current, 20f, 50f);
						}
						us_Jellyfish2[0].Position = new Vector2(RandomManager.Current.Next(60, 80), RandomManager.Current.Next(230, 280));
						us_Jellyfish2[1].Position = new Vector2(RandomManager.Current.Next(360, 380), RandomManager.Current.Next(250, 300));
						us_Jellyfish2[2].Position = new Vector2(RandomManager.Current.Next(180, 210), RandomManager.Current.Next(270, 320));
						IsJellyfishInit2 = true;
					}
					break;
				default:
					break;
			}
		}

		#endregion

		public override void UnloadContent()
		{
			// Clear runs before the ContentManager unloads, so the sprites are dropped before
			// their textures are released; base cleanup comes last.
			Clear();
			contentManager.Unload();
			base.UnloadContent();
		}

		/// <summary>
		/// Removes the category.
		/// </summary>
		/// <param name="category">Category.</param>
		public void RemoveCategory(AdornmentCategory category)
		{
			// Only clouds have a removal path: the flag tells Update to fade the group out over
			// the following frames and then call RemoveSprite. Stars and jellyfish keep running.
			switch (category)
			{
				case AdornmentCategory.Cloud1:
					RemoveCloud1 = true;
					break;
				case AdornmentCategory.Cloud2:
					RemoveCloud2 = true;
					break;
				case AdornmentCategory.Star1:
				case AdornmentCategory.Star2:
				case AdornmentCategory.Jellyfish1:
				case AdornmentCategory.Jellyfish2:
					break;
				default:
					break;
			}
		}

		public override void Update(TimeSpan elapsedTime, TimeSpan totalTime)
		{
			// This method's own animation only runs in the Playing state with the layer visible;
			// base.Update at the end runs regardless.
			if (AngryChefGame.GameVariable.CurrentState == GameState.Playing && Visible)
			{
				DeltaDirection = Math.Abs(AngryChefGame.PlayerVariable.SpriteDirection.Y);

				#region Star1

				if (us_Star1.IsNotNull())
				{
					for (int i = 0; i < us_Star1.Count; i++)
					{
						// Seconds since the star last reset. Once this passes StartShineStar1, the
						// star starts a new shine and takes its new scale.
						DelayTimeForStartShineStar1[i] += (float)elapsedTime.TotalSeconds;
						if (DelayTimeForStartShineStar1[i] > StartShineStar1[i] && !IsStarInitThisTime1[i])
						{
							IsAddOpacity1[i] = true;
							IsStarInitThisTime1[i] = true;
							us_Star1[i].Scale = StarScale1[i];
						}
						if (IsStarInitThisTime1[i])
						{
							// Spin is a fixed step per frame, not per second. A RotationDelta1 of
							// 100 gives 2π/100 ≈ 0.063 rad each frame, one full turn per 100
							// frames; a negative delta spins the other way.
							us_Star1[i].Rotation += (float)(Math.PI * 2 / RotationDelta1[i]);
							// The bound is checked before adding, so opacity can end a little
							// above 1, for example 0.98 + 0.05 = 1.03; the ≥1 test below still
							// catches it.
							if (us_Star1[i].Opacity <= 1f && IsAddOpacity1[i])
							{
								us_Star1[i].Opacity += OpacityDelta1[i];
							}
							if (us_Star1[i].Opacity >= 0f && !IsAddOpacity1[i])
							{
								us_Star1[i].Opacity -= OpacityDelta1[i];
							}
							// The hold timer only runs while the star is fully opaque; after
							// ContinuedShineTime1 seconds at full, the star switches to fading.
							if (us_Star1[i].Opacity >= 1f)
							{
								DelayTimeForContinuedShineTime1[i] += (float)elapsedTime.TotalSeconds;
								if (DelayTimeForContinuedShineTime1[i] > ContinuedShineTime1[i])
								{
									IsAddOpacity1[i] = false;
								}
							}
							// Fully faded (the last step may go slightly below 0): both timers
							// reset, and fresh timing, fade step, spin, band position and scale
							// are drawn, so each shine differs. The star stays invisible until its
							// new start delay passes.
							if (us_Star1[i].Opacity <= 0f)
							{
								IsStarInitThisTime1[i] = false;
								DelayTimeForStartShineStar1[i] = 0;
								DelayTimeForContinuedShineTime1[i] = 0;
								ContinuedShineTime1[i] = RandomHelper.Next(RandomManager.Current, 0.3f, 3f);
								StartShineStar1[i] = RandomHelper.Next(RandomManager.Current, 2f, 6f);
								OpacityDelta1[i] = RandomHelper.Next(RandomManager.Current, 0.01f, 0.1f);
								RotationDelta1[i] = RandomHelper.Next(RandomManager.Current, 80f, 150f);
								if (i == 0)
								{
									us_Star1[i].Position = RandomHelper.Next(RandomManager.Current, new Vector2(80, 70), new Vector2(160, 140));
								}
								else if (i == 1)
								{
									us_Star1[i].Position = RandomHelper.Next(RandomManager.Current, new Vector2(180, 70), new Vector2(300, 140));
								}
								else
								{
									us_Star1[i].Position = RandomHelper.Next(RandomManager.Current, new Vector2(320, 70), new Vector2(400, 140));
								}
								if (GetLeftOrRight())
								{
									RotationDelta1[i] = -RotationDelta1[i];
								}
								StarScale1[i] = RandomHelper.Next(RandomManager.Current, 0.7f, 1.01f);
							}
						}
					}
				}

				#endregion

				#region Star2

				// Same cycle as Star1; only the respawn bands differ.
				if (us_Star2.IsNotNull())
				{
					for (int i = 0; i < us_Star2.Count; i++)
					{
						DelayTimeForStartShineStar2[i] += (float)elapsedTime.TotalSeconds;
						if (DelayTimeForStartShineStar2[i] > StartShineStar2[i] && !IsStarInitThisTime2[i])
						{
							IsAddOpacity2[i] = true;
							IsStarInitThisTime2[i] = true;
							us_Star2[i].Scale = StarScale2[i];
						}
						if (IsStarInitThisTime2[i])
						{
							us_Star2[i].Rotation += (float)(Math.PI * 2 / RotationDelta2[i]);
							if (us_Star2[i].Opacity <= 1f && IsAddOpacity2[i])
							{
								us_Star2[i].Opacity += OpacityDelta2[i];
							}
							if (us_Star2[i].Opacity >= 0f && !IsAddOpacity2[i])
							{
								us_Star2[i].Opacity -= OpacityDelta2[i];
							}
							if (us_Star2[i].Opacity >= 1f)
							{
								DelayTimeForContinuedShineTime2[i] += (float)elapsedTime.TotalSeconds;
								if (DelayTimeForContinuedShineTime2[i] > ContinuedShineTime2[i])
								{
									IsAddOpacity2[i] = false;
								}
							}
							if (us_Star2[i].Opacity <= 0f)
							{
								IsStarInitThisTime2[i] = false;
								DelayTimeForStartShineStar2[i] = 0;
								DelayTimeForContinuedShineTime2[i] = 0;
								ContinuedShineTime2[i] = RandomHelper.Next(RandomManager.Current, 0.3f, 3f);
								StartShineStar2[i] = RandomHelper.Next(RandomManager.Current, 2f, 6f);
								OpacityDelta2[i] = RandomHelper.Next(RandomManager.Current, 0.01f, 0.1f);
								RotationDelta2[i] = RandomHelper.Next(RandomManager.Current, 80f, 150f);
								if (i == 0)
								{
									us_Star2[i].Position = RandomHelper.Next(RandomManager.Current, new Vector2(80, 150), new Vector2(160, 500));
								}
								else if (i == 1)
								{
									us_Star2[i].Position = RandomHelper.Next(RandomManager.Current, new Vector2(180, 150), new Vector2(300, 500));
								}
								else
								{
									us_Star2[i].Position = RandomHelper.Next(RandomManager.Current, new Vector2(320, 150), new Vector2(400, 500));
								}
								if (GetLeftOrRight())
								{
									RotationDelta2[i] = -RotationDelta2[i];
								}
								StarScale2[i] = RandomHelper.Next(RandomManager.Current, 0.7f, 1.01f);
							}
						}
					}
				}

				#endregion

				#region Cloud1

				if (us_Cloud1.IsNotNull())
				{
					for (int i = 0; i < us_Cloud1.Count; i++)
					{
						if (us_Cloud1[i].IsValid())
						{
							// Displacement per frame is direction × speed × seconds ×
							// DeltaDirection. With speed 4.5, 1/60 s and DeltaDirection 1, the
							// cloud moves 0.075 times the direction vector.
							us_Cloud1[i].Position += CloudDirection1 * CloudSpeed1[i] * (float)elapsedTime.TotalSeconds * DeltaDirection;
							if (IsCloudMoveLeft)
							{
								// Wraps around: once a left-drifting cloud passes 42 − Origin.X,
								// it jumps to 438 + Origin.X on the same Y. With Origin.X 60, it
								// leaves at −18 and reappears at 498.
								if (us_Cloud1[i].Position.X < 42 - us_Cloud1[i].Origin.X)
								{
									us_Cloud1[i].Position = new Vector2(438 + us_Cloud1[i].Origin.X, us_Cloud1[i].Position.Y);
								}
							}
							else
							{
								// Mirror wrap for rightward drift, from 438 + Origin.X back to 42
								// − Origin.X.
								if (us_Cloud1[i].Position.X > 438 + us_Cloud1[i].Origin.X)
								{
									us_Cloud1[i].Position = new Vector2(42 - us_Cloud1[i].Origin.X, us_Cloud1[i].Position.Y);
								}
							}
						}
					}
				}

				#endregion

				#region Cloud2

				if (us_Cloud2.IsNotNull())
				{
					for (int i = 0; i < us_Cloud2.Count; i++)
					{
						if (us_Cloud2[i].IsValid())
						{
							// Same movement and wrap as Cloud1, with Cloud2's own speeds and
							// direction.
							us_Cloud2[i].Position += CloudDirection2 * CloudSpeed2[i] * (float)elapsedTime.TotalSeconds * DeltaDirection;
							if (IsCloudMoveLeft)
							{
								if (us_Cloud2[i].Position.X < 42 - us_Cloud2[i].Origin.X)
								{
									us_Cloud2[i].Position = new Vector2(438 + us_Cloud2[i].Origin.X, us_Cloud2[i].Position.Y);
								}
							}
							else
							{
								if (us_Cloud2[i].Position.X > 438 + us_Cloud2[i].Origin.X)
								{
									us_Cloud2[i].Position = new Vector2(42 - us_Cloud2[i].Origin.X, us_Cloud2[i].Position.Y);
								}
							}
						}
					}
				}

				#endregion

				#region Jellyfish1

				if (us_Jellyfish1.IsNotNull())
				{
					for (int i = 0; i < us_Jellyfish1.Count; i++)
					{
						if (us_Jellyfish1[i].IsValid())
						{
							// Subtracted, so the sprite moves opposite to JellyfishDirection1,
							// matching how SetProperty mirrored X.
							us_Jellyfish1[i].Position -= JellyfishDirection1[i] * JellyfishSpeed1[i] * (float)elapsedTime.TotalSeconds * DeltaDirection;
							if (IsJellyfishMoveLeft1[i])
							{
								// The sprite has left the screen on its travel side or risen above
								// the top (Y < −Origin.Y). It is hidden and respawned on the
								// opposite half (X 240–438 for left-movers), between Y 180 and
								// PositionYLevel.
								if (us_Jellyfish1[i].Position.X < 42 - us_Jellyfish1[i].Origin.X || us_Jellyfish1[i].Position.Y < -us_Jellyfish1[i].Origin.Y)
								{
									us_Jellyfish1[i].Opacity = 0f;
									// Respawn range reaches 450 when Jellyfish2 also exists;
									// otherwise it stays within 280.
									PositionYLevel = us_Jellyfish2.IsNotNull() ? 450 : 280;
									us_Jellyfish1[i].Position = RandomHelper.Next(RandomManager.Current, new Vector2(240, 180), new Vector2(438, PositionYLevel));
								}
							}
							else
							{
								if (us_Jellyfish1[i].Position.X > 438 + us_Jellyfish1[i].Origin.X || us_Jellyfish1[i].Position.Y < -us_Jellyfish1[i].Origin.Y)
								{
									us_Jellyfish1[i].Opacity = 0f;
									PositionYLevel = us_Jellyfish2.IsNotNull() ? 450 : 280;
									us_Jellyfish1[i].Position = RandomHelper.Next(RandomManager.Current, new Vector2(42, 180), new Vector2(240, PositionYLevel));
								}
							}
							// Fades back in by 0.01 per frame once the sprite reports
							// IsFinishGradualShow, about 100 frames from 0 to full.
							if (us_Jellyfish1[i].Opacity <= 1f && us_Jellyfish1[i].IsFinishGradualShow)
							{
								us_Jellyfish1[i].Opacity += 0.01f;
							}
						}
					}
				}

				#endregion

				#region Jellyfish2

				if (us_Jellyfish2.IsNotNull())
				{
					for (int i = 0; i < us_Jellyfish2.Count; i++)
					{
						if (us_Jellyfish2[i].IsValid())
						{
							// The start delay counts while the sprite waits; it neither moves nor
							// changes opacity until the delay exceeds StartShowJellyfish2.
							DelayTimeForSartShowJellyfish2[i] += (float)elapsedTime.TotalSeconds;
							if (DelayTimeForSartShowJellyfish2[i] > StartShowJellyfish2[i] && !IsJellyfishInitThisTime2[i])
							{
								IsAddJellyfishOpacity2[i] = true;
								IsJellyfishInitThisTime2[i] = true;
							}
							if (IsJellyfishInitThisTime2[i])
							{
								us_Jellyfish2[i].Position -= JellyfishDirection2[i] * JellyfishSpeed2[i] * (float)elapsedTime.TotalSeconds * DeltaDirection;
								if (us_Jellyfish2[i].Opacity <= 1f && IsAddJellyfishOpacity2[i] && us_Jellyfish2[i].IsFinishGradualShow)
								{
									us_Jellyfish2[i].Opacity += 0.01f;
								}
								if (us_Jellyfish2[i].Opacity >= 0f && !IsAddJellyfishOpacity2[i] && us_Jellyfish2[i].IsFinishGradualShow)
								{
									us_Jellyfish2[i].Opacity -= 0.01f;
								}
								// The hold timer runs only at full opacity; after
								// ContinuedShowJellyfish2 seconds, the sprite fades out while
								// still swimming.
								if (us_Jellyfish2[i].Opacity >= 1f)
								{
									DelayTimeForContinuedShowJellyfish2[i] += (float)elapsedTime.TotalSeconds;
									if (DelayTimeForContinuedShowJellyfish2[i] > ContinuedShowJellyfish2[i])
									{
										IsAddJellyfishOpacity2[i] = false;
									}
								}
								// Faded out: timers reset, and speed, direction and delays are
								// rerolled. The sprite respawns at Y 300–650, in the right half
								// for left-movers and the left half otherwise, and waits for its
								// next start delay.
								if (us_Jellyfish2[i].Opacity <= 0f)
								{
									IsJellyfishInitThisTime2[i] = false;
									DelayTimeForSartShowJellyfish2[i] = 0;
									DelayTimeForContinuedShowJellyfish2[i] = 0;
									JellyfishSpeed2[i] = RandomHelper.Next(RandomManager.Current, 1f, 3f);
									Vector2 direction = RandomHelper.Next(RandomManager.Current, Config.JellyfishMinDirection2, Config.JellyfishMaxDirection2);
									JellyfishDirection2[i] = IsJellyfishMoveLeft2[i] ? direction : new Vector2(-direction.X, direction.Y);
									StartShowJellyfish2[i] = RandomHelper.Next(RandomManager.Current, 0.5f, 3f);
									ContinuedShowJellyfish2[i] = RandomHelper.Next(RandomManager.Current, 20f, 50f);
									if (IsJellyfishMoveLeft2[i])
									{
										us_Jellyfish2[i].Position = RandomHelper.Next(RandomManager.Current, new Vector2(240, 300), new Vector2(438, 650));
									}
									else
									{
										us_Jellyfish2[i].Position = RandomHelper.Next(RandomManager.Current, new Vector2(42, 300), new Vector2(240, 650));
									}
								}
							}
						}
					}
				}

				#endregion

				#region Remove1

				// Fades every valid cloud by 0.01 per frame. As soon as the first valid cloud in
				// list order is found at or below 0, the whole group is removed, even if later
				// clouds still show.
				if (RemoveCloud1 && us_Cloud1.IsNotNull())
				{
					for (int i = 0; i < us_Cloud1.Count; i++)
					{
						if (us_Cloud1[i].IsValid())
						{
							if (us_Cloud1[i].Opacity > 0f)
							{
								us_Cloud1[i].Opacity -= 0.01f;
							}
							else
							{
								RemoveSprite(AdornmentCategory.Cloud1);
								RemoveCloud1 = false;
								// Required: RemoveSprite nulled us_Cloud1, so continuing the loop
								// would read Count on null.
								break;
							}
						}
					}
				}

				#endregion

				#region Remove2

				// Same fade-and-remove sequence for Cloud2, with the same need to break after
				// removal.
				if (RemoveCloud2 && us_Cloud2.IsNotNull())
				{
					for (int i = 0; i < us_Cloud2.Count; i++)
					{
						if (us_Cloud2[i].IsValid())
						{
							if (us_Cloud2[i].Opacity > 0f)
							{
								us_Cloud2[i].Opacity -= 0.01f;
							}
							else
							{
								RemoveSprite(AdornmentCategory.Cloud2);
								RemoveCloud2 = false;
								break;
							}
						}
					}
				}

				#endregion
			}

			base.Update(elapsedTime, totalTime);
		}

		/// <summary>
		/// Delegates entirely to the base Layer draw; this class adds no drawing of its own.
		/// </summary>
		public override void Draw(AESpriteBatch spriteBatch, TimeSpan elapsedTime, TimeSpan totalTime)
		{
			base.Draw(spriteBatch, elapsedTime, totalTime);
		}
	}
}
