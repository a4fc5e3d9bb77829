// Stand-in for Android.App.ActivityManager of Mono.Android: the device's memory, as the .NET runtime sees this machine's.
using System;

namespace Android.App
{
    public class ActivityManager : Java.Lang.Object
    {
        public static ActivityManager Instance { get; } = new ActivityManager();

        public void GetMemoryInfo(MemoryInfo outInfo)
        {
            var gc = GC.GetGCMemoryInfo();
            outInfo.TotalMem = gc.TotalAvailableMemoryBytes;
            outInfo.AvailMem = gc.TotalAvailableMemoryBytes - gc.MemoryLoadBytes;
        }

        public class MemoryInfo : Java.Lang.Object
        {
            public long TotalMem, AvailMem;
        }
    }
}
