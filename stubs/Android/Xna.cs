// Stands in for the parts of XNA / MonoGame for Android that MonoGame DesktopGL lacks:
// AndroidGameActivity, the static Game.Activity, and GamerServices' Guide message box. A message
// box is printed, recorded in Guide.Shown, and completes at once with no button chosen.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Microsoft.Xna.Framework
{
    public class AndroidGameActivity : Android.App.Activity
    {
    }

    public static class GameActivityExtension
    {
        static AndroidGameActivity activity;

        extension(Game)
        {
            public static AndroidGameActivity Activity
            {
                get { return activity; }
                set { activity = value; }
            }
        }
    }
}

namespace Microsoft.Xna.Framework.GamerServices
{
    public enum MessageBoxIcon
    {
        None
    }

    public static class Guide
    {
        public static List<(string Title, string Text)> Shown { get; } = new List<(string Title, string Text)>();

        public static bool IsVisible { get; private set; }

        public static IAsyncResult BeginShowMessageBox(string title, string text, IEnumerable<string> buttons, int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            IsVisible = true;
            Shown.Add((title, text));
            Console.WriteLine("[Guide] Message box \"" + title + "\": " + text + " [" + string.Join(", ", buttons) + "]");
            // Nobody can press a button here, so the box closes at once with no button chosen.
            var completion = new TaskCompletionSource<int?>(state);
            completion.SetResult(null);
            IsVisible = false;
            callback?.Invoke(completion.Task);
            return completion.Task;
        }
    }
}
