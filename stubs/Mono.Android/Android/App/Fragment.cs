// Stand-in for Android.App.Fragment of Mono.Android: a piece of a screen. Its FragmentManager moves it through
// its life cycle (attach, create, create view, view created, activity created, start, resume and back down).
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public class Fragment : Java.Lang.Object
    {
        internal const int Initializing = 0, Created = 1, ActivityCreated = 2, Started = 3, Resumed = 4;
        internal int State;

        public Activity Activity { get; internal set; }
        public Context Context => Activity;
        public View View { get; internal set; }
        public string Tag { get; internal set; }
        /// <summary>The id of the container view it was added to (0 if none).</summary>
        public int Id { get; internal set; }
        public FragmentManager FragmentManager { get; internal set; }
        public Bundle Arguments { get; set; }
        public bool RetainInstance { get; set; }
        public bool IsAdded => FragmentManager != null && FragmentManager.Fragments.Contains(this);
        public bool IsVisible => IsAdded && View != null && View.IsShown;
        public bool IsResumed => State == Resumed;
        public Content.Res.Resources Resources => Activity.Resources;

        public virtual void OnAttach(Context context) { if (context is Activity a) OnAttach(a); }
        public virtual void OnAttach(Activity activity) { }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnDetach() { }
        public virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
        public virtual void OnConfigurationChanged(Content.Res.Configuration newConfig) { }

        public string GetString(int resId) => Resources.GetString(resId);
        public void StartActivity(Intent intent) => Activity.StartActivity(intent);
        public void StartActivityForResult(Intent intent, int requestCode) => Activity.StartActivityForResult(intent, requestCode);

        /// <summary>Permissions are granted on this device: the result comes back to this fragment at once.</summary>
        public void RequestPermissions(string[] permissions, int requestCode) =>
            Looper.MainLooper.Post(() => OnRequestPermissionsResult(requestCode, permissions, System.Array.ConvertAll(permissions, p => Permission.Granted)));
    }
}
