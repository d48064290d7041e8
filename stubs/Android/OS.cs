// Stands in for Android.OS: Bundle (the saved state handed to OnCreate) and Vibrator. A
// vibration is printed and its length recorded in Vibrator.Vibrations.
using System;
using System.Collections.Generic;

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
    }

    public class Vibrator : Java.Lang.Object
    {
        public static List<long> Vibrations { get; } = new List<long>();

        public void Vibrate(long milliseconds)
        {
            Vibrations.Add(milliseconds);
            Console.WriteLine("[Android] Vibrate " + milliseconds + " ms");
        }
    }
}
