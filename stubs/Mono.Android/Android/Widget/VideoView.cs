// Stand-in for Android.Widget.VideoView of Mono.Android: the video it was given and whether it is playing.
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class VideoView : View
    {
        public VideoView(Context context) : base(context) { }
        public VideoView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public string VideoPath { get; private set; }
        public bool IsPlaying { get; private set; }

        public void SetVideoPath(string path) { VideoPath = path; IsPlaying = false; }
        public void Start() => IsPlaying = VideoPath != null;
        public void StopPlayback() => IsPlaying = false;
    }
}
