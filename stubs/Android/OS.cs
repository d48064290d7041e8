// Stands in for Android.OS: Bundle (the saved state handed to OnCreate) and Vibrator. A
// vibration is printed.
using System;

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
    }

    public class Vibrator : Java.Lang.Object
    {
        public void Vibrate(long milliseconds)
        {
            Console.WriteLine("[Android] Vibrate " + milliseconds + " ms");
        }
    }
}
