// Stand-in for Android.App.Application of Mono.Android: the app's process-wide object; Context is the running one.
using System;
using Android.Runtime;

namespace Android.App
{
	public class Application : Android.Content.Context
	{
		public Application (IntPtr javaReference, JniHandleOwnership transfer) { Context = this; }

		public static Android.Content.Context Context { get; private set; }
	}
}
