// Stands in for the maker's game framework (AEMobile.Android.GameFramework.XNA.ScreenManager and
// .Input.InputState): the stack of screens, updated and drawn each frame, and the input that
// reaches the focused one. Real input (the left mouse button as a touch, Escape as the back key,
// the window's text input) and a test's InjectTouch / InjectBackKey go through one queue,
// handled at the start of the next Update.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using AEMobile.Android.GameFramework.Input;
using AEMobile.Android.GameFramework.UI;
using AEMobile.Android.GameFramework.UI.Control;
using AEMobile.Android.GameFramework.XNA.Effects;
using AEMobile.Android.GameFramework.XNA.Graphics;

namespace AEMobile.Android.GameFramework.Input
{
    public class InputState
    {
        public InputState(TouchCollection touchState, List<GestureSample> gestures)
        {
            TouchState = touchState;
            Gestures = gestures;
        }

        /// <summary>
        /// The touches down now (none when Count is 0).
        /// </summary>
        public TouchCollection TouchState { get; private set; }

        /// <summary>
        /// This frame's gestures, of the types the screen enabled.
        /// </summary>
        public List<GestureSample> Gestures { get; private set; }
    }
}

namespace AEMobile.Android.GameFramework.XNA
{
    public class ScreenManager
    {
        /// <summary>
        /// A drag starts once the touch has moved this far sideways (as MonoGame's tap tolerance).
        /// </summary>
        const float DragThreshold = 35f;

        struct InputEvent
        {
            public bool IsBackKey;
            public Vector2 Position;
            public TouchLocationState State;
        }

        readonly AEGame game;
        readonly List<GameScreen> screens = new List<GameScreen>();
        readonly Queue<InputEvent> pending = new Queue<InputEvent>();
        readonly List<GestureSample> gestures = new List<GestureSample>();
        AESpriteBatch spriteBatch;

        bool isTouchDown;
        bool isDragging;
        Vector2 touchPosition;
        Vector2 touchStart;
        Element pressedElement;
        GameScreen pressedScreen;
        InputBox focusedInputBox;
        bool wasMouseDown;
        bool isMouseTouch;
        Vector2 lastMousePosition;
        bool isEscapeDown;

        public ScreenManager(AEGame game)
        {
            this.game = game;
            Current = this;
        }

        public static ScreenManager Current { get; private set; }

        /// <summary>
        /// The top of the stack.
        /// </summary>
        public GameScreen FocusScreen
        {
            get { return screens.Count > 0 ? screens[screens.Count - 1] : null; }
        }

        /// <summary>
        /// The stack, bottom first.
        /// </summary>
        public GameScreen[] GetScreens()
        {
            return screens.ToArray();
        }

        public void AddScreen(GameScreen screen)
        {
            Push(screen, null);
        }

        /// <summary>
        /// Queues a touch (Pressed, Moved or Released at a point in 480x800 screen coordinates),
        /// handled on the next Update exactly as a real one.
        /// </summary>
        public void InjectTouch(Vector2 position, TouchLocationState state)
        {
            pending.Enqueue(new InputEvent { Position = position, State = state });
        }

        /// <summary>
        /// Queues a press of the (Android) back key, handled on the next Update.
        /// </summary>
        public void InjectBackKey()
        {
            pending.Enqueue(new InputEvent { IsBackKey = true });
        }

        /// <summary>
        /// Unloads every screen on the stack and puts the given one in their place.
        /// </summary>
        internal void Navigate(GameScreen screen, AEFadeEffect effect)
        {
            GameScreen[] old = screens.ToArray();
            screens.Clear();
            for (int i = old.Length - 1; i >= 0; i--)
            {
                old[i].NavigatingFrom = true;
                old[i].UnloadContent();
            }
            Push(screen, effect);
        }

        internal void Popup(GameScreen screen, AEFadeEffect effect)
        {
            Push(screen, effect);
        }

