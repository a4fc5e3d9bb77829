// Stand-in for Android.Resource of Mono.Android: the framework's own resource ids (android.R), with their values.
namespace Android
{
    /// <summary>
    /// Only these few framework ids are defined in this stub; the Android.Resource classes of
    /// Mono.Android hold the full set of android.R ids.
    /// </summary>
    public sealed class Resource
    {
        public sealed class Color
        {
            public const int Transparent = 0x0106000d;
        }

        public sealed class Id
        {
            public const int Button1 = 0x01020019, Button2 = 0x0102001a, Button3 = 0x0102001b, Content = 0x01020002,
                Message = 0x0102000b, Text1 = 0x01020014, Title = 0x01020016;
        }

        public sealed class Layout
        {
            public const int SimpleListItem1 = 0x01090003, SimpleSpinnerItem = 0x01090008, SimpleSpinnerDropDownItem = 0x01090009,
                SimpleDropDownItem1Line = 0x0109000a, SimpleListItemMultipleChoice = 0x01090010;
        }

        public sealed class String
        {
            public const int Cancel = 0x01040000, Ok = 0x0104000a;
        }

        public sealed class Style
        {
            public const int Theme = 0x01030005;
        }
    }

    public sealed class Manifest
    {
        public sealed class Permission
        {
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION",
                AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION", Camera = "android.permission.CAMERA",
                ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE", WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE",
                ReadMediaImages = "android.permission.READ_MEDIA_IMAGES", ReadMediaVideo = "android.permission.READ_MEDIA_VIDEO",
                BluetoothScan = "android.permission.BLUETOOTH_SCAN";
        }
    }
}
