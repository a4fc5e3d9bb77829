// Stand-in for Microsoft.AppCenter.AppCenter of the App Center SDK: starts the services named, keeping the app
// secret and the services started.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static string AppSecret { get; private set; }
        public static List<Type> Started { get; } = new List<Type>();

        public static void Start(string appSecret, params Type[] services)
        {
            AppSecret = appSecret;
            foreach (var s in services)
                if (!Started.Contains(s)) Started.Add(s);
        }
    }
}
