// Stand-in for Android.App.Activity of Mono.Android: one screen of the app. ActivityThread drives its life
// cycle; its window holds the content view; its FragmentManager follows the same life cycle.
using System;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public class Activity : Context
    {
        bool started, resumed;

        public Activity() { Window = new Window(this, () => started && !IsDestroyed); FragmentManager = new FragmentManager(this); }

        public Intent Intent { get; set; }
        public Window Window { get; }
        public FragmentManager FragmentManager { get; }
        public bool IsFinishing { get; private set; }
        public bool IsDestroyed { get; private set; }
        public LayoutInflater LayoutInflater => new LayoutInflater(this);
        public View CurrentFocus => Window.CurrentFocus;

        internal Activity Caller;
        internal int RequestCode;
        internal Result ResultCode = Result.Canceled;
        internal Intent ResultData;

        /// <summary>
        /// Overrides of these callbacks that skip the base call go unnoticed in this stub, unlike
        /// Android, which throws SuperNotCalledException.
        /// </summary>
        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        protected virtual void OnRestoreInstanceState(Bundle savedInstanceState) { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnConfigurationChanged(Content.Res.Configuration newConfig) { }

        internal void PerformCreate(Bundle state) { OnCreate(state); FragmentManager.MoveTo(Fragment.ActivityCreated); }
        internal void PerformStart() { if (started) return; started = true; OnStart(); FragmentManager.MoveTo(Fragment.Started); }
        internal void PerformResume() { if (resumed) return; resumed = true; OnResume(); FragmentManager.MoveTo(Fragment.Resumed); }
        internal void PerformPause() { if (!resumed) return; resumed = false; FragmentManager.MoveTo(Fragment.Started); OnPause(); }
        internal void PerformStop() { if (!started) return; started = false; FragmentManager.MoveTo(Fragment.ActivityCreated); OnStop(); }
        internal void PerformDestroy() { FragmentManager.MoveTo(Fragment.Initializing); IsDestroyed = true; OnDestroy(); }
        internal void DeliverResult(int requestCode, Result resultCode, Intent data)
        {
            OnActivityResult(requestCode, resultCode, data);
            foreach (var f in FragmentManager.Fragments.ToList()) f.OnActivityResult(requestCode, resultCode, data);
        }

        /// <summary>Back as the key delivers it: down, then up; Activity's own OnKeyUp calls OnBackPressed.</summary>
        internal void DispatchBack()
        {
            var e = new KeyEvent(KeyEventActions.Down, Keycode.Back);
            OnKeyDown(Keycode.Back, e);
            OnKeyUp(Keycode.Back, e);
        }

        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            if (keyCode != Keycode.Back) return false;
            e.StartTracking();
            return true;
        }

        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e)
        {
            if (keyCode != Keycode.Back || !e.IsTracking) return false;
            OnBackPressed();
            return true;
        }

        public virtual void OnBackPressed()
        {
            if (!FragmentManager.PopBackStackImmediate()) Finish();
        }

        public void SetContentView(int layoutResID) => Window.SetContentView(LayoutInflater.Inflate(layoutResID, null));
        public void SetContentView(View view) => Window.SetContentView(view);
        public View FindViewById(int id) => Window.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)Window.FindViewById(id);

        public void RunOnUiThread(Action action)
        {
            if (Looper.OnUiThread) action();
            else Looper.MainLooper.Post(action);
        }

        public void StartActivityForResult(Intent intent, int requestCode) => ActivityThread.StartActivity(this, intent, requestCode);

        public void SetResult(Result resultCode, Intent data) { ResultCode = resultCode; ResultData = data; }

        public void Finish()
        {
            if (IsFinishing) return;
            IsFinishing = true;
            ActivityThread.Finish(this);
        }
    }

    public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }
}
