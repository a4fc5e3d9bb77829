// Stand-in for Android.OS.StrictMode of Mono.Android: the policy the app sets for its process (kept, never enforced here).
namespace Android.OS
{
    public sealed class StrictMode : Java.Lang.Object
    {
        public static VmPolicy CurrentVmPolicy { get; private set; }

        public static void SetVmPolicy(VmPolicy policy) => CurrentVmPolicy = policy;

        public sealed class VmPolicy : Java.Lang.Object
        {
            public sealed class Builder : Java.Lang.Object
            {
                public VmPolicy Build() => new VmPolicy();
            }
        }
    }
}