        /// <summary>
        /// Closes a screen, after fading it out when an effect is given; the screen below then
        /// gets OnActivated.
        /// </summary>
        internal void Exit(GameScreen screen, AEFadeEffect effect)
        {
            if (screen.IsExiting || !screens.Contains(screen))
            {
                return;
            }
            if (effect == null)
            {
                Remove(screen);
                return;
            }
            screen.IsExiting = true;
            effect.Start(screen);
            screen.Transition = effect;
        }

        void Push(GameScreen screen, AEFadeEffect effect)
        {
            GameScreen covered = FocusScreen;
            screen.Manager = this;
            screens.Add(screen);
            if (covered != null)
            {
                covered.RaiseDeactivated(this);
            }
            screen.Load();
            if (effect != null)
            {
                effect.Start(screen);
                screen.Transition = effect;
            }
        }

        void Remove(GameScreen screen)
        {
            bool wasFocus = screen == FocusScreen;
            screens.Remove(screen);
            screen.UnloadContent();
            if (wasFocus && FocusScreen != null)
            {
                FocusScreen.RaiseActivated(this);
            }
        }

        internal void OnGameActivated()
        {
            FocusScreen?.RaiseActivated(this);
        }

        internal void OnGameDeactivated()
        {
            FocusScreen?.RaiseDeactivated(this);
        }

        /// <summary>
        /// Text typed on the keyboard goes to the input box last tapped on the focused screen.
        /// </summary>
        internal void OnTextInput(char character, Keys key)
        {
            if (focusedInputBox == null || focusedInputBox.Screen != FocusScreen)
            {
                return;
            }
            if (key == Keys.Enter)
            {
                focusedInputBox = null;
            }
            else
            {
                focusedInputBox.Type(key == Keys.Back ? "\b" : character.ToString());
            }
        }

        internal void Update(GameTime gameTime)
        {
            TimeSpan elapsed = gameTime.ElapsedGameTime;
            TimeSpan total = gameTime.TotalGameTime;

            ReadRealInput();
            gestures.Clear();
            while (pending.Count > 0)
            {
                Handle(pending.Dequeue(), total);
            }

            GameScreen focus = FocusScreen;
            if (focus != null && !focus.IsExiting)
            {
                TouchCollection touches = isTouchDown
                    ? new TouchCollection(new[] { new TouchLocation(1, TouchLocationState.Moved, touchPosition) })
                    : new TouchCollection(new TouchLocation[0]);
                focus.HandleInput(new InputState(touches, new List<GestureSample>(gestures)));
            }

            foreach (GameScreen screen in screens.ToArray())
            {
                if (!screens.Contains(screen))
                {
                    continue;
                }
                if (screen.Transition != null && screen.Transition.Step(screen, elapsed))
                {
                    screen.Transition = null;
                    if (screen.IsExiting)
                    {
                        Remove(screen);
                        continue;
                    }
                }
                screen.Update(elapsed, total);
            }
        }

        internal void Draw(GameTime gameTime)
        {
            if (spriteBatch == null)
            {
                spriteBatch = new AESpriteBatch(game.GraphicsDevice);
            }
            foreach (GameScreen screen in screens.ToArray())
            {
                screen.Draw(spriteBatch, gameTime.ElapsedGameTime, gameTime.TotalGameTime);
            }
        }

        /// <summary>
        /// Escape is the back key, once per press (the window's key events, so a quick tap counts).
        /// </summary>
        internal void OnKey(Keys key, bool isDown)
        {
            if (key != Keys.Escape)
            {
                return;
            }
            if (isDown && !isEscapeDown)
            {
                InjectBackKey();
            }
            isEscapeDown = isDown;
        }

