/*
 * Runs one round of play on a portrait screen. LoadContent loads textures, builds five layers,
 * then creates the background, score, chef and adornment sprites, and the obstacle, shield and
 * boss sprites when a saved round is being restored. Update then drives each frame through a
 * switch on AngryChefGame.GameVariable.CurrentState. Most state lives in the static
 * PlayerVariable, GameVariable and Settings objects, so a flag raised on one frame (Pause, SaveMe,
 * Finish, IsGetShield) opens its popup screen on a later frame. During Playing, each frame works
 * out the distance travelled, decides when to spawn the boss arm, boss, bonus, obstacles, branch
 * and shield, and then checks collisions against the chef. OnDeactivated saves shield, background
 * and energy tank data, which a later LoadContent uses when AngryChefGame.IsNeedRestore is set.
 */
using System;
using System.Collections.Generic;
using Android.App;
using AEMobile.Android.GameFramework;
using AEMobile.Android.GameFramework.UI;
using AEMobile.Android.GameFramework.UI.Control;
using AEMobile.Android.GameFramework.XNA.Effects;
using AEMobile.Android.GameFramework.XNA.Graphics;
using AngryChef.Bases;
using AngryChef.Common;
using AngryChef.Enums;
using AngryChef.Helpers;
using AngryChef.Sprites;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AngryChef.Screens
{
	/// <summary>
	/// Owns every sprite of the round. Its private Produce and Remove pairs keep the sprite fields
	/// and the layer children in step, so a field that is null means that sprite is not on screen.
	/// </summary>
	public class PlayScreen : GameScreen
	{
		#region Declaration

		// Load Resource
		private ResourcesHelper resources;
		/// <summary>
		/// Texture lookup filled by ResourcesHelper.LoadResources in LoadContent and released
		/// through UnloadPlayResources in UnloadContent.
		/// </summary>
		public Dictionary<string, Texture2D> playTexture;

		// Layer
		public Layer BackgroundLayer, ChefLayer, ObsLayer, CtrlLayer, ShieldLayer;

		// Sprite
		private BackgroundSprite[] backgroundSprite;
		/// <summary>
		/// The border and front sprites go on ChefLayer rather than BackgroundLayer, so the Playing
		/// case can reorder the borders against the chef during Propeller flight. background_front
		/// is set to null once it has scrolled away, and it is not created for a restored round.
		/// </summary>
		private BackgroundSprite background_borderleft, background_borderright, background_front;
		/// <summary>
		/// One shared sprite holds every cloud, jellyfish and star category.
		/// RemoveBackground(TimeSpan) turns those categories on in steps as MoveDistance.Y grows.
		/// </summary>
		private AdornmentSprite AdornmentSprite;
		/// <summary>
		/// Shield pickup that scrolls down the screen. It is null while no pickup exists, and both
		/// RandomShield and the collision check rely on that.
		/// </summary>
		private MyUserSpriteBase ShieldSprite;
		/// <summary>
		/// Bonus shown after a boss is beaten. While IsNewMilestone is set, Update removes it once
		/// it is hidden and then waits three seconds before obstacles resume.
		/// </summary>
		private BounsSprite BounsSprite;
		private ScoreSprite scoreSprite;
		private BossArmSprite BossArmSprite;
		public ChefSprite ChefSprite;
		private BossSprite BossSprite;

		/// <summary>
		/// Five reusable slots created by ProduceObstacle. Later waves reuse hidden slots through
		/// SetProperty and Visible instead of creating new sprites.
		/// </summary>
		private ObstructionSprite[] ObstructionSprite;

		// Button
		private Button btn_shield, btn_pause;

		// Label
		private Label lb_branch, lb_shield;

		// 特有變數
		private ObstacleHelper ObstacleHelper;
		/// <summary>
		/// Scale pulse for the shield pickup. It is replaced each time a pickup is produced and set
		/// to null in RemoveShield.
		/// </summary>
		private RotationScaleHelper ShieldEffect;
		/// <summary>
		/// Scale pulse shared by the shield button and its label. ShineShieldLabel creates it on
		/// first use.
		/// </summary>
		private RotationScaleHelper BtnShieldEffect;
		/// <summary>
		/// The last value of score / 2000 seen by RandomShield. A change in it allows one more
		/// random shield roll.
		/// </summary>
		private int ScoreLevel;
		/// <summary>
		/// Seconds counted toward the next ten-second branch roll. Time is only added while
		/// RandomBranch's spawn conditions hold.
		/// </summary>
		private float DelayTimeToShowBranch;
		/// <summary>
		/// Seconds since this screen was loaded. Background clean-up in RemoveBackground(TimeSpan)
		/// starts only after three seconds.
		/// </summary>
		private float DelayTimeRemoveBackground;
		/// <summary>
		/// Number of completed pulse cycles of the shield button. Pulsing stops at six.
		/// </summary>
		private int ShieldShineCount;
		/// <summary>
		/// Set when the shield button is pressed with no shields left and the chef alive. The next
		/// active Update clears it and opens GetShieldScreen.
		/// </summary>
		private bool IsGetShield;
		/// <summary>
		/// Not set anywhere in this class. When true, the next Playing frame replays the shield
		/// button handler and then clears it.
		/// </summary>
		public bool IsGetShieldBack;
		/// <summary>
		/// Raised by the collision checks each time an equipped shield absorbs a hit.
		/// ShineShieldLabel runs while it is set and clears it when the pulse finishes.
		/// </summary>
		public bool IsStartPlayShieldShine;

		/// <summary>
		/// Times passed to the constructor. New background sprites get one Update with these values
		/// as soon as they are added.
		/// </summary>
		public TimeSpan ElapsedTime, TotalTime;

		#endregion Declaration

		#region Public
		/// <summary>
		/// Creates the resource helper here because LoadContent uses it before anything else. The
		/// screen also fixes its own orientation to portrait.
		/// </summary>
		public PlayScreen(TimeSpan _elapsedTime, TimeSpan _totalTime) : base()
		{
			resources = new ResourcesHelper(this);
			// 自己維持畫面方向型態以方便調整測試
            this.Orientation = Microsoft.Xna.Framework.DisplayOrientation.Portrait;
			ElapsedTime = _elapsedTime;
			TotalTime = _totalTime;
		}

		/// <summary>
		/// The order of steps matters here. BeginProduceArgs resets or keeps PlayerVariable before
		/// any sprite reads it, the layers must exist before the Produce methods add children, and
		/// EndProduceArgs clears IsNeedRestore last so every Produce call in between still sees the
		/// restore flag.
		/// </summary>
		protected override void LoadContent()
		{
			AngryChefActivity.show();
			AngryChefActivity.setAdPosition(0);
			// 事件: 按下螢幕時
			this.Pressed += PlayScreen_Pressed;
			// 事件: 按下實體-回上一個畫面時
			this.BackKeyPressed += PlayScreen_BackKeyPressed;
			// Textures are loaded before any sprite or button, because the Get<Texture2D> calls
			// below look them up.
			playTexture = resources.LoadResources(Context);

			// InitializeMyArgs reads PlayerVariable.IsPlayObstacleMusic, so it must come after
			// BeginProduceArgs, which may replace PlayerVariable with a fresh one.
			BeginProduceArgs();
			InitializeMyArgs();

            // 背景
            BackgroundLayer = CreateLayer();
			// Layer ZIndex values used here are background 1, the boss arm layer 2, the chef layer
			// 3, controls 10 and the shield button layer 11.
			BackgroundLayer.ZIndex = 1;

			// 障礙物
			ObsLayer = CreateLayer();
			ObsLayer.ZIndex = 2;

			// 廚師
			ChefLayer = CreateLayer();
			// 調整chef位置特別調整過
			int shiftHeight = -802;
			ChefLayer.isNotHandlePositionForChild = true;
			ChefLayer.ZIndex = 3;
			ChefLayer.Name = "ChefLayer";

			// 操作
			CtrlLayer = CreateLayer();
			CtrlLayer.ZIndex = 10;

			// 護盾
			ShieldLayer = CreateLayer();
			ShieldLayer.Width = 154;
			// With shiftHeight at -802, the layer height is 52 + 802 = 854 and its position below
			// is (0, 802 - 802) = (0, 0). The button and label inside it are moved down by 802.
			ShieldLayer.Height = 52 - shiftHeight;

			ShieldLayer.Position = new Vector2(0, 802 + shiftHeight);
			ShieldLayer.Origin = new Vector2(0, 52);
			ShieldLayer.ZIndex = 11;
			ShieldLayer.isNotHandlePositionForChild = true;

			// 初始化 Sprite
			ProduceBackground();
			ProduceScoreSprite();
			ProduceChef();
			ProduceAdornment();
			// ProduceSprite comes after the score and chef sprites because its restore path
			// updates scoreSprite.number and calls ProduceEnergyTank, which writes into
			// ChefSprite.
			ProduceSprite();

			// 初始化 按鈕
			btn_shield = new MyButtonBase()
			{
				Background = Get<Texture2D>("Play", "btn_protect"),
                Position = new Vector2(0f, -shiftHeight),
			};
			// The shield is used on release. The same handler is called with null arguments from
			// Update, so it must not read sender or e.
			btn_shield.Released += btn_protect_Released;
			ShieldLayer.AddChild(btn_shield);

			// 初始化 Label
			lb_shield = new Label()
			{
				Width = 90,
				Height = 45,
				Color = Color.White,
				TextStrokeColor = Color.LightSkyBlue,
				TextStrokeWidth = 2f,
                Position = new Vector2(50, 2 - shiftHeight),
				Alignment = AlignmentType.Center,
				Font = Get<SpriteFont>("Shared", "MTBold"),
			};
			ShieldLayer.AddChild(lb_shield);

			// Shows the current TotalShieldCount as soon as the label exists.
			ResetShieldLabel();

			// 初始化 暫停按鈕
			btn_pause = new MyButtonBase()
			{
				Background = Get<Texture2D>("Play", "btn_pause"),
				BackgroundOn = Get<Texture2D>("Play", "btn_pause_press"),
                Position = new Vector2(415f, 735f),
			};
			btn_pause.Released += btn_pause_Released;
			CtrlLayer.AddChild(btn_pause);

			// Clears IsNeedRestore only after every Produce call above has read it.
			EndProduceArgs();

			base.LoadContent();
		}

		/// <summary>
		/// Marks the touch as handled and switches to Pause. The Pause case in Update then raises
		/// GameVariable.Pause, and the next frame's flag check opens PauseScreen.
		/// </summary>
		void btn_pause_Released(object sender, TouchEventArgs e)
		{
			e.Cancel = true;
			GameHelper.ChangeStateTo(GameState.Pause);
		}

		private void btn_protect_Released(object sender, TouchEventArgs e)
		{
			// A shield is used only when none is equipped, no shield revive is pending, at least
			// one is owned and the chef is alive. With no shields left, a press while alive sets
			// IsGetShield instead. A press while a shield is already on, with shields still owned,
			// does nothing.
			if (!AngryChefGame.PlayerVariable.ChefShieldEnabled &&
                !ChefSprite.IsShieldRevive &&
                AngryChefGame.Settings.TotalShieldCount > 0 &&
                AngryChefGame.PlayerVariable.ChefCurrentState != ChefState.Death)
			{
				AudioHelper.PlayChefGetShield();
				// The count is decremented before ResetShieldLabel so the label shows the new
				// value, for example 3 becomes 2.
				AngryChefGame.Settings.TotalShieldCount--;
				ResetShieldLabel();
				AngryChefGame.PlayerVariable.ChefShieldEnabled = true;
				ChefSprite.InitializeShield("shield_live");
				// Per-round counter that UploadFlurryForUseShieldCount reports when the round
				// finishes. BeginProduceArgs resets it for a fresh round.
				AngryChefGame.GameVariable.UseShieldCountPerRound++;
			}
			else if (AngryChefGame.Settings.TotalShieldCount <= 0 &&
                AngryChefGame.PlayerVariable.ChefCurrentState != ChefState.Death)
			{
				IsGetShield = true;
			}
		}

		/// <summary>
		/// The hardware back key pauses the game the same way as the pause button, and also plays a
		/// key sound.
		/// </summary>
		void PlayScreen_BackKeyPressed(object sender, System.ComponentModel.CancelEventArgs e)
		{
			AudioHelper.PlayBackKeySound();
			GameHelper.ChangeStateTo(GameState.Pause);
		}

		/// <summary>
		/// Taps count only in the Start or Playing state and only while the chef is running, so
		/// taps during a jump are ignored. A tap sets the chef's Y to 600 and starts a jump toward
		/// the opposite side.
		/// </summary>
		void PlayScreen_Pressed(object sender, TouchEventArgs e)
		{
			if (AngryChefGame.GameVariable.CurrentState == GameState.Playing ||
                AngryChefGame.GameVariable.CurrentState == GameState.Start)
			{
                if (AngryChefGame.PlayerVariable.ChefCurrentState == ChefState.Run)
				{
					ChefSprite.Position = new Vector2(ChefSprite.Position.X, 600);
					ChefSprite.ChangeState(!ChefSprite.IsLeftSide, ChefState.Jumping);
                    // The boss change is armed only when the boss is visible and has come down to
                    // Y -10 or lower on screen.
                    if (ChefSprite.IsPerpareChangeBeatBoss &&
                        BossSprite != null &&
                        BossSprite.Visible &&
                        BossSprite.Position.Y >= -10f)
					{
						ChefSprite.IsChangeBeatBoss = true;
					}
                    // Clearing IsArmCollision lets DetectCollisionCheck score one more boss arm
                    // hit, so each jump can land at most one arm hit.
                    if (ExtensionHelper.IsNotNull(BossSprite) &&
                        BossSprite.IsArmCollision)
					{
						BossSprite.IsArmCollision = false;
					}
				}
			}
		}

		/// <summary>
		/// Stops sound through both AudioManager and MusicHelper before the play textures are
		/// released.
		/// </summary>
		public override void UnloadContent()
		{
			AudioManager.Current.StopSoundEffect();
			AudioManager.Current.StopMusic();
			AngryChefGame.MusicHelper.StopMusic(true);
			this.resources.UnloadPlayResources();
			base.UnloadContent();
		}

		/// <summary>
		/// While a popup covers the screen, only the shield label is kept current, and base.Update
		/// is not called. Each active frame first opens any popup whose flag was raised, then runs
		/// the case for the current game state.
		/// </summary>
		public override void Update(TimeSpan elapsedTime, TimeSpan totalTime)
		{
			if (this.IsActive)
			{
                AngryChefActivity.show();
                AngryChefActivity.setAdPosition(0, false);

				#region First Play Help0
				// 如果是第一次遊戲，則顯示說明 --> 滑動
				if (AngryChefGame.Settings.IsFirstPlayShowHelp0)
				{
					// Shows the first swipe help once. The setting is cleared so later rounds skip
					// it, and sound is paused while the popup is up.
					this.PauseSound();

					// 清除儲存旗標
					AngryChefGame.Settings.IsFirstPlayShowHelp0 = false;

					this.Popup(new HelpScreen(true, 1)
					{
						Opacity = 0,
					}, new AEFadeEffect(TimeSpan.FromSeconds(0.5), 1f));
				}
				#endregion First Play Help0

				#region Reset Args
				// The Restart flag is only cleared here.
				if (AngryChefGame.GameVariable.Restart == true)
				{
					AngryChefGame.GameVariable.Restart = false;
				}
				#endregion Reset Args

				#region Pause Args
				// Each flag is cleared before its popup opens, so one raise opens one popup. The
				// popups fade in from opacity 0 over half a second.
				if (AngryChefGame.GameVariable.Pause == true)
				{
					this.PauseSound();

					AngryChefGame.GameVariable.Pause = false;

					this.Popup(new PauseScreen()
					{
						Opacity = 0,
					}, new AEFadeEffect(TimeSpan.FromSeconds(0.5), 1f));
				}
				#endregion Pause Args

				#region SaveMe Args
				// Raised by the SaveMe case below or by BeginProduceArgs when a dead chef is
				// restored.
				if (AngryChefGame.GameVariable.SaveMe == true)
				{
					this.PauseSound();

					AngryChefGame.GameVariable.SaveMe = false;

					this.Popup(new SaveMeScreen(this)
					{
						Opacity = 0,
					}, new AEFadeEffect(TimeSpan.FromSeconds(0.5), 1f));
				}
				#endregion SaveMe Args

				#region Finish Args
				// Raised by the Finish case below on a previous frame.
				if (AngryChefGame.GameVariable.Finish == true)
				{
					this.PauseSound();

					AngryChefGame.GameVariable.Finish = false;

					this.Popup(new FinishScreen(this)
					{
						Opacity = 0,
					}, new AEFadeEffect(TimeSpan.FromSeconds(0.5), 1f));
				}
				#endregion Finish Args

				#region IsGetShield Args
				// Raised by the shield button handler when no shields are left.
				if (IsGetShield)
				{
					this.PauseSound();

					IsGetShield = false;

					this.Popup(new GetShieldScreen(this)
					{
						Opacity = 0,
					}, new AEFadeEffect(TimeSpan.FromSeconds(0.5), 1f));
				}
				#endregion IsGetShield Args

				switch (AngryChefGame.GameVariable.CurrentState)
				{
					case GameState.Ready:
						// Ready lasts half a second. The timer is reset to 0 because Playing
						// reuses DelayTimeToState for the bonus wait. The first cloud is shown
						// just before the switch to Start.
						AngryChefGame.PlayerVariable.DelayTimeToState += (float)elapsedTime.TotalSeconds;
						if (AngryChefGame.PlayerVariable.DelayTimeToState >= 0.5f)
						{
							AngryChefGame.PlayerVariable.DelayTimeToState = 0;
							ProduceAdornment(AdornmentCategory.Cloud1);
							// 起跑
							GameHelper.ChangeStateTo(GameState.Start);
						}
						break;
					case GameState.Start:
						// Obstacles are created, and the state moves to Playing, only once
						// PlaySpeedUp(10) returns true. ProduceObstacle allocates the slot array
						// that the Playing case reads.
						if (GameHelper.PlaySpeedUp(10))
						{
							// 產生障礙物
							ProduceObstacle();

							GameHelper.ChangeStateTo(GameState.Playing);
						}
						break;
					case GameState.Playing:
						#region 檢查前層級
						{
							// During Propeller flight on the left side, the chef gets ZIndex 1 and
							// the borders 2. Otherwise the chef gets 5 and the borders 1.
							if (ExtensionHelper.IsNotNull(ChefSprite))
							{
								if (ChefSprite.UnbeatenCategory == UnbeatenCategory.Propeller)
								{
									if (ChefSprite.IsFlySideLeft)
									{
										// 左側時
										ChefSprite.ZIndex = 1;
										background_borderleft.ZIndex = 2;
										background_borderright.ZIndex = 2;
									}
									else
									{
										// 右側時
										ChefSprite.ZIndex = 5;
										background_borderleft.ZIndex = 1;
										background_borderright.ZIndex = 1;
									}
								}
								else
								{
									ChefSprite.ZIndex = 5;
									background_borderleft.ZIndex = 1;
									background_borderright.ZIndex = 1;
								}
							}
						}
						#endregion 檢查前層級

						#region 結算速度與方向
						// 當撞到時，或是重設移動座標(PlayScreen_Pressed方法)時將速度歸零，其他狀況則依據條件加成後的方向運作
						if (AngryChefGame.PlayerVariable.ChefCurrentState == ChefState.Unbeaten ||
                            AngryChefGame.PlayerVariable.IsResetRuningPos)
						{
							// This applies while the chef is Unbeaten or IsResetRuningPos is set.
							// Outside these states, when FirstPlayingDirection.Y is positive, a
							// doubled Y is larger than it and the else branch clamps the direction
							// back to FirstPlayingDirection on the next normal frame.
							AngryChefGame.PlayerVariable.SpriteDirection = Config.FirstPlayingDirection * 2;//給一個正負都不會等於的值
						}
						else
						{
							if (AngryChefGame.PlayerVariable.SpriteDirection.Y > Config.FirstPlayingDirection.Y)
							{
								AngryChefGame.PlayerVariable.SpriteDirection = Config.FirstPlayingDirection;
							}
						}

						var speed = AngryChefGame.PlayerVariable.Speed;
						var d = AngryChefGame.PlayerVariable.SpriteDirection;

						// SpeedPercent is speed divided by 600, so a speed of 300 gives 0.5 and
						// 600 gives 1. The restore path sets exactly that pair, 600 and 1.
						AngryChefGame.PlayerVariable.SpeedPercent = speed / 600f;
						var p = AngryChefGame.PlayerVariable.SpeedPercent;

						// The distance covered this frame is the absolute value of speed ×
						// direction Y × seconds. For example, speed 600, d.Y 1 and 1/60 s give 10,
						// which is added to JourneyPerRounds.
						AngryChefGame.PlayerVariable.DeltaDistance = Math.Abs((float)(speed * d.Y * elapsedTime.TotalSeconds));
						AngryChefGame.PlayerVariable.JourneyPerRounds += AngryChefGame.PlayerVariable.DeltaDistance;

						// 計算當回合的分數等級
						CalcDifficultyLevel();
						#endregion 結算速度與方向

						#region Produce Boss Arm Or Boss
						// The boss arm is due after 15 obstacle kills while fewer than two arms
						// have been beaten, or when a restore set IsShowBossArmOnActivated.
						// IsSetObstructionAttack takes one snapshot per trigger: obstacles keep
						// coming only if the chef was unbeatable at that moment.
						if ((AngryChefGame.PlayerVariable.KillBossArmCount < 2 &&
                            AngryChefGame.PlayerVariable.KillObstacleCount >= 15) ||
							AngryChefGame.PlayerVariable.IsShowBossArmOnActivated)
						{
							if (!AngryChefGame.PlayerVariable.IsSetObstructionAttack)
							{
								if (ChefSprite.Unbeatable)
								{
									AngryChefGame.PlayerVariable.IsObstructionAttack = true;
								}
								else
								{
									AngryChefGame.PlayerVariable.IsObstructionAttack = false;
								}
								AngryChefGame.PlayerVariable.IsSetObstructionAttack = true;
							}
							AngryChefGame.PlayerVariable.IsBossArmAttack = true;	

							// The arm appears only when no obstacle is in view and the chef is
							// neither unbeatable nor dead. On the first arm ever, the help popup
							// opens instead, and because the trigger flags stay set, the arm
							// spawns on a later frame after the help closes.
							if (!ViewScreenHaveObstacle() &&
                                !ChefSprite.Unbeatable &&
                                AngryChefGame.PlayerVariable.ChefCurrentState != ChefState.Death)
							{
								#region First Play Help1
                                // 如果是第一次遊戲，則顯示說明 --> boss說明
								if (AngryChefGame.Settings.IsFirstPlayShowHelp1)
								{
									this.Popup(new HelpScreen(true, 2)
									{
										Opacity = 0,
									}, new AEFadeEffect(TimeSpan.FromSeconds(0.5), 1f));

									this.PauseSound();

									// 清除儲存旗標
									AngryChefGame.Settings.IsFirstPlayShowHelp1 = false;
								}
								else
								{
									ProduceBossArm();
									// Zeroing KillObstacleCount and the activation flag means the
									// next arm needs another 15 kills, and it resets the snapshot
									// for the next trigger.
									AngryChefGame.PlayerVariable.KillObstacleCount = 0;
									AngryChefGame.PlayerVariable.HitBossArmTimes = 0;
									AngryChefGame.PlayerVariable.IsShowBossArmOnActivated = false;
									AngryChefGame.PlayerVariable.IsSetObstructionAttack = false;
								}
								#endregion First Play Help1
							}
						}
						#endregion Produce Boss Arm Or Boss

						#region REMOVE Boss Arm
						// A hidden arm with the chef alive counts as driven off: obstacles resume,
						// arm attack ends and the sprite is removed and set to null. If the chef
						// is dead, the sprite stays and only SetProperty(false) is called.
						if (ExtensionHelper.IsNotNull(BossArmSprite) && !BossArmSprite.Visible)
						{
							AngryChefGame.PlayerVariable.IsBossArmFlee = false;

							if (AngryChefGame.PlayerVariable.ChefCurrentState != ChefState.Death)
							{
								AngryChefGame.PlayerVariable.IsKillBossArm = true;
								AngryChefGame.PlayerVariable.IsObstructionAttack = true;
								AngryChefGame.PlayerVariable.IsBossArmAttack = false;
								RemoveBossArm();
							}
							else
							{
								BossArmSprite.SetProperty(false);
							}
						}
						#endregion REMOVE Boss Arm

						#region Produce Boss
						// The boss is due once two arms are beaten and the arm sprite is gone, or
						// when a restore set IsShowBossOnActivated. It also needs three fresh
						// obstacle kills; until then IsObstructionAttack is forced true so
						// obstacles keep coming and kills can build up.
						if ((AngryChefGame.PlayerVariable.KillBossArmCount >= 2 && !ExtensionHelper.IsNotNull(BossArmSprite)) ||
							AngryChefGame.PlayerVariable.IsShowBossOnActivated)
						{
							if (AngryChefGame.PlayerVariable.KillObstacleCount >= 3)
							{
								if (!AngryChefGame.PlayerVariable.IsSetObstructionAttack)
								{
									if (ChefSprite.Unbeatable)
									{
										AngryChefGame.PlayerVariable.IsObstructionAttack = true;
									}
									else
									{
										AngryChefGame.PlayerVariable.IsObstructionAttack = false;
									}
									AngryChefGame.PlayerVariable.IsSetObstructionAttack = true;
								}
								AngryChefGame.PlayerVariable.IsBossAttack = true;

								if (!ViewScreenHaveObstacle() &&
                                    !ChefSprite.Unbeatable &&
                                    AngryChefGame.PlayerVariable.ChefCurrentState != ChefState.Death)
								{
									// Zeroing both counters stops the boss trigger from firing
									// again. Music is stopped as the boss is produced, and the
									// snapshot flag is reset.
									AngryChefGame.PlayerVariable.KillObstacleCount = 0;
									AngryChefGame.PlayerVariable.KillBossArmCount = 0;
									AngryChefGame.PlayerVariable.IsPlayBossMusic = false;
									ProduceBoss();
									AngryChefGame.MusicHelper.StopMusic(true);
									AngryChefGame.PlayerVariable.IsShowBossOnActivated = false;
									AngryChefGame.PlayerVariable.IsSetObstructionAttack = false;
								}
							}
							else
							{
								AngryChefGame.PlayerVariable.IsObstructionAttack = true;
							}
						}
						#endregion Produce Boss

						#region REMOVE Boss
						// A hidden boss with the chef alive counts as beaten. The kill count goes
						// up, a bonus for that count is produced, the boss is removed and the
						// non-boss music resumes. With the chef dead, the boss is sent back by
						// ComeBack instead.
						if (ExtensionHelper.IsNotNull(BossSprite) && !BossSprite.Visible)
						{
                            if (AngryChefGame.PlayerVariable.ChefCurrentState != ChefState.Death)
                            {
                                ChefSprite.IsPerpareChangeBeatBoss = false;
                                // 修改狀態
                                AngryChefGame.PlayerVariable.BossKillCount++;
                                AngryChefGame.PlayerVariable.IsKillBoss = true;
                                AngryChefGame.PlayerVariable.IsBossAttack = false;
                                AngryChefGame.PlayerVariable.IsNewMilestone = true;

                                ProduceBouns(AngryChefGame.PlayerVariable.BossKillCount);
                                RemoveBoss();

                                AngryChefGame.MusicHelper.ResumeMusic(Resources.S_NON_BOSS_BGM);
                            }
                            else
                            {
                                BossSprite.ComeBack();
                            }
						}
						#endregion REMOVE Boss

						#region REMOVE Bouns
						// After a boss kill, a bonus that has become hidden is removed on one
						// frame. On the frames after that, with BounsSprite null, DelayTimeToState
						// counts to three seconds before obstacles resume and the milestone ends.
						if (AngryChefGame.PlayerVariable.IsNewMilestone)
						{
							if (ExtensionHelper.IsNotNull(BounsSprite) && !BounsSprite.Visible)
							{
								ResetShieldLabel();
								RemoveBouns();
							}
							else if (BounsSprite == null)
							{
								AngryChefGame.PlayerVariable.DelayTimeToState += (float)elapsedTime.TotalSeconds;
								if (AngryChefGame.PlayerVariable.DelayTimeToState >= 3f)
								{
									AngryChefGame.PlayerVariable.IsObstructionAttack = true;
									AngryChefGame.PlayerVariable.DelayTimeToState = 0;
									AngryChefGame.PlayerVariable.IsNewMilestone = false;
								}
							} 
						}
						#endregion REMOVE Bouns

						#region Produce And Check Collision Obj
						// 往下走時才處理
						if (d.Y >= 0)
						{
							// 障礙物判斷是否檢查及創造，當畫面上只剩2個障礙物時創造新的障礙物
							if (NeedNewObstacle())
							{
								// 在適當的難度時有機會出現成組的障礙物
								if (AngryChefGame.PlayerVariable.DifficultLevel >= 5)
								{
									// At difficulty 5 or above, a roll of Next(100) below 10
									// chooses the tighter group wave, and any other roll chooses a
									// normal wave. Below level 5, only normal waves are used.
									int random = RandomManager.Current.Next(100);
									if (random < 10)
									{
										ChangeGroupObstacle();
									}
									else
									{
										ChangeObstacle();
									}
								}
								else
								{
									ChangeObstacle();
								}

							}

							// 檢查碰撞
							DetectCollisionCheck();
						}
						#endregion Produce And Check Collision Obj

						#region Produce And Check Other Obj
						// 障礙物的分枝
						RandomBranch(elapsedTime, speed, d, p);
						// 隨機產生護盾
						RandomShield(elapsedTime, speed, d, p);
						// 刪除影子
						RemoveBackground(elapsedTime);
						// 盾數字閃爍
						ShineShieldLabel();
						#endregion Produce And Check Collision Obj

						#region Get Shield Back
						// Replays the shield button handler with null arguments, so the same four
						// conditions and the decrement apply, then clears the request.
						if (IsGetShieldBack)
						{
							btn_protect_Released(null, null);
							IsGetShieldBack = false;
						}
						#endregion Get Shield Back
						break;
					case GameState.Pause:
                        // Raises the flag that opens PauseScreen on the next frame. CurrentState
                        // is put back to LatestState, so from the next frame on the switch runs
                        // that state's case again.
                        AngryChefGame.GameVariable.Pause = true;
						AngryChefGame.GameVariable.CurrentState = AngryChefGame.GameVariable.LatestState;
						break;
					case GameState.SaveMe:
                        // Only while no popup covers the screen, so the popup opened above in
                        // this update is not opened again when it closes.
                        if (this.IsActive)
                        {
                            AngryChefGame.GameVariable.SaveMe = true;//彈出選單
                        }
						break;
					case GameState.Revive:
                        // Runs on each frame until the chef reaches Revive. Obstacles are cleared
                        // in this order: the last one above the screen (skipped once after a
                        // restore), those that killed the chef, and those in view. Then the shine
                        // state is reset, the shield label is refreshed and the chef is switched
                        // to Revive.
                        if(AngryChefGame.PlayerVariable.ChefCurrentState != ChefState.Revive){
                            ClearLastObstacle();
                            ClearCollisionObstacle();
                            ViewScreenClearObstacle();
                            ResetArgs();
                            ResetShieldLabel();
                            ChefSprite.ChangeState(ChefSprite.IsLeftSide, ChefState.Revive);
                        }
                        break;
					case GameState.Finish:
						// Sends round statistics, passing whether no boss sprite is present, then
						// raises Finish so the next active frame opens FinishScreen.
						GameHelper.UploadFlurryForChefKillBossDetails(BossSprite == null);
						GameHelper.UploadFlurryForUseShieldCount();
						AngryChefGame.GameVariable.Finish = true;
						break;
				}

                // Child layers and sprites get their update through base.Update, which only this
                // active branch calls.
                base.Update(elapsedTime, totalTime);
			}
			else
			{ 
				// Refreshes the label only when its text differs from the stored count. A count of
				// 10000 or more always differs from "9999+", so it is rewritten on every inactive
				// frame.
				if (ExtensionHelper.IsNotNull(lb_shield) &&
                    lb_shield.Text != AngryChefGame.Settings.TotalShieldCount.ToString())
				{
					ResetShieldLabel();
				}
			}
		}

		public override void Draw(AESpriteBatch spriteBatch, TimeSpan elapsedTime, TimeSpan totalTime)
		{
			// The layers are drawn first, then the score number in its own Begin/End pair at (240,
			// 120) with a 0.5 origin, after all layer content.
			base.Draw(spriteBatch, elapsedTime, totalTime);

			spriteBatch.Begin();
			scoreSprite.number.draw(spriteBatch, new Vector2(240, 120), new Vector2(0.5f, 0.5f));
			spriteBatch.End();
		}
		#endregion Public

		#region Private

		/// <summary>
		/// Repeats the LoadContent setup on the existing layers. Old sprites are removed before new
		/// ones are made. Obstacles are only removed, because a fresh round goes back to Ready, and
		/// its Start case calls ProduceObstacle.
		/// </summary>
		public void Restart()
		{
			BeginProduceArgs();
			InitializeMyArgs();

			// 清除畫面元素
			RemoveBackground();
			ProduceBackground();

			RemoveScoreSprite();
			ProduceScoreSprite();

			RemoveObstacle();

			RemoveChef();
			ProduceChef();

			RemoveShield();
			RemoveBranch();
			RemoveBossArm();
			RemoveBoss();
			RemoveAdornment();
			ProduceAdornment();
			ResetShieldLabel();

			EndProduceArgs();
		}

		#region Label
		private void ResetShieldLabel()
		{
			if (ExtensionHelper.IsNotNull(lb_shield))
			{
				// Counts of 10000 or more are capped in the text. For example, 12000 shows
				// "9999+", while 9999 shows "9999".
				lb_shield.Text = AngryChefGame.Settings.TotalShieldCount >= 10000
					? "9999+"
					: AngryChefGame.Settings.TotalShieldCount.ToString();
			}
		}
		#endregion Label

		#region Layer

		/// <summary>
		/// Detaches each of the five layers from the screen, skipping any that were never created.
		/// </summary>
		private void RemoveLayer()
		{
			if (ExtensionHelper.IsNotNull(BackgroundLayer))
			{
				RemoveChild(BackgroundLayer);
			}
			if (ExtensionHelper.IsNotNull(ObsLayer))
			{
				RemoveChild(ObsLayer);
			}
			if (ExtensionHelper.IsNotNull(ChefLayer))
			{
				RemoveChild(ChefLayer);
			}
			if (ExtensionHelper.IsNotNull(CtrlLayer))
			{
				RemoveChild(CtrlLayer);
			}
			if (ExtensionHelper.IsNotNull(ShieldLayer))
			{
				RemoveChild(ShieldLayer);
			}
		}
		#endregion Layer

		#region Sprite
		#region Background

		/// <summary>
		/// Fills four slots: slot 0 is Sand with ZIndex 1, and slots 1 to 3 are Instrument with
		/// ZIndex 3, 4 and 5. When restoring, slot i takes saved list i. The first slot with no
		/// saved list is set to null and the loop stops, so with two saved lists, slots 2 and 3
		/// stay null.
		/// </summary>
		private void ProduceBackground()
		{
			backgroundSprite = new BackgroundSprite[4];
			for (int i = 0; i < backgroundSprite.Length; i++)
			{
				var category = (i == 0 ? BackgroundCategory.Sand : BackgroundCategory.Instrument);
				backgroundSprite[i] = new BackgroundSprite(this, category) { Index = i, ZIndex = (i == 0 ? 1 : i + 2) };
				backgroundSprite[i].SetProperty();
				if (AngryChefGame.IsNeedRestore)
				{
					if (AngryChefGame.PlayerVariable.BackgroundSpritePostions.Count > i)
					{
						backgroundSprite[i].SetPositions(AngryChefGame.PlayerVariable.BackgroundSpritePostions[i]);
					}
					else
					{
						backgroundSprite[i] = null;
						break;
					}
				}
				BackgroundLayer.AddChild(backgroundSprite[i]);
				// Each new sprite gets one Update with the constructor's times as soon as it is
				// added.
				backgroundSprite[i].Update(this.ElapsedTime, this.TotalTime);
			}
			//for left border
			background_borderleft = new BackgroundSprite(this, BackgroundCategory.BorderLeft) { ZIndex = 1 };
			// The borders start at ZIndex 1 on ChefLayer. The Playing case changes this on each
			// frame depending on Propeller flight.
			background_borderleft.SetProperty();
			ChefLayer.AddChild(background_borderleft);
			background_borderleft.Update(this.ElapsedTime, this.TotalTime);

			//for right border
			background_borderright = new BackgroundSprite(this, BackgroundCategory.BorderRight) { ZIndex = 1 };
			background_borderright.SetProperty();
			ChefLayer.AddChild(background_borderright);
			background_borderright.Update(this.ElapsedTime, this.TotalTime);

			if (AngryChefGame.IsNeedRestore == false)
			{
				// 將背景最上層（也就是圖片的前景遮罩）獨立產生，不做任何移動
				background_front = new BackgroundSprite(this, BackgroundCategory.Front) { ZIndex = 10 };
				background_front.SetProperty();
				ChefLayer.AddChild(background_front);
				background_front.Update(this.ElapsedTime, this.TotalTime);
			}
		}

		/// <summary>
		/// Detaches the current background sprites but leaves the fields set. ProduceBackground
		/// replaces them right after in Restart.
		/// </summary>
		private void RemoveBackground()
		{
			if (ExtensionHelper.IsNotNull(backgroundSprite))
			{
				for (int i = 0; i < backgroundSprite.Length; i++)
				{
					if (ExtensionHelper.IsNotNull(backgroundSprite[i]))
					{
						BackgroundLayer.RemoveChild(backgroundSprite[i]);
					}
				}
			}
			if (ExtensionHelper.IsNotNull(background_borderleft))
			{
				ChefLayer.RemoveChild(background_borderleft);
			}
			if (ExtensionHelper.IsNotNull(background_borderright))
			{
				ChefLayer.RemoveChild(background_borderright);
			}
			if (ExtensionHelper.IsNotNull(background_front))
			{
				ChefLayer.RemoveChild(background_front);
			}
		}

		/// <summary>
		/// The timer is not reset, so once three seconds have passed, this check runs every frame.
		/// Any background sprite whose Positions list is empty is detached and set to null, which
		/// RemoveBackground and OnDeactivated then skip.
		/// </summary>
		private void RemoveBackground(TimeSpan elapsedTime)
		{
			DelayTimeRemoveBackground += (float)elapsedTime.TotalSeconds;
			if (DelayTimeRemoveBackground > 3)
			{
				if (ExtensionHelper.IsNotNull(background_front) && background_front.Positions.Count == 0)
				{
					ChefLayer.RemoveChild(background_front);
					background_front = null;
				}

				if (ExtensionHelper.IsNotNull(backgroundSprite))
				{
					for (int i = 0; i < backgroundSprite.Length; i++)
					{
						if (ExtensionHelper.IsNotNull(backgroundSprite[i]) && backgroundSprite[i].Positions.Count == 0)
						{
							BackgroundLayer.RemoveChild(backgroundSprite[i]);
							backgroundSprite[i] = null;
						}
					}

					#region Adornment
					// 移除後可以移動後再產生
					if (ExtensionHelper.IsNotNull(AdornmentSprite) && AdornmentSprite.IsCloudInit1 == false &&
						AngryChefGame.PlayerVariable.MoveDistance.Y > 0)
					{
						ProduceAdornment(AdornmentCategory.Cloud1);
						return;
					}
					if (ExtensionHelper.IsNotNull(AdornmentSprite) && AdornmentSprite.IsCloudInit2 == false &&
						AngryChefGame.PlayerVariable.MoveDistance.Y > 30)
					{
						ProduceAdornment(AdornmentCategory.Cloud2);
						return;
					}
					if (ExtensionHelper.IsNotNull(AdornmentSprite) && AdornmentSprite.IsJellyfishInit1 == false &&
						AngryChefGame.PlayerVariable.MoveDistance.Y > 180)
					{
						ProduceAdornment(AdornmentCategory.Jellyfish1);
						return;
					}
					if (ExtensionHelper.IsNotNull(AdornmentSprite) && AdornmentSprite.IsJellyfishInit2 == false &&
						AngryChefGame.PlayerVariable.MoveDistance.Y > 320)
					{
						ProduceAdornment(AdornmentCategory.Jellyfish2);
                        // The jellyfish step also drops both cloud categories from the shared
                        // adornment sprite.
                        RemoveAdornment(AdornmentCategory.Cloud1);
                        RemoveAdornment(AdornmentCategory.Cloud2);
						return;
					}
					if (ExtensionHelper.IsNotNull(AdornmentSprite) && AdornmentSprite.IsStarInit1 == false &&
						AngryChefGame.PlayerVariable.MoveDistance.Y > 550)
					{
						ProduceAdornment(AdornmentCategory.Star1);
						return;
					}
					if (ExtensionHelper.IsNotNull(AdornmentSprite) && AdornmentSprite.IsStarInit2 == false &&
						AngryChefGame.PlayerVariable.MoveDistance.Y > 700)
					{
						ProduceAdornment(AdornmentCategory.Star2);
						return;
					}
					#endregion Adornment
				}
			}
		}

		#region Background - Adornment
		/// <summary>
		/// Creates the shared adornment sprite only once, at ZIndex 2 on BackgroundLayer, which
		/// sits between Sand (1) and the instrument slots (3 to 5).
		/// </summary>
		private void ProduceAdornment()
		{
			if (AdornmentSprite == null)
			{
				AdornmentSprite = new AdornmentSprite(this) { ZIndex = 2 };
				BackgroundLayer.AddChild(AdornmentSprite);
			}
		}
		// 當背景出現時，產生Adornment物件
		private void ProduceAdornment(AdornmentCategory category)
		{
			// Creates the sprite if it is missing and then turns the given category on, so callers
			// don't need to create it first.
			if (AdornmentSprite == null)
			{
				AdornmentSprite = new AdornmentSprite(this) { ZIndex = 2 };
				BackgroundLayer.AddChild(AdornmentSprite);
			}
			AdornmentSprite.SetProperty(category);
		}

		private void RemoveAdornment(AdornmentCategory category)
		{
			if (ExtensionHelper.IsNotNull(AdornmentSprite))
			{
				AdornmentSprite.RemoveCategory(category);
			}
		}

		private void RemoveAdornment()
		{
			if (ExtensionHelper.IsNotNull(AdornmentSprite))
			{
				BackgroundLayer.RemoveChild(AdornmentSprite);
			}
			// Setting the field to null makes the next ProduceAdornment build a new sprite.
			AdornmentSprite = null;
		}
		#endregion Background - Adornment
		#endregion Background

		#region ScoreSprite
		private void ProduceScoreSprite()
		{
			// The sprite sits on ChefLayer, but its number is drawn separately in Draw.
			scoreSprite = new ScoreSprite();
			scoreSprite.SetProperty(this);
			ChefLayer.AddChild(scoreSprite);
		}

		private void RemoveScoreSprite()
		{
			if (ExtensionHelper.IsNotNull(scoreSprite))
			{
				// The high score tip label lives on CtrlLayer, so it has to be detached from there
				// separately.
				if (ExtensionHelper.IsNotNull(scoreSprite.lb_highscoretip))
				{
					CtrlLayer.RemoveChild(scoreSprite.lb_highscoretip);
				}
				ChefLayer.RemoveChild(scoreSprite);
			}
		}
		#endregion ScoreSprite

		#region Difficulty
		// 依據分數取得當下的遊戲難度
		private void CalcDifficultyLevel()
		{
			// A score above the last threshold gives the top level, Length - 1. Otherwise the
			// first i with ScoreLevel[i - 1] <= score < ScoreLevel[i] gives level i - 1. A score
			// below the first threshold, or exactly equal to the last, matches no branch and
			// leaves DifficultLevel unchanged.
			if (AngryChefGame.PlayerVariable.TotalScorePerRounds > Config.ScoreLevel[Config.ScoreLevel.Length - 1])
			{
				AngryChefGame.PlayerVariable.DifficultLevel = Config.ScoreLevel.Length - 1;
				return;
			}
			else
			{
				for (int i = 1; i < Config.ScoreLevel.Length; i++)
				{
					if (Config.ScoreLevel[i - 1] <= AngryChefGame.PlayerVariable.TotalScorePerRounds && AngryChefGame.PlayerVariable.TotalScorePerRounds < Config.ScoreLevel[i])
					{
						AngryChefGame.PlayerVariable.DifficultLevel = (i - 1);
						return;
					}
				}
			}
		}
		#endregion Difficulty

		#region Shield
		private void ProduceShield(Vector2 pos)
		{
			// The pickup is a single-frame sprite that does not loop, with collision offset 10 and
			// ZIndex 9.
			ShieldSprite = new MyUserSpriteBase(Get<Texture2D>("Play", "shield_live"), new Point(1, 1), new Point(0, 0), 0.6f, true)
			{
                IsFrameLoop = false,
				CollisionOffset = 10,
				ZIndex = 9,
			};
			// Vector2.Zero means "place it near the next obstacle". X is 60 when that obstacle's X
			// is below 240, otherwise 420. Y is -600 when the obstacle is above -800, otherwise
			// 200 higher than it. For example, an obstacle at (420, -300) gives (420, -500), and
			// with no obstacle array the fallback (70, -100) gives (60, -300).
			if (pos == Vector2.Zero)
			{
				var _pos = GetLastObstaclePos();
				float x = _pos.X < 240f ? 60 : 420;
				float y = _pos.Y < -800 ? -600f : _pos.Y - 200;
				ShieldSprite.Position = new Vector2(x, y);
			}
			else
			{
				ShieldSprite.Position = pos;
			}
			ChefLayer.AddChild(ShieldSprite);
		}

		// 隨機產生護盾
		private void RandomShield(TimeSpan elapsedTime, float speed, Vector2 direction, float percent)
		{
			#region 護盾
			// 出現護盾的判斷，一場遊戲只出現一次
			if (AngryChefGame.PlayerVariable.IsShowShieldInMinScore == false &&
				AngryChefGame.PlayerVariable.TotalScorePerRounds >= 500 &&
                !ExtensionHelper.IsNotNull(ShieldSprite))
			{
				// The first pickup of a round appears once the score reaches 500 and no pickup is
				// on screen. IsShowShieldInMinScore keeps it to one per round.
				ProduceShield(Vector2.Zero);
				ShieldEffect = new RotationScaleHelper();
				AngryChefGame.PlayerVariable.IsShowShieldInMinScore = true;
			}
			// 分數到達2000的倍數時，隨機判斷是否出現護盾
			const int RATEVALUE = 30;
			// Each 2000-point band allows one roll. For example, a score of 4100 is band 2, and
			// entering a new band clears IsShowShieldInAvgScore. A roll of 30 or less on Next(100)
			// produces a pickup, and the flag is set either way.
			if (AngryChefGame.PlayerVariable.TotalScorePerRounds >= 2000)
			{
				int nowScoreLevel = (int)(AngryChefGame.PlayerVariable.TotalScorePerRounds / 2000);
				if (nowScoreLevel != ScoreLevel)
				{
					ScoreLevel = nowScoreLevel;
					AngryChefGame.PlayerVariable.IsShowShieldInAvgScore = false;
				}

				if (AngryChefGame.PlayerVariable.IsShowShieldInAvgScore == false)
				{
					int random = RandomManager.Current.Next(100);
					if (random <= RATEVALUE)
					{
						ProduceShield(Vector2.Zero);
						ShieldEffect = new RotationScaleHelper();
					}
					AngryChefGame.PlayerVariable.IsShowShieldInAvgScore = true;
				}
			}

			if (ExtensionHelper.IsNotNull(ShieldSprite) && ShieldSprite.Visible)
			{
				// The pickup moves by direction Y × speed × percent × seconds. Since percent is
				// speed / 600, speed 600 with d.Y 1 moves it 600 units per second, while speed 300
				// moves it 150.
				ShieldSprite.Position += new Vector2(0, (direction.Y * speed * percent * (float)elapsedTime.TotalSeconds));
				ShieldEffect.PlayScaleEffect(ShieldSprite, 0.5f, 0.7f, 0.025f, 25f);
			}

			// 移除出畫面的護盾
			if (ExtensionHelper.IsNotNull(ShieldSprite) && ShieldSprite.Position.Y > 1500)
			{
				// Pickups past Y 1500 are removed, which also nulls the field so a new one can be
				// produced.
				RemoveShield();
			}
			#endregion 護盾
		}

		private void RemoveShield()
		{
			if (ExtensionHelper.IsNotNull(ShieldSprite))
			{
				if (ExtensionHelper.IsNotNull(ShieldEffect))
				{
					// The pulse scale is put back to 1 before the effect is dropped and the sprite
					// is detached.
					ShieldEffect.ResetScaleEffect(ShieldSprite, 1f, 0, 0);
					ShieldEffect = null;
				}

				ChefLayer.RemoveChild(ShieldSprite);
				ShieldSprite = null;
			}
		}
		#endregion Shield

		#region Chef
		private void ProduceChef()
		{
			// 角色的創造，因為角色有生命週期，不會被用到就移除
			ChefSprite = new ChefSprite();
			// The chef is added to ChefLayer before SetProperty receives this screen.
			ChefLayer.AddChild(ChefSprite);
			ChefSprite.SetProperty(this);
		}

		private void ProduceEnergyTank()
		{
			// 恢復當時取得的大絕招
			if (AngryChefGame.PlayerVariable.EnergyTankCount > 0)
			{
				// The energy tank index is the first character of the saved EnergyTankName. For
				// example, a name starting with "2" gives index 2, and a non-digit first character
				// makes TryParse leave 0. The saved count is then applied to that index as kills
				// and power, and the chef is switched to that unbeaten form.
				int index = 0;
				int.TryParse(AngryChefGame.PlayerVariable.EnergyTankName.Substring(0, 1), out index);
				ChefSprite.KillObstructionCount[index] = AngryChefGame.PlayerVariable.EnergyTankCount;
				ChefSprite.CurrentObstructionCategoryIndex = index;
				ChefSprite.IsShowDust = false;
				ChefSprite.AddPower(index, AngryChefGame.PlayerVariable.EnergyTankCount);
				ChefSprite.ChangeUnbeaten(index);
			}
		}

		private void RemoveChef()
		{
			if (ExtensionHelper.IsNotNull(ChefSprite))
			{
				if (ExtensionHelper.IsNotNull(ChefSprite.EnergyTankLabel))
				{
					// Energy tank labels live on CtrlLayer, so each is detached there before the
					// chef is removed from ChefLayer.
					for (int i = 0; i < ChefSprite.EnergyTankLabel.Length; i++)
					{
						if (ExtensionHelper.IsNotNull(ChefSprite.EnergyTankLabel[i]))
						{
							CtrlLayer.RemoveChild(ChefSprite.EnergyTankLabel[i]);
						}
					}
				}
				ChefLayer.RemoveChild(ChefSprite);
			}
		}
		#endregion Chef

		#region Obstacle
		// 在此新增障礙物
		private void ProduceObstacle()
		{
			#region 障礙物創造
			// 創建數組，數量根據障礙物最大數量多少
			ObstacleHelper = new ObstacleHelper();
			// Creates a fresh helper and five empty slots. The first obstacle is at Y -800, and
			// each next one is placed higher by a gap from CalcObstaclePositionY.
			ObstructionSprite = new ObstructionSprite[5];

			// 創建障礙物
			float _pos = -800;
			ObstacleHelper.ProduceObstacleList();
			for (int i = 0; i < ObstacleHelper.ObstacleList.Count; i++)
			{
				float x = CalcObstaclePositionX(ObstacleHelper.ObstacleList[i], ObstacleHelper.IsLeftSideList[i]);
				ObstructionSprite[i] = new ObstructionSprite(this);
				ObstructionSprite[i].SetProperty(ObstacleHelper.ObstacleList[i], ObstacleHelper.IsLeftSideList[i], new Vector2(x, _pos));
				ObstructionSprite[i].Visible = true;
				ObstructionSprite[i].ZIndex = 3;
				ObstructionSprite[i].ObstructionIndex = i;

				ChefLayer.AddChild(ObstructionSprite[i]);

				// 下一個障礙物的位置
				_pos -= CalcObstaclePositionY();
			}
			#endregion 障礙物創造
		}

		private void ChangeObstacle()
		{
			// Only ObstacleList.Count - ExsitObstacleCount obstacles are placed, where
			// ExsitObstacleCount was counted just before by NeedNewObstacle. For example, a list
			// of 5 with 2 still valid places 3. They start one gap above the current topmost
			// obstacle.
			ObstacleHelper.ProduceObstacleList();

			// 創造新一波的障礙物從上一個障礙物計算
			float _pos = GetTopObstaclePos().Y - CalcObstaclePositionY();
			for (int i = 0; i < (ObstacleHelper.ObstacleList.Count - ObstacleHelper.ExsitObstacleCount); i++)
			{
				float x = CalcObstaclePositionX(ObstacleHelper.ObstacleList[i], ObstacleHelper.IsLeftSideList[i]);
				// Each new obstacle takes the first hidden, non-null slot. If none is free, that
				// obstacle is skipped, but the position still moves up for the next one.
				for (int j = 0; j < ObstructionSprite.Length; j++)
				{
					if (ObstructionSprite[j] != null && ObstructionSprite[j].Visible == false)
					{
						ObstructionSprite[j].SetProperty(ObstacleHelper.ObstacleList[i], ObstacleHelper.IsLeftSideList[i], new Vector2(x, _pos));
						ObstructionSprite[j].Visible = true;
						break;
					}
				}

				// 下一個障礙物的位置
				_pos -= CalcObstaclePositionY();
			}
		}

		private void ChangeGroupObstacle()
		{
			// A group wave packs obstacles closer: 500 to 600 above the top obstacle, then 250 to
			// 300 between each.
			ObstacleHelper.ProduceGroupObstacleList();

			// 創造新一波的障礙物從上一個障礙物計算
			float _pos = GetTopObstaclePos().Y - RandomManager.Current.Next(500, 600);
			for (int i = 0; i < (ObstacleHelper.ObstacleList.Count - ObstacleHelper.ExsitObstacleCount); i++)
			{
				float x = CalcObstaclePositionX(ObstacleHelper.ObstacleList[i], ObstacleHelper.IsLeftSideList[i]);
				for (int j = 0; j < ObstructionSprite.Length; j++)
				{
					if (ObstructionSprite[j] != null && ObstructionSprite[j].Visible == false)
					{
						ObstructionSprite[j].SetProperty(ObstacleHelper.ObstacleList[i], ObstacleHelper.IsLeftSideList[i], new Vector2(x, _pos));
						ObstructionSprite[j].Visible = true;
						break;
					}
				}

				// 下一個障礙物的位置
				_pos -= RandomManager.Current.Next(250, 300);
			}
		}

		private float CalcObstaclePositionX(ObstructionCategory obstacleCategory, bool isLeftSide)
		{
			// X positions mirror around 240: pairs of 60 and 420, 50 and 430, and 80 and 400.
			// Monkey, Spider and None return 420 for a left-side obstacle, while the others return
			// the smaller value.
			switch (obstacleCategory)
			{
				// 障礙物 座標描繪在障礙物圖片指定的位置
				case ObstructionCategory.Monkey:
					return isLeftSide ? 420 : 60;
				case ObstructionCategory.Cockroach:
					return isLeftSide ? 60 : 420;
				case ObstructionCategory.Spider:
					return isLeftSide ? 420 : 60;
				case ObstructionCategory.Housefly:
					return isLeftSide ? 50 : 430;
				case ObstructionCategory.Flower:
					return isLeftSide ? 60 : 420;
				case ObstructionCategory.Stump:
					return isLeftSide ? 60 : 420;
				case ObstructionCategory.Stone:
					return isLeftSide ? 80 : 400;
				case ObstructionCategory.None:
				default:
					return isLeftSide ? 420 : 60;
			}
		}

		private float CalcObstaclePositionY()
		{
			// Gap ranges tighten as difficulty rises, from 1250 to 2250 at level 0 down to 250 to
			// 600 at level 6. Any other level uses a fixed gap of 800.
			switch (AngryChefGame.PlayerVariable.DifficultLevel)
			{
				case 0:
					return RandomManager.Current.Next(1250, 2250);
				case 1:
					return RandomManager.Current.Next(1000, 2000);
				case 2:
					return RandomManager.Current.Next(750, 1550);
				case 3:
					return RandomManager.Current.Next(500, 1250);
				case 4:
					return RandomManager.Current.Next(250, 1000);
				case 5:
					return RandomManager.Current.Next(250, 750);
				case 6:
					return RandomManager.Current.Next(250, 600);
				default:
					return 800;
			}
		}

		// 取得最上方障礙物的座標
		private Vector2 GetTopObstaclePos()
		{
			// Returns the valid obstacle with the smallest Y, which is the highest on screen.
			// Vector2.Zero is returned when no slot is valid.
			Vector2 pos = Vector2.Zero;
			for (int i = 0; i < ObstructionSprite.Length; i++)
			{
				if (ExtensionHelper.IsValid(ObstructionSprite[i]))
				{
					if (pos == Vector2.Zero)
					{
						pos = ObstructionSprite[i].Position;
					}
					else if (ObstructionSprite[i].Position.Y < pos.Y)
					{
						pos = ObstructionSprite[i].Position;
					}
				}
			}
			return pos;
		}

		// 取得上一個障礙物的位置，為了護盾出現用的多判斷了螢幕內上下方
		private Vector2 GetLastObstaclePos()
		{
			// Before ProduceObstacle runs there is no array, so the fixed point (70, -100) is
			// returned.
			if (ObstructionSprite == null)
			{
				return new Vector2(70, -100);
			}

			Vector2 pos = Vector2.Zero;
			for (int i = 0; i < ObstructionSprite.Length; i++)
			{
				// Among valid obstacles above the screen (Y < 0), the one with the largest Y is
				// kept, which is the next to enter. For example, with Y -300 and -1200 it returns
				// -300. If none is above the screen, it returns Vector2.Zero.
				if (ExtensionHelper.IsValid(ObstructionSprite[i]) && ObstructionSprite[i].Position.Y < 0)
				{
					if (pos == Vector2.Zero)
					{
						pos = ObstructionSprite[i].Position;
					}
					if (pos.Y < ObstructionSprite[i].Position.Y)
					{
						pos = ObstructionSprite[i].Position;
					}
				}
			}
			return pos;
		}

		private bool NeedNewObstacle()
		{
			// Stores the count of valid slots in the helper, where ChangeObstacle and
			// ChangeGroupObstacle read it on the same frame. Two or fewer valid obstacles means a
			// new wave is needed.
			ObstacleHelper.ExsitObstacleCount = 0;
			for (int i = 0; i < ObstructionSprite.Length; i++)
			{
				if (ExtensionHelper.IsValid(ObstructionSprite[i]))
				{
					ObstacleHelper.ExsitObstacleCount++;
				}
			}
			if (ObstacleHelper.ExsitObstacleCount <= 2)
			{
				return true;
			}
			return false;
		}

		private void RemoveObstacle()
		{
			if (ExtensionHelper.IsNotNull(ObstructionSprite))
			{
				for (int i = 0; i < ObstructionSprite.Length; i++)
				{
					if (ExtensionHelper.IsNotNull(ObstructionSprite[i]))
					{
						// Obstacles are detached from ChefLayer, but the array keeps its
						// references until ProduceObstacle replaces it.
						ChefLayer.RemoveChild(ObstructionSprite[i]);
					}
				}
			}
		}

		//rule:for restore the hit side obstacle will show on view's top's side.
		//method:in screen, add clear obstacle method by obstacle state.
		//1.screen have obstacle 
		private bool ViewScreenHaveObstacle()
		{
			// Returns false before the first wave exists, so the boss arm and boss checks can run
			// in the Ready and Start period.
			if (ObstructionSprite == null)
				return false;
			for (int i = 0; i < ObstructionSprite.Length; i++)
			{
				if (ExtensionHelper.IsValid(ObstructionSprite[i]) && ExtensionHelper.ContainsScreen(ObstructionSprite[i]))
				{
					return true;
				}
			}
			return false;
		}
		//2. clear obstacle data on screen
		private void ViewScreenClearObstacle()
		{
			for (int i = 0; i < ObstructionSprite.Length; i++)
			{
				// Obstacles in view are hidden, marked as already hit for both body and weapon so
				// DetectCollisionCheck skips them, and moved to (0, 1000). Being hidden makes them
				// free slots for the next wave.
				if (ExtensionHelper.IsValid(ObstructionSprite[i]) && ExtensionHelper.ContainsScreen(ObstructionSprite[i]))
				{
					ObstructionSprite[i].Visible = false;
					ObstructionSprite[i].IsCollision = true;
					ObstructionSprite[i].IsWeaponCollision = true;
					ObstructionSprite[i].Position = new Vector2(0,1000);
				}
			}
		}
		//3.clear last obstacle data
		//when a restored game starts, the old obstacles show on the same position as before,
		//so the chef would die immediately without clearing the last one.
		private void ClearLastObstacle()
		{
			//for the during game while you save game right after starting
			if(!AngryChefGame.PlayerVariable.IsClearLastObstacle) {
				//you won't clear any obstacle.
				AngryChefGame.PlayerVariable.IsClearLastObstacle = true;
				return;
			}
			//started game -> compute pos Y lower than 0 -> found last obstacle -> clear.
			int lastobstacleindex = -1;
			for (int i = 0; i < ObstructionSprite.Length; i++)
			{
				// Picks the valid obstacle above the screen with the largest Y. For example, slots
				// at Y -900 and -200 select the -200 one. If none is above the screen, slot 0 is
				// cleared.
				if (ExtensionHelper.IsValid(ObstructionSprite[i]) && ObstructionSprite[i].Position.Y < 0)
				{
					if (lastobstacleindex == -1)
					{
						lastobstacleindex = i;
					}
					if (ObstructionSprite[lastobstacleindex].Position.Y < ObstructionSprite[i].Position.Y)
					{
						//compute y pos to find last one
						lastobstacleindex = i;
					}
				}
			}
			//no obstacle found under position y < 0, use index '0'.
			if (lastobstacleindex == -1)
			{
				lastobstacleindex = 0;
			}
			ObstructionSprite[lastobstacleindex].Visible = false;
			ObstructionSprite[lastobstacleindex].IsCollision = true;
			ObstructionSprite[lastobstacleindex].IsWeaponCollision = true;
			ObstructionSprite[lastobstacleindex].Position = new Vector2(0, 1000);
		}
		//4.clear obstacle after chef has been dead
		private void ClearCollisionObstacle()
		{
			for (int i = 0; i < ObstructionSprite.Length; i++)
			{
				// Hides every obstacle that killed the chef, in the same way
				// ViewScreenClearObstacle hides those in view.
				if (ObstructionSprite[i].IsCollisionForChefDeath)
				{
					ObstructionSprite[i].Visible = false;
					ObstructionSprite[i].IsCollision = true;
					ObstructionSprite[i].IsWeaponCollision = true;
					ObstructionSprite[i].Position = new Vector2(0,1000);
				}
			}
		}
		#endregion Obstacle

		#region Branch
		private void ProduceBranch()
		{
			// The branch is drawn at ZIndex 8 on ChefLayer, at X 0 and 180 to 280 above the next
			// obstacle.
			lb_branch = new MyLabelBase(Get<Texture2D>("Play", "branch"), 1f, 1f, true)
			{
				ZIndex = 8
			};
			var pos = GetLastObstaclePos();
			lb_branch.Position = new Vector2(0, pos.Y - RandomManager.Current.Next(180, 280));
			ChefLayer.AddChild(lb_branch);
		}

		private void RandomBranch(TimeSpan elapsedTime, float speed, Vector2 direction, float percent)
		{
			// The timer only advances while obstacles are attacking, difficulty is 4 or less and
			// no branch exists. Every time it passes ten seconds it resets, and a roll below 20 on
			// Next(100) produces a branch.
			if (AngryChefGame.PlayerVariable.IsObstructionAttack &&
				AngryChefGame.PlayerVariable.DifficultLevel <= 4 &&
                !ExtensionHelper.IsNotNull(lb_branch))
			{
				// 每十秒判斷1次抽籤是否要出現
				DelayTimeToShowBranch += (float)elapsedTime.TotalSeconds;
				if (DelayTimeToShowBranch > 10)
				{
					DelayTimeToShowBranch = 0;
					int number = RandomManager.Current.Next(100);
					if (number < 20)
					{
						ProduceBranch();
					}
				}
			}

			// 依照角色和背景速度移動
			if (ExtensionHelper.IsNotNull(lb_branch) && lb_branch.Visible)
			{
				// The branch uses the same speed² / 600 movement as the shield pickup, and it is
				// removed once its Y reaches 1500.
				lb_branch.Position += new Vector2(0f, (direction.Y * speed * percent * (float)elapsedTime.TotalSeconds));
				if (lb_branch.Position.Y >= 1500)
				{
					RemoveBranch();
				}
			}
		}

		private void RemoveBranch()
		{
			if (ExtensionHelper.IsNotNull(lb_branch))
			{
				ChefLayer.RemoveChild(lb_branch);
			}
			// Setting the field to null lets RandomBranch start rolling for a new branch.
			lb_branch = null;
		}
		#endregion Branch

		#region BossArm
		private void ProduceBossArm()
		{
			// Only one arm exists at a time. It sits on ObsLayer, below the chef layer's ZIndex.
			if (BossArmSprite == null)
			{
				BossArmSprite = new BossArmSprite(this);
				BossArmSprite.SetProperty(true);
				ObsLayer.AddChild(BossArmSprite);
			}
		}

		private void RemoveBossArm()
		{
			if (ExtensionHelper.IsNotNull(BossArmSprite))
			{
				ObsLayer.RemoveChild(BossArmSprite);
			}
			// Setting the field to null lets the Produce Boss branch in Update see that the arm is
			// gone.
			BossArmSprite = null;
		}
		#endregion BossArm

		#region Boss
		private void ProduceBoss()
		{
			// Only one boss exists at a time, and it goes on ChefLayer with the obstacles.
			if (BossSprite == null)
			{
				BossSprite = new BossSprite(this);
				BossSprite.SetProperty();
				ChefLayer.AddChild(BossSprite);
			}
		}

		private void RemoveBoss()
		{
			if (ExtensionHelper.IsNotNull(BossSprite))
			{
				ChefLayer.RemoveChild(BossSprite);
			}
			BossSprite = null;
		}
		#endregion Boss

		#region Bouns
		/// <summary>
		/// The count passed in is the running BossKillCount, both after a live kill and on restore.
		/// </summary>
		private void ProduceBouns(int count)
		{
			if (BounsSprite == null)
			{
				BounsSprite = new BounsSprite(this, count);
				BounsSprite.isNotHandlePositionForChild = true;
				BounsSprite.SetProperty();
				ChefLayer.AddChild(BounsSprite);
			}
		}

		private void RemoveBouns()
		{
			if (ExtensionHelper.IsNotNull(BounsSprite))
			{
				ChefLayer.RemoveChild(BounsSprite);
			}
			// A null field is what lets the milestone's three-second wait in Update begin.
			BounsSprite = null;
		}
		#endregion Bouns

		#region Shield Shine
		private void ShineShieldLabel()
		{
			if (!IsStartPlayShieldShine)
			{
				return;
			}
			if (BtnShieldEffect == null)
			{
				BtnShieldEffect = new RotationScaleHelper();
			}

			// For six cycles the button and label both pulse between 0.95 and 1.05 in steps of
			// 0.01. Each time the effect reports ComplatedLevel, the cycle count goes up.
			if (ShieldShineCount < 6)
			{
				BtnShieldEffect.PlayScaleEffect(btn_shield, 0.95f, 1.05f, 0.01f);
				BtnShieldEffect.PlayScaleEffect(lb_shield, 0.95f, 1.05f, 0.01f);
			}
			if (BtnShieldEffect.ComplatedLevel)
			{
				if (ShieldShineCount >= 6)
				{
					// After six cycles both are eased back to scale 1. Because of &&, the label
					// reset only runs once the button reset returns true. When both return true,
					// the shine ends and the count returns to 0.
					if (BtnShieldEffect.ResetScaleEffect(btn_shield, 1f, 0.01f) && BtnShieldEffect.ResetScaleEffect(lb_shield, 1f, 0.01f))
					{
						IsStartPlayShieldShine = false;
						ShieldShineCount = 0;
					}
				}
				else
				{
					ShieldShineCount++;
				}
			}
		}
		#endregion Shield Shine

		#region Produce When Restore
		private void ProduceSprite()
		{
			// Only a restored round does this. It rebuilds obstacles, the shield pickup, the bonus
			// and the boss progress from the saved PlayerVariable.
			if (AngryChefGame.IsNeedRestore)
			{
				ProduceObstacle();
				// OnDeactivated saves Vector2.Zero when no pickup existed, and its X of 0 fails
				// the X > 10 test, so no pickup is recreated in that case.
				if (ExtensionHelper.ContainsScreen(AngryChefGame.PlayerVariable.ShieldSpritePosition) && AngryChefGame.PlayerVariable.ShieldSpritePosition.X > 10)
				{
					ProduceShield(AngryChefGame.PlayerVariable.ShieldSpritePosition);
					ShieldEffect = new RotationScaleHelper();
				}

				if (AngryChefGame.PlayerVariable.IsNewMilestone)
				{
					ProduceBouns(AngryChefGame.PlayerVariable.BossKillCount);
				}

				if (AngryChefGame.PlayerVariable.IsNewHighestScore)
				{
					// A round saved after a new high score restarts at the base direction with
					// speed 600 and percent 1.
					AngryChefGame.PlayerVariable.SpriteDirection = Config.FirstPlayingDirection;
					AngryChefGame.PlayerVariable.Speed = 600;
					AngryChefGame.PlayerVariable.SpeedPercent = 1;
				}

				scoreSprite.number.update((int)AngryChefGame.PlayerVariable.TotalScorePerRounds);
				if (AngryChefGame.PlayerVariable.IsBossArmAttack)
				{
					// An arm that was fleeing when saved counts as beaten. Otherwise
					// IsShowBossArmOnActivated makes the Playing case spawn it again.
					if (AngryChefGame.PlayerVariable.IsBossArmFlee)
					{
						AngryChefGame.PlayerVariable.IsBossArmFlee = false;
						AngryChefGame.PlayerVariable.IsKillBossArm = true;
						AngryChefGame.PlayerVariable.IsObstructionAttack = true;
						AngryChefGame.PlayerVariable.IsBossArmAttack = false;
						AngryChefGame.PlayerVariable.IsShowBossArmOnActivated = false;
					}
					else
					{
						AngryChefGame.PlayerVariable.IsShowBossArmOnActivated = true;
					}
				}
				if (AngryChefGame.PlayerVariable.IsBossAttack)
				{
					// A boss that was fleeing counts as a kill. Otherwise the counters are set to
					// 2 and 3 so the Produce Boss conditions in Update hold.
					// IsSetObstructionAttack is set so the current IsObstructionAttack value is
					// kept.
					if (AngryChefGame.PlayerVariable.IsBossFlee)
					{
						AngryChefGame.PlayerVariable.BossKillCount++;
						AngryChefGame.PlayerVariable.IsKillBoss = true;
						AngryChefGame.PlayerVariable.IsBossAttack = false;
					}
					else
					{
						AngryChefGame.PlayerVariable.KillBossArmCount = 2;
						AngryChefGame.PlayerVariable.KillObstacleCount = 3;
						AngryChefGame.PlayerVariable.IsBossOnActivated = true;
						AngryChefGame.PlayerVariable.IsSetObstructionAttack = true;
						AngryChefGame.PlayerVariable.IsShowBossOnActivated = true;
					}
				}
				AngryChefGame.PlayerVariable.IsClearLastObstacle = false;
				// Runs last, after ProduceChef has created the chef that receives the energy tank.
				ProduceEnergyTank();
			}
		}
		#endregion Produce When Restore

		#region Collision
		// 檢查碰撞
		private void DetectCollisionCheck()
		{
			// 角色死亡時，不做以下判斷
			if (AngryChefGame.PlayerVariable.ChefCurrentState == ChefState.Death)
			{
				// Nothing is checked after the chef dies, so a dead chef collects no further hits,
				// kills or shields.
				return;
			}

			#region Obstacle
			// 增加障礙物碰撞
			for (int i = 0; i < ObstructionSprite.Length; i++)
			{
				// IsCollision allows one body hit per obstacle. A kill adds to KillObstacleCount,
				// which feeds the boss arm and boss triggers. A failed kill kills the chef, marks
				// the obstacle for ClearCollisionObstacle and reverses the direction.
				if (!ObstructionSprite[i].IsCollision && ChefSprite.DetectCollision(ObstructionSprite[i], false))
				{
					ObstructionSprite[i].IsCollision = true;
					if (ChefSprite.IsSuccessKillObstruction(ObstructionSprite[i].Category))
					{
						AngryChefGame.PlayerVariable.IsKillObstruction = true;
						AngryChefGame.PlayerVariable.KillObstacleCount++;
						ObstructionSprite[i].ChangeState(ObstructionState.Death);
					}
					else
					{
						ChefSprite.ChangeState(ChefSprite.IsLeftSide, ChefState.Death);
						ObstructionSprite[i].IsCollisionForChefDeath = true;
						AngryChefGame.PlayerVariable.SpriteDirection = -Config.FirstPlayingDirection;
					}
				}

				#region Weapon
				// A Housefly's weapon is checked on its own and judged as the Plunger category,
				// with IsWeaponCollision allowing one hit.
				if (ObstructionSprite[i].Category == ObstructionCategory.Housefly &&
    ExtensionHelper.IsValid(ObstructionSprite[i].us_Weapon) && !ObstructionSprite[i].IsWeaponCollision &&
					ChefSprite.DetectCollision(ObstructionSprite[i].us_Weapon, false))
				{
					ObstructionSprite[i].IsWeaponCollision = true;
					if (ChefSprite.IsSuccessKillObstruction(ObstructionCategory.Plunger))
					{
						AngryChefGame.PlayerVariable.IsKillObstruction = true;
						AngryChefGame.PlayerVariable.KillObstacleCount++;
						ObstructionSprite[i].ChangeWeaponState(ObstructionState.Death);
					}
					else
					{
						ChefSprite.ChangeState(ChefSprite.IsLeftSide, ChefState.Death);
						ObstructionSprite[i].IsCollisionForChefDeath = true;
						AngryChefGame.PlayerVariable.SpriteDirection = -Config.FirstPlayingDirection;
					}
				}
				#endregion Weapon
			}
			#endregion Obstacle

			#region BossArm
			// 增加BossArm碰撞
			if (ExtensionHelper.IsNotNull(BossArmSprite) && BossArmSprite.Visible)
			{
				// IsChangeColor allows one contact per arm. A hit while jumping or unbeaten
				// counts, and the second hit resets the count to 0, adds a beaten arm and makes
				// the arm flee. An equipped shield also counts the hit but is used up. Without
				// either, the chef dies and the arm flees.
				if (!BossArmSprite.IsChangeColor && ChefSprite.DetectCollision(BossArmSprite, false))
				{
					BossArmSprite.IsChangeColor = true;
					if (AngryChefGame.PlayerVariable.ChefCurrentState == ChefState.Jumping || AngryChefGame.PlayerVariable.ChefCurrentState == ChefState.Unbeaten)
					{
						AngryChefGame.PlayerVariable.HitBossArmTimes += 1;
						if (AngryChefGame.PlayerVariable.HitBossArmTimes >= 2)
						{
							AngryChefGame.PlayerVariable.HitBossArmTimes = 0;
							AngryChefGame.PlayerVariable.KillBossArmCount += 1;
							AngryChefGame.PlayerVariable.IsBossArmFlee = true;
						}
					}
					else if (AngryChefGame.PlayerVariable.ChefShieldEnabled)
					{
						AngryChefGame.PlayerVariable.HitBossArmTimes += 1;
						if (AngryChefGame.PlayerVariable.HitBossArmTimes >= 2)
						{
							AngryChefGame.PlayerVariable.HitBossArmTimes = 0;
							AngryChefGame.PlayerVariable.KillBossArmCount += 1;
							AngryChefGame.PlayerVariable.IsBossArmFlee = true;
						}
						// 播放護盾飄盾粉的效果
						IsStartPlayShieldShine = true;
						// 取消護盾的裝備
						AngryChefGame.PlayerVariable.ChefShieldEnabled = false;
					}
					else
					{
						AngryChefGame.PlayerVariable.IsBossArmFlee = true;
						ChefSprite.ChangeState(ChefSprite.IsLeftSide, ChefState.Death);
						AngryChefGame.PlayerVariable.SpriteDirection = -Config.FirstPlayingDirection;
					}
				}
			}
			#endregion BossArm

			#region Boss
			// 增加Boss碰撞
			if (ExtensionHelper.IsNotNull(BossSprite))
			{
				if (ExtensionHelper.IsNotNull(BossSprite.us_Bullet))
				{
					//1.check boss's bullet array
					for (int i = 0; i < BossSprite.us_Bullet.Length; i++)
					{
						// A bullet with opacity 0 is treated as already spent. Hitting a visible
						// bullet sets its opacity to 0, then either records the kill position or
						// sends the boss up as the chef dies.
						if (BossSprite.us_Bullet[i].Visible && BossSprite.us_Bullet[i].Opacity != 0 && ChefSprite.DetectCollision(BossSprite.us_Bullet[i]))
						{
							//2.if chef collides with a visible bullet, hide the bullet and set chef's property
							BossSprite.us_Bullet[i].Opacity = 0;
							if (ChefSprite.IsSuccessKillObstruction(ObstructionCategory.BossBullet))
							{
								AngryChefGame.PlayerVariable.IsKillObstruction = true;
								BossSprite.IsBulletCollision[i] = true;
								BossSprite.BulletCollisionPos[i] = BossSprite.us_Bullet[i].Position;
							}
							else
							{
								BossSprite.ChangeBossState(BossState.ToUpAsChefDeath);
								ChefSprite.ChangeState(ChefSprite.IsLeftSide, ChefState.Death);
								AngryChefGame.PlayerVariable.SpriteDirection = -Config.FirstPlayingDirection;
							}
						}

					}
				}

				if (!BossSprite.IsArmCollision)
				{
					// Arm hits count only while the boss arm is moving down or up. us_BossBody[1]
					// and [4] have separate counters, and five hits on either one, for example
					// five jumps onto the same arm, move the boss to ToArmToDrop.
					if (AngryChefGame.PlayerVariable.BossCurrentState == BossState.ToArmToDown ||
                        AngryChefGame.PlayerVariable.BossCurrentState == BossState.ToArmToUp)
					{
                        if (ChefSprite.DetectCollision(BossSprite.us_BossBody[1]) &&
                            BossSprite.us_BossBody[1].Visible)
						{
                            BossSprite.IsArmCollision = true;
                            BossSprite.IsArmHitChangeColor = true;

							if (AngryChefGame.PlayerVariable.ChefCurrentState == ChefState.Jumping ||
                                AngryChefGame.PlayerVariable.ChefCurrentState == ChefState.Unbeaten)
							{
								BossSprite.LeftArmCollisionCount += 1;
								// 打手掌5次，則進入下一個狀態
								if (BossSprite.LeftArmCollisionCount >= 5)
								{
									AngryChefGame.PlayerVariable.BossCurrentState = BossState.ToArmToDrop;
								}
							}
							else if (AngryChefGame.PlayerVariable.ChefShieldEnabled)
							{
								// 播放護盾飄盾粉的效果
								IsStartPlayShieldShine = true;
								AngryChefGame.PlayerVariable.ChefShieldEnabled = false;
								BossSprite.LeftArmCollisionCount += 1;
								if (BossSprite.LeftArmCollisionCount >= 5)
								{
									AngryChefGame.PlayerVariable.BossCurrentState = BossState.ToArmToDrop;
								}
							}
							else
							{
								BossSprite.ChangeBossState(BossState.ToUpAsChefDeath);
								ChefSprite.ChangeState(ChefSprite.IsLeftSide, ChefState.Death);
								AngryChefGame.PlayerVariable.SpriteDirection = -Config.FirstPlayingDirection;
							}
						}
                        else if (ChefSprite.DetectCollision(BossSprite.us_BossBody[4]) &&
                            BossSprite.us_BossBody[4].Visible)
						{
							BossSprite.IsArmCollision = true;
							BossSprite.IsArmHitChangeColor = true;
							if (AngryChefGame.PlayerVariable.ChefCurrentState == ChefState.Jumping ||
                                AngryChefGame.PlayerVariable.ChefCurrentState == ChefState.Unbeaten)
							{
								BossSprite.RightArmCollisionCount += 1;
								// 打手掌5次，則進入下一個狀態
								if (BossSprite.RightArmCollisionCount >= 5)
								{
									AngryChefGame.PlayerVariable.BossCurrentState = BossState.ToArmToDrop;
								}
							}
							else if (AngryChefGame.PlayerVariable.ChefShieldEnabled)
							{
								// 播放護盾飄盾粉的效果
								IsStartPlayShieldShine = true;
								AngryChefGame.PlayerVariable.ChefShieldEnabled = false;
								BossSprite.RightArmCollisionCount += 1;
								if (BossSprite.RightArmCollisionCount >= 5)
								{
									AngryChefGame.PlayerVariable.BossCurrentState = BossState.ToArmToDrop;
								}
							}
							else
							{
								BossSprite.ChangeBossState(BossState.ToUpAsChefDeath);
								ChefSprite.ChangeState(ChefSprite.IsLeftSide, ChefState.Death);
								AngryChefGame.PlayerVariable.SpriteDirection = -Config.FirstPlayingDirection;
							}
						}
					}
				}

                // A bomb hit while jumping or unbeaten turns the bomb on the boss. A shield
                // absorbs it and also sets IsBombExplosionCollision, so the explosion check below
                // does not hit the chef again.
                if (!BossSprite.IsBombCollision &&
                    AngryChefGame.PlayerVariable.BossCurrentState == BossState.ToBomb &&
                    ExtensionHelper.IsValid(BossSprite.us_Bomb) &&
                    BossSprite.us_Bomb.Opacity != 0 &&
                    ChefSprite.DetectCollision(BossSprite.us_Bomb))
				{
					BossSprite.IsBombCollision = true;
					if (AngryChefGame.PlayerVariable.ChefCurrentState == ChefState.Jumping || AngryChefGame.PlayerVariable.ChefCurrentState == ChefState.Unbeaten)
					{
						AngryChefGame.PlayerVariable.BossCurrentState = BossState.ToBombBoss;
					}
					else if (AngryChefGame.PlayerVariable.ChefShieldEnabled)
					{
						// 播放護盾飄盾粉的效果
						IsStartPlayShieldShine = true;
						// 當C4爆炸碰到主角護盾
						BossSprite.IsBombCollisionForChefShieldBreak = true;
						BossSprite.IsBombExplosionCollision = true;
						// 取消護盾的裝備
						AngryChefGame.PlayerVariable.ChefShieldEnabled = false;
					}
					else
					{
						BossSprite.ChangeBossState(BossState.ToUpAsChefDeath);
						ChefSprite.ChangeState(ChefSprite.IsLeftSide, ChefState.Death);
						AngryChefGame.PlayerVariable.SpriteDirection = -Config.FirstPlayingDirection;
					}
				}

				// The explosion hurts whether or not the chef is jumping. Only a shield absorbs
				// it, and frames (3, 1) and (4, 1) of the explosion do not count as hits.
				if (!BossSprite.IsBombExplosionCollision &&
					AngryChefGame.PlayerVariable.BossCurrentState == BossState.ToBomb &&
					ExtensionHelper.IsValid(BossSprite.us_BombExplosion) &&
					BossSprite.us_BombExplosion.CurrentFrame != new Point(3, 1) &&
                    BossSprite.us_BombExplosion.CurrentFrame != new Point(4, 1) &&
					ChefSprite.DetectCollision(BossSprite.us_BombExplosion))
				{
					BossSprite.IsBombExplosionCollision = true;
					if (AngryChefGame.PlayerVariable.ChefShieldEnabled)
					{
						// 播放護盾飄盾粉的效果
						IsStartPlayShieldShine = true;
						// 取消護盾的裝備
						AngryChefGame.PlayerVariable.ChefShieldEnabled = false;
					}
					else
					{
						BossSprite.ChangeBossState(BossState.ToUpAsChefDeath);
						ChefSprite.ChangeState(ChefSprite.IsLeftSide, ChefState.Death);
						AngryChefGame.PlayerVariable.SpriteDirection = -Config.FirstPlayingDirection;
					}
				}
			}
			#endregion Boss

			#region Shield
			// 增加護盾碰撞
			if (ExtensionHelper.IsNotNull(ShieldSprite) && ShieldSprite.Visible)
			{
				// Picking up a shield equips it at once, clears a pending shield revive and
				// removes the pickup. TotalShieldCount does not change.
				if (ChefSprite.DetectCollision(ShieldSprite))
				{
					AudioHelper.PlayChefGetShield();
					ChefSprite.IsUpdateShieldEffect = true;
					//護盾效果
					AngryChefGame.PlayerVariable.ChefShieldEnabled = true;
					ChefSprite.InitializeShield("shield_live", "shield_break");
					if (ChefSprite.IsShieldRevive)
					{
						ChefSprite.IsShieldRevive = false;
					}
					RemoveShield();
				}
			}
			#endregion Shield
		}

		#endregion Collision
		#endregion Sprite

		private void ResetArgs()
		{
			// Used on revive. It clears the border shake flags and any running shine, and sets the
			// shield button layer back to scale 1.
			AngryChefGame.PlayerVariable.IsShakeRightBorder = false;
			AngryChefGame.PlayerVariable.IsShakeLeftBorder = false;
			IsStartPlayShieldShine = false;
			ShieldShineCount = 0;
			ShieldLayer.Scale = 1;
		}
		private void InitializeMyArgs()
		{
			// Runs from LoadContent and Restart. On the first load ShieldLayer does not exist yet,
			// hence the null check.
			IsStartPlayShieldShine = false;
			ShieldShineCount = 0;
			ScoreLevel = 0;

			// 停止於boss戰時取消音樂的播放
			AudioHelper.StopBOSSBGM();

            if (ExtensionHelper.IsNotNull(ShieldLayer))
            {
                ShieldLayer.Scale = 1;
            }

			// The non-boss music starts once, and then stays started until OnActivated clears
			// IsPlayObstacleMusic again.
			if (!AngryChefGame.PlayerVariable.IsPlayObstacleMusic)
			{
				AngryChefGame.PlayerVariable.IsPlayObstacleMusic = true;
				AngryChefGame.MusicHelper.PlayMusic(Resources.S_NON_BOSS_BGM);
			}
		}

		#region Produce
		private void BeginProduceArgs()
		{
			// A fresh round resets the game flags, sets the state to Ready and gets a new
			// PlayerVariable. A restored round keeps the saved one, but if the chef was dead it
			// goes straight to SaveMe so that popup opens again.
			AngryChefGame.GameVariable.IsNeedStoreData = true;

			if (!AngryChefGame.IsNeedRestore)
			{
				// 重設遊戲變數
				AngryChefGame.GameVariable.Finish = false;
				AngryChefGame.GameVariable.Pause = false;
				AngryChefGame.GameVariable.SaveMe = false;
                //刷新使用護盾
				AngryChefGame.GameVariable.UseShieldCountPerRound = 0;
                //恢復現時狀態
				AngryChefGame.GameVariable.CurrentState = GameState.Ready;

				// 重設玩家變數
                AngryChefGame.PlayerVariable = StateHelper.ResetPlayerVariable();
			}
			else
			{
				// 死亡狀態彈出選單
				if (AngryChefGame.PlayerVariable.ChefCurrentState == ChefState.Death)
				{
					AngryChefGame.GameVariable.Pause = false;
					AngryChefGame.GameVariable.SaveMe = true;
					AngryChefGame.GameVariable.CurrentState = GameState.SaveMe;
				}
			}
		}

		private void EndProduceArgs()
		{
			// Clears the restore flag once the load is done, so Restart and later loads start a
			// fresh round.
			if (!AngryChefGame.IsNeedRestore)
			{
				return;
			}
			AngryChefGame.IsNeedRestore = false;
		}

		#endregion Produce

		private void PauseSound()
		{
            // Pauses both audio paths before a popup opens.
            AudioManager.Current.PauseMusic();
            AudioManager.Current.PauseSoundEffect();
            AngryChefGame.MusicHelper.PauseMusic();
		}
		#endregion Private

		#region Activation
		protected override void OnActivated(object sender, EventArgs args)
		{
			base.OnActivated(sender, args);

			// Clears these play flags on activation. For the obstacle music, this lets
			// InitializeMyArgs start it again on the next LoadContent or Restart.
			AngryChefGame.PlayerVariable.IsPlayBossMusic = false;
			AngryChefGame.PlayerVariable.IsPlayRunningSound = false;
			AngryChefGame.PlayerVariable.IsPlayObstacleMusic = false;
		}

		protected override void OnDeactivated(object sender, EventArgs args)
		{
			base.OnDeactivated(sender, args);
			//for restore
			if (ShieldSprite != null)
			{
				// The saved position is read by ProduceSprite on restore, and Vector2.Zero means
				// no pickup.
				AngryChefGame.PlayerVariable.ShieldSpritePosition = ShieldSprite.Position;
			}
			else
			{
				AngryChefGame.PlayerVariable.ShieldSpritePosition = Vector2.Zero;
			}
			if (AngryChefGame.PlayerVariable.IsNewMilestone)
			{
				// The three-second bonus wait starts over after a restore.
				AngryChefGame.PlayerVariable.DelayTimeToState = 0;
			}

			// Only non-null background slots are saved, packed in order. For example, with slot 0
			// removed, slots 1 to 3 become saved lists 0 to 2, and ProduceBackground leaves slot 3
			// null on restore.
			AngryChefGame.PlayerVariable.BackgroundSpritePostions.Clear();
			for (int i = 0; i < backgroundSprite.Length; i++)
			{
				if (ExtensionHelper.IsNotNull(backgroundSprite[i]))
				{
					AngryChefGame.PlayerVariable.BackgroundSpritePostions.Add(backgroundSprite[i].Positions);
				}
			}

			// 儲存當時取得的大絕招
			AngryChefGame.PlayerVariable.EnergyTankCount = 0;
			// The name comes from the first energy tank label, and the count is the number of
			// non-null labels. ProduceEnergyTank reads both back.
			if (ExtensionHelper.IsNotEmpty(ChefSprite.EnergyTankLabel) && ExtensionHelper.IsNotNull(ChefSprite.EnergyTankLabel[0]))
			{
				AngryChefGame.PlayerVariable.EnergyTankName = ChefSprite.EnergyTankLabel[0].Name;
				for (int i = 0; i < ChefSprite.EnergyTankLabel.Length; i++)
				{
					if (ChefSprite.EnergyTankLabel[i] != null)
					{
						AngryChefGame.PlayerVariable.EnergyTankCount++;
					}
				}
			}
		}
		#endregion Activation
	}
}
