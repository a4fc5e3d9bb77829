using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Altelio
{
	/// <summary>
	/// The launcher, also opened by push notifications: passes IrAOfrecidos on to MainActivity and
	/// goes on to login.
	/// </summary>
	[Activity(Label = "Altelio", MainLauncher = true, Theme = "@style/AppTheme", NoHistory = true, ScreenOrientation = ScreenOrientation.Landscape)]
	public class SplashActivity : Activity
	{
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			if (Intent.GetBooleanExtra("IrAOfrecidos", false))
				MainActivity.irAOfrecidos = true;
			StartActivity(new Intent(this, typeof(LoginActivity)));
			Finish();
		}
	}
}
