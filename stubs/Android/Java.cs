// Stands in for Java.Lang.Object, the root of the Android classes the game touches
// (Context, Intent, Vibrator, Display...).
namespace Java.Lang
{
    public class Object
    {
    }
}
