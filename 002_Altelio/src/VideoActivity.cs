using System;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Widget;
namespace Altelio
{
	//Clase que contiene la información necesario para llevar acabo visualizacion de video
	[Activity(Label = "VideoActivity", Theme = "@android:style/Theme.NoTitleBar", ScreenOrientation = ScreenOrientation.Landscape)]
	public class VideoActivity : Activity
	{
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
		    SetContentView(Resource.Layout.videolayout);

			Button button = FindViewById<Button>(Resource.Id.volver);
			button.Click += (sender, e) =>
			{
				Finish();
			};
		
			// The "url" extra is handed directly to the VideoView; a null or unreachable path only
			// shows the player's own error.
			String path = Intent.GetStringExtra("url");

			// get your video view
			VideoView video_view = FindViewById<VideoView>(Resource.Id.videoView);

			// set the uri of the video to be played
			video_view.SetVideoPath(path);

			// start playing
			video_view.Start();
		}
	}
}
