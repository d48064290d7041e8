// Stands in for Android.Content: Context (the system services) and Intent (a request to start
// another app: the mail composer, a store page). Here a started Intent is printed and recorded
// (see Android.App.Activity.StartedIntents); nothing else is launched.
using System.Collections.Generic;
using System.Linq;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public const string VibratorService = "vibrator";

        static readonly Android.OS.Vibrator vibrator = new Android.OS.Vibrator();

        /// <summary>
        /// Only the vibrator name gives a service here (one shared instance); Android also answers
        /// names such as window or audio.
        /// </summary>
        public Java.Lang.Object GetSystemService(string name)
        {
            return name == VibratorService ? vibrator : null;
        }
    }

    public enum IntentUriType
    {
        None
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";

        public string Action { get; set; }
        public string Data { get; set; }
        public string Type { get; set; }
        public Dictionary<string, object> Extras { get; } = new Dictionary<string, object>();

        public Intent(string action)
        {
            Action = action;
        }

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            Extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, string[] value)
        {
            Extras[name] = value;
            return this;
        }

        /// <summary>
        /// Flags are ignored and the string is kept unparsed, unlike Android, which reads intent:
        /// URIs.
        /// </summary>
        public static Intent ParseUri(string uri, IntentUriType flags)
        {
            return new Intent(ActionView) { Data = uri };
        }

        public override string ToString()
        {
            var extras = Extras.Select(e => e.Key + "=" + (e.Value is string[] a ? "[" + string.Join(", ", a) + "]" : e.Value));
            return "Intent { action=" + Action + ", data=" + Data + ", type=" + Type + ", extras={" + string.Join("; ", extras) + "} }";
        }
    }
}
