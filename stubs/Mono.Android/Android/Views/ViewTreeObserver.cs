// Stand-in for Android.Views.ViewTreeObserver of Mono.Android: a window's layout listeners. There is no layout
// engine here: adding a listener schedules a layout pass on the UI loop, which calls the listeners then present.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;

namespace Android.Views
{
    public sealed class ViewTreeObserver : Java.Lang.Object
    {
        readonly List<IOnGlobalLayoutListener> listeners = new List<IOnGlobalLayoutListener>();
        bool scheduled;

        public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener listener) { listeners.Add(listener); Schedule(); }
        public void RemoveOnGlobalLayoutListener(IOnGlobalLayoutListener listener) => listeners.Remove(listener);
        public void RemoveGlobalOnLayoutListener(IOnGlobalLayoutListener listener) => listeners.Remove(listener);

        void Schedule()
        {
            if (scheduled) return;
            scheduled = true;
            Looper.MainLooper.Post(DispatchOnGlobalLayout);
        }

        public void DispatchOnGlobalLayout()
        {
            scheduled = false;
            foreach (var l in listeners.ToList()) l.OnGlobalLayout();
        }

        public interface IOnGlobalLayoutListener : Runtime.IJavaObject
        {
            void OnGlobalLayout();
        }
    }
}
