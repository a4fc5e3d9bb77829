// Stand-in for Android.App.Activity of Mono.Android: one screen of the app.
namespace Android.App
{
    public class Activity : Android.Content.Context { }
}
