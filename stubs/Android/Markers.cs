// Stands in for Android namespaces that the game imports but uses nothing from.
namespace Android.Runtime
{
    internal static class ImportOnly
    {
    }
}

namespace Android.Content.PM
{
    internal static class ImportOnly
    {
    }
}

namespace Android.Net
{
    internal static class ImportOnly
    {
    }
}

namespace Android.Media
{
    internal static class ImportOnly
    {
    }
}
