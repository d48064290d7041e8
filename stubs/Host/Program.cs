// Stands in for the Android host: it creates the game's activity and calls its OnCreate, as
// Android does when the app is launched. Pass --paused to start it as Android brings back an
// activity that was paused (isPaused set), so a saved round is restored.
using System;
using AngryChef;

namespace AngryChef.Host
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            var activity = new AngryChefActivity();
            activity.isPaused = Array.IndexOf(args, "--paused") >= 0;
            activity.OnCreate(null);
        }
    }
}
