/*
 * A sprite-sheet sprite that adds a delayed fade-in, stopping the frame animation after a set
 * number of passes, repeating a frame, following the parent's opacity and an optional click sound
 * on press. The constructors work out the frame size and a centered origin from the texture and
 * the sheet grid. LoadContent starts a delay timer when DelayShow is nonzero. Update counts that
 * timer down, then raises Opacity by OpacityDelta on each update. The loop and repeat helpers keep
 * their state across calls in LoadCount/IsChangedCurrentFrame and
 * RepeatCount/IsRepeatedCurrentFrame. Once IsFrameLoop is false, Update returns before
 * base.Update, so the animation freezes while any fade-in keeps running.
 */
using System;


using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using AEMobile.Android.GameFramework;
using AEMobile.Android.GameFramework.Backstage;
using AEMobile.Android.GameFramework.Sprite;
using AngryChef.Helpers;

namespace AngryChef.Bases
{
    public class MyUserSpriteBase:UserSprite
    {


        /// <summary>
        /// This timer is created only in LoadContent, and only when DelayShow is nonzero. Otherwise
        /// it stays null, and Update checks for that.
        /// </summary>
        TimeHelper timeHelperForDelayShow;

        public bool IsStartGradualShow{get;set;}
        public bool IsFinishGradualShow{get;set;}

        public int LoopCount { get; set; }

        public bool IsChangedCurrentFrame { get; set; }

        public int RepeatCount{get;set;}
        public bool IsRepeatedCurrentFrame { get; set; }

        public bool IsFollowParentOpacity { get; set; }
       
        public float OpacityDelta{get;set;}

        public float DelayShow{get;set;}

        public bool IsPressedSound {
            get;
            set;
        }

        public string Group { get; set; }


        public MyUserSpriteBase (): base()
        {

        }

        /// <summary>
        /// This constructor builds a single-frame sheet (1×1) that starts at frame (0, 0), with
        /// scale 1 and visible.
        /// </summary>
        public MyUserSpriteBase (Texture2D _texture,Vector2 _position) : this(_texture, new Point(1, 1), new Point(0, 0), 1f, true)
        {
            Position = _position;
        }

        public MyUserSpriteBase (Texture2D _texture,Point _sheetSize)
            : this ()
        {
            Texture = _texture;
            SheetSize = _sheetSize;
            // Integer division splits the texture into cells. For example, a 400×100 texture with
            // a sheet of (4, 1) gives 100×100 frames and an origin of (50, 50). Both components of
            // SheetSize must be nonzero.
            FrameSize = new Point (Texture.Width / SheetSize.X, Texture.Height / SheetSize.Y);
            Origin = new Vector2 (FrameSize.X / 2, FrameSize.Y / 2);
        }

        public MyUserSpriteBase (Texture2D _texture, Point _sheetSize,Vector2 _position) : this(_texture, _sheetSize, new Point(0, 0), 1f, true)
        {
            Position = _position;
        }

        public MyUserSpriteBase (Texture2D _texture,Vector2 _position,SpriteEffects _mirrorEffect) : this(_texture, new Point(1, 1), new Point(0, 0), 1f, true)
        {
            Position = _position;
            MirrorEffect = _mirrorEffect;
        }

        public MyUserSpriteBase (Texture2D _texture, Point _sheetSize,Vector2 _position,SpriteEffects _mirrorEffect) : this(_texture, _sheetSize, new Point(0, 0), 1f, true)
        {
            Position = _position;
            MirrorEffect = _mirrorEffect;
        }

        public MyUserSpriteBase (Texture2D _texture, Point _sheetSize, Point _currentFrame, float _scale, bool _visible) :this(_texture,_sheetSize)
        {
            CurrentFrame = _currentFrame;
            Scale = _scale;
            Visible = _visible;
        }
        /// <summary>
        /// The Pressed handler is attached only in this constructor. Sprites built with any other
        /// constructor never play the click sound, even if IsPressedSound is set to true later.
        /// </summary>
        public MyUserSpriteBase (Texture2D _texture, Point _sheetSize, Point _currentFrame, float _scale, bool _visible,bool _isPressedSound):this(_texture,_sheetSize,_currentFrame,_scale,_visible)
		{
			IsPressedSound=_isPressedSound;
            if(_isPressedSound)
                Pressed+=MyUserSpriteBase_Pressed;
		}

        /// <summary>
        /// This method repeats the constructor's frame-size and origin calculation for a new
        /// texture and grid, then sets the frame, scale and visibility.
        /// </summary>
        public void ChangeState (Texture2D _texture, Point _sheetSize, Point _currentFrame, float _scale, bool _visible)
        {
          
            Texture = _texture;
            SheetSize = _sheetSize;
            FrameSize = new Point (Texture.Width / SheetSize.X, Texture.Height / SheetSize.Y);
            Origin = new Vector2 (FrameSize.X / 2, FrameSize.Y / 2);
            CurrentFrame = _currentFrame;
            Scale = _scale;
            Visible = _visible;
        }
        void MyUserSpriteBase_Pressed (object sender, AEMobile.Android.GameFramework.TouchEventArgs e)
        {
            // IsPressedSound is checked again because the property is public and can be switched
            // off after the handler was attached.
            if(IsPressedSound)
            {
                AngryChef.Helpers.AudioHelper.PlayBtnClickSound();
            }

        }


