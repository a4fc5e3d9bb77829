// Stand-in for Android.Provider.MediaStore of Mono.Android: the media provider's contract (the camera's intents
// and extras; the pictures behind Uris, read through the ContentResolver).
using Android.Content;
using Android.Graphics;

namespace Android.Provider
{
    public sealed class MediaStore : Java.Lang.Object
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE", ActionVideoCapture = "android.media.action.VIDEO_CAPTURE",
            ExtraOutput = "output", ExtraDurationLimit = "android.intent.extra.durationLimit", ExtraVideoQuality = "android.intent.extra.videoQuality";

        public sealed class MediaColumns : Java.Lang.Object
        {
            public const string Data = "_data";
        }

        public sealed class Images : Java.Lang.Object
        {
            public sealed class Media : Java.Lang.Object
            {
                public static Bitmap GetBitmap(ContentResolver cr, Net.Uri url)
                {
                    using (var input = cr.OpenInputStream(url))
                        return BitmapFactory.DecodeStream(input);
                }
            }
        }
    }
}