        /// <summary>
        /// The left mouse button as a touch, into the queue.
        /// (TouchPanel's mouse touch point stays empty on DesktopGL, so the mouse is read here.)
        /// </summary>
        void ReadRealInput()
        {
            MouseState mouse = Mouse.GetState();
            Rectangle window = game.Window.ClientBounds;
            var position = new Vector2(mouse.X, mouse.Y);
            if (window.Width > 0 && window.Height > 0)
            {
                position *= new Vector2(game.Graphics.PreferredBackBufferWidth / (float)window.Width, game.Graphics.PreferredBackBufferHeight / (float)window.Height);
            }
            bool isDown = mouse.LeftButton == ButtonState.Pressed;
            if (isDown && !wasMouseDown && position.X >= 0 && position.Y >= 0 && position.X < 480 && position.Y < 800)
            {
                isMouseTouch = true;
                InjectTouch(position, TouchLocationState.Pressed);
            }
            else if (isDown && isMouseTouch && position != lastMousePosition)
            {
                InjectTouch(position, TouchLocationState.Moved);
            }
            else if (!isDown && isMouseTouch)
            {
                isMouseTouch = false;
                InjectTouch(position, TouchLocationState.Released);
            }
            wasMouseDown = isDown;
            lastMousePosition = position;
        }

        void Handle(InputEvent input, TimeSpan total)
        {
            GameScreen focus = FocusScreen;
            if (input.IsBackKey)
            {
                if (focus != null && !focus.IsExiting)
                {
                    focus.RaiseBackKeyPressed(new CancelEventArgs());
                }
                return;
            }
            switch (input.State)
            {
                case TouchLocationState.Pressed:
                    TouchDown(focus, input.Position);
                    break;
                case TouchLocationState.Moved:
                    TouchMove(focus, input.Position, total);
                    break;
                case TouchLocationState.Released:
                    TouchUp(focus, input.Position);
                    break;
            }
        }

        void TouchDown(GameScreen focus, Vector2 position)
        {
            isTouchDown = true;
            isDragging = false;
            touchPosition = position;
            touchStart = position;
            pressedElement = null;
            pressedScreen = focus;
            if (focus == null || focus.IsExiting)
            {
                return;
            }
            pressedElement = focus.Root.FindTouchTarget(position);
            focusedInputBox = pressedElement as InputBox;
            var e = new TouchEventArgs(position);
            if (pressedElement != null)
            {
                pressedElement.RaisePressed(e);
            }
            if (!e.Cancel)
            {
                focus.RaisePressed(e);
            }
        }

        /// <summary>
        /// A sideways drag gives HorizontalDrag gestures to a screen that enabled them.
        /// </summary>
        void TouchMove(GameScreen focus, Vector2 position, TimeSpan total)
        {
            if (!isTouchDown)
            {
                return;
            }
            Vector2 delta = position - touchPosition;
            touchPosition = position;
            if (!isDragging && Math.Abs(position.X - touchStart.X) > DragThreshold)
            {
                isDragging = true;
                delta = position - touchStart;
            }
            if (isDragging && delta.X != 0 && focus != null
                && (focus.EnabledGestures & GestureType.HorizontalDrag) != 0)
            {
                gestures.Add(new GestureSample(GestureType.HorizontalDrag, total, position, Vector2.Zero, new Vector2(delta.X, 0), Vector2.Zero));
            }
        }

        void TouchUp(GameScreen focus, Vector2 position)
        {
            isTouchDown = false;
            touchPosition = position;
            Element pressed = pressedElement;
            pressedElement = null;
            if (focus == null || focus.IsExiting || focus != pressedScreen)
            {
                if (pressed is Button)
                {
                    ((Button)pressed).IsDown = false;
                }
                return;
            }
            var e = new TouchEventArgs(position);
            if (pressed != null)
            {
                if (pressed.Contains(position))
                {
                    pressed.RaiseReleased(e);
                }
                else if (pressed is Button)
                {
                    ((Button)pressed).IsDown = false;
                }
            }
            if (!e.Cancel)
            {
                focus.RaiseReleased(e);
            }
        }
    }
}
