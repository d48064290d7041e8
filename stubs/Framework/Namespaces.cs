// Stands in for the maker's game framework: namespaces the game imports but uses nothing from.
namespace AEMobile.Android.GameFramework.Audio { internal static class ImportOnly { } }
namespace AEMobile.Android.GameFramework.Backstage { internal static class ImportOnly { } }
namespace AEMobile.Android.GameFramework.Base { internal static class ImportOnly { } }
namespace AEMobile.Android.GameFramework.CircleSprite { internal static class ImportOnly { } }
namespace AEMobile.Android.GameFramework.Extension { internal static class ImportOnly { } }
namespace AEMobile.Android.GameFramework.Graphic { internal static class ImportOnly { } }
namespace AEMobile.Android.GameFramework.Input.Touch { internal static class ImportOnly { } }
namespace AEMobile.Android.GameFramework.Resolution { internal static class ImportOnly { } }
namespace AEMobile.Android.GameFramework.Screens { internal static class ImportOnly { } }
namespace AEMobile.Android.GameFramework.Tweening { internal static class ImportOnly { } }
namespace AEMobile.Android.GameFramework.XNA.ScreenTransitions { internal static class ImportOnly { } }
namespace AEMobile.Android.GameFramework.XNA.Sprites { internal static class ImportOnly { } }
namespace AEMobile.Android.GameFramework.XNA.Touch { internal static class ImportOnly { } }
