// Stand-in for Android.App.Application of Mono.Android: the app's process-wide object; Context is the running one.
using System;
using Android.Runtime;

namespace Android.App
{
    public class Application : Android.Content.Context
    {
        public Application() { Context = this; }

        public Application(IntPtr javaReference, JniHandleOwnership transfer) { Context = this; }

        public static Android.Content.Context Context { get; private set; }

        public virtual void OnCreate() { }
    }

    /// <summary>
    /// These attributes carry fewer properties than Xamarin's attributes of the same names, for
    /// example no Icon.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
        public bool Debuggable { get; set; }
        public string Label { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Theme { get; set; }
        public Type ParentActivity { get; set; }
        public bool NoHistory { get; set; }
        public Content.PM.ConfigChanges ConfigurationChanges { get; set; }
        public Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public Views.SoftInput WindowSoftInputMode { get; set; }
    }
}
