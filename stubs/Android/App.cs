// Stands in for Android.App.Activity and the window manager's default display (Android.Views).
// The display is the running game's back buffer (480x800 until there is one). StartActivity
// prints the Intent and records it in Activity.StartedIntents; no other app is started here.
using System;
using System.Collections.Generic;
using AEMobile.Android.GameFramework;

namespace Android.App
{
    public class Activity : Android.Content.Context
    {
        public static List<Android.Content.Intent> StartedIntents { get; } = new List<Android.Content.Intent>();

        public Android.Views.IWindowManager WindowManager { get; } = new Android.Views.WindowManager();

        // Protected on Android; public here so the host can call it as Android would.
        public virtual void OnCreate(Android.OS.Bundle savedInstanceState)
        {
        }

        public void StartActivity(Android.Content.Intent intent)
        {
            StartedIntents.Add(intent);
            Console.WriteLine("[Android] StartActivity " + intent);
        }
    }
}

namespace Android.Views
{
    public interface IWindowManager
    {
        Display DefaultDisplay { get; }
    }

    internal class WindowManager : IWindowManager
    {
        public Display DefaultDisplay { get; } = new Display();
    }

    public class Display : Java.Lang.Object
    {
        public int Width
        {
            get
            {
                var device = AEGame.Current?.GraphicsDevice;
                return device == null ? 480 : device.PresentationParameters.BackBufferWidth;
            }
        }

        public int Height
        {
            get
            {
                var device = AEGame.Current?.GraphicsDevice;
                return device == null ? 800 : device.PresentationParameters.BackBufferHeight;
            }
        }
    }
}