        protected override void LoadContent ()
        {
            // When DelayShow is zero, there is no delay and no fade-in, so visibility and opacity
            // are left as they are. With the default OpacityDelta of 0.1, a fade from opacity 0
            // takes about ten updates.
            if (DelayShow != 0)
            {
                if (OpacityDelta == 0)
                {
                    OpacityDelta = 0.1f;
                }
                Visible = false;
                timeHelperForDelayShow=new TimeHelper(DelayShow);
            }
            base.LoadContent ();
        }


        public bool IsLastFrame ()
        {
            // The last frame is the bottom-right cell of the sheet grid.
            return (CurrentFrame.X == SheetSize.X - 1 && CurrentFrame.Y == SheetSize.Y - 1);
        }

        public void TryStopLastFrameLoop ()
        {
            // Because loopCount is 1, the animation stops the first time it reaches the last cell.
            TryStopCurrentFrameLoop(new Point(SheetSize.X - 1, SheetSize.Y - 1), 1);
        }


        /// <summary>
        /// IsChangedCurrentFrame latches while CurrentFrame stays on point and clears once the
        /// frame moves away, so a frame held over several updates counts only once. For example,
        /// with loopCount 2, the first arrival makes LoopCount 1. After the frame leaves, the
        /// second arrival makes it 2, and IsFrameLoop turns false with the sprite on point.
        /// Arrivals are counted only while IsFrameLoop is true.
        /// </summary>
        public void TryStopCurrentFrameLoop (Point point,int loopCount)
        {
            if (CurrentFrame.X == point.X && CurrentFrame.Y == point.Y && IsFrameLoop)
            {
                if (IsChangedCurrentFrame == false)
                {
                    LoopCount++;
                    IsChangedCurrentFrame = true;
                }
                if (LoopCount == loopCount)
                {
                    IsFrameLoop = false;
                    LoopCount = 0;
                }
            }
            else
            {
                IsChangedCurrentFrame = false;
            }
        }

        /// <summary>
        /// compareFrame is the cell that follows point in row-major order. When the animation
        /// reaches that cell, CurrentFrame is sent back to point. If point is the last cell,
        /// compareFrame stays at (0, 0), which is the cell the animation wraps to. For example,
        /// with a (4, 2) sheet and point (3, 0), compareFrame is (0, 1).
        /// </summary>
        public void TryRepeatCurrentFrame (Point point,int repeatCount)
        {
            Point compareFrame = Point.Zero;
            if (!(point.X == SheetSize.X - 1 && point.Y == SheetSize.Y - 1))
            {
                if (point.X == SheetSize.X - 1 && point.Y < SheetSize.Y - 1)
                {
                    // From the last column the next frame is the first cell of the next row.
                    compareFrame = new Point (0, point.Y + 1);
                }
                else
                {
                    compareFrame = new Point (point.X + 1, point.Y);
                }
            }


            if (CurrentFrame.X == compareFrame.X && CurrentFrame.Y == compareFrame.Y)
            {
                if (IsRepeatedCurrentFrame == false)
                {
                    CurrentFrame = point;
                    RepeatCount++;
                }
                // For example, with repeatCount 2, two arrivals each reset the frame and the
                // second one sets the flag, so point is shown three times in all. Nothing in this
                // class clears IsRepeatedCurrentFrame again.
                if (RepeatCount >= repeatCount)
                {
                    IsRepeatedCurrentFrame = true;
                    RepeatCount = 0;
                }
            }
        }

        public override void Update (TimeSpan elapsedTime,TimeSpan totalTime)
        {
            
            if(ExtensionHelper.IsNotNull(timeHelperForDelayShow)&&timeHelperForDelayShow.Run(elapsedTime))
            {
                // IsStartGradualShow latches, so Visible is switched on only once, however many
                // times the timer reports true.
                if (IsStartGradualShow == false)
                {
                    IsStartGradualShow = true;
                    this.Visible=true;
                }
            }
            if (IsStartGradualShow == true)
            {
                if (IsFinishGradualShow == false)
                {
                    // Opacity is clamped at 1, and the fade is marked finished on the step that
                    // would reach or pass 1.
                    if (Opacity + OpacityDelta < 1)
                    {
                        Opacity += OpacityDelta;
                    }
                    else
                    {
                        Opacity = 1;
                        IsFinishGradualShow = true;
                    }
                }
            }

            // Returning here skips base.Update, so the frame animation stops while the fade-in
            // above keeps running.
            if (IsFrameLoop == false) {
                return;
            }

			base.Update(elapsedTime, totalTime);
        }

		public override void Draw(AEMobile.Android.GameFramework.XNA.Graphics.AESpriteBatch spriteBatch, TimeSpan elapsedTime, TimeSpan totalTime)
        {

            // The layer's opacity wins over the screen's. When both are at 1, the sprite is forced
            // to 1, which overrides any opacity set elsewhere, including the fade-in.
            if (IsFollowParentOpacity)
            {
                if (Layer != null && Layer.Opacity != 1)
                {
                    Opacity = Layer.Opacity;
                }
                else if (Screen != null && Screen.Opacity != 1)
                {
                    Opacity = Screen.Opacity;
                }
                else
                {
                    Opacity = 1;
                }
            }
			base.Draw (spriteBatch, elapsedTime, totalTime);
        }

		/// <summary>
		/// When Group is set, the finalizer unloads that group's content.
		/// </summary>
		~MyUserSpriteBase()
		{
            if(!string.IsNullOrEmpty(Group))
			    UnLoad(Group);
		}
    }
}
