/*
 * Plays a video page in a WebView and then asks the user whether it answered their question. The
 * URL and a topology value arrive as intent extras. Answering "Si" just finishes the activity.
 * Answering "No" returns Result.Ok with res=false and the topology, so the caller can act on it.
 * The on-screen back button and the system back key both go through the same question dialog, and
 * MyWebClient turns a page load failure into a dialog that closes the hosting activity.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Webkit;
using Android.Widget;

namespace Altelio
{
	[Activity(Label = "C2CVideoActivity", ParentActivity = typeof(MainActivity), Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Landscape)]
	public class C2CVideoActivity : Activity
	{
		private Button btnSi;
		private Button btnNo;
		private Button backButton;
		private WebView videoView;

		public string Url { get; set; }
		public string Topologia { get; set; }

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.c2c_video_view);

			// Either extra may be null: Url is checked before loading, while Topologia is passed
			// back unchanged.
			this.Url = Intent.GetStringExtra ("url");
			this.Topologia = Intent.GetStringExtra ("topologia");
			btnSi = FindViewById<Button> (Resource.Id.btn_si);
			btnNo = FindViewById<Button> (Resource.Id.btn_no);
			backButton = FindViewById<Button> (Resource.Id.backButton);

			// Finishes without calling SetResult, so the caller gets Android's default canceled
			// result and no extras.
			btnSi.Click += delegate {
				Finish();
			};

			btnNo.Click += delegate {
				OnBtnNoClicked();
			};

			backButton.Click += delegate {
				OnBackPressed();
			};

			videoView = FindViewById<WebView>(Resource.Id.c2c_video);
			var client = new MyWebClient (this);
			videoView.SetWebViewClient (client);
			// Without this, any script on the loaded page does not run.
			videoView.Settings.JavaScriptEnabled = true;

			if (!string.IsNullOrEmpty (Url)) {
				videoView.LoadUrl (Url);
			} else {
				// With no URL nothing is loaded, but the activity stays open so the user can still
				// answer the question.
				Toast.MakeText (this, "Ha ocurrido un error al cargar el video", ToastLength.Long).Show ();
			}
		}

		private void OnBtnNoClicked(){
			Intent returnIntent = new Intent();
			returnIntent.PutExtra("res",false);
			returnIntent.PutExtra("topologia",Topologia);
			SetResult(Result.Ok,returnIntent);
			Finish();
		}

		/// <summary>
		/// The base implementation is not called, so back never closes the activity directly and
		/// the user must pick an answer.
		/// </summary>
		public override void OnBackPressed ()
		{
			var builder = new Android.App.AlertDialog.Builder (this);
			builder.SetMessage ("¿El video ha resuelto su duda?");
			builder.SetPositiveButton ("Si", (s, e) => { Finish(); });
			builder.SetNegativeButton ("No", (s, e) => { OnBtnNoClicked(); });
			builder.Create ().Show ();
		}
	}

	public class MyWebClient : WebViewClient{
		/// <summary>
		/// Must be an Activity, because the error dialog casts it in order to finish the screen.
		/// </summary>
		private Android.Content.Context ctx;

		public MyWebClient(Android.Content.Context ctx){
			this.ctx = ctx;
		}
			
		public override void OnReceivedError (WebView view, ClientError errorCode, string description, string failingUrl)
		{
			var builder = new Android.App.AlertDialog.Builder (this.ctx);
			builder.SetMessage ("Ha ocurrido un error al intentar cargar el video");
			builder.SetNeutralButton ("Volver", (sender, e) => 
				{ 
					((Activity)ctx).Finish ();
				});
			builder.Create ().Show ();
		}
	}
}
