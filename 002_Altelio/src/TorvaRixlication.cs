/*
 * Application entry point that, at process start, initializes Parse, sends default push
 * notifications to SplashActivity and sets up certificate pinning.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Com.Parse;

namespace Altelio
{
    [Application(Debuggable = false)]
    public class TorvaRixlication : Application
    {

        public static RelativeLayout.LayoutParams dialogsLayoutParams;

        /// <summary>
        /// Xamarin needs this JNI constructor because Android creates the Application from Java.
        /// </summary>
        public TorvaRixlication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        { }

        public override void OnCreate()
        {
            base.OnCreate();
            // Parse must be initialized before PushService is configured below.
            Parse.Initialize(this, "YOUR_PARSE_APP_ID", "YOUR_PARSE_CLIENT_KEY");
            PushService.SetDefaultPushCallback(this, Java.Lang.Class.FromType(typeof(SplashActivity)));
            EndpointConfiguration.SetupCertificatePinning();
        }
    }
}
