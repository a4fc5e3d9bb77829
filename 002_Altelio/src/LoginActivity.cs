/*
 * Logs the technician in after checking that both fields are filled, sending the credentials and
 * device data to Webservice.Login2. A zero Resultado stores the login in the in-memory User and
 * the session in the default preferences, then opens MainActivity. Any other Resultado shows the
 * server's Descripcion and keeps this screen open.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Preferences;
using Android.Util;
using Android.Views;
using Android.Widget;
using Altelio.Webservices;

namespace Altelio
{
	/// <summary>
	/// Login: the server checks user and password (Login2, with the device's data). The session
	/// (guid, end in ticks, name) goes to the default preferences, where MainActivity reads it.
	/// </summary>
	[Activity(Label = "Altelio", Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Landscape, WindowSoftInputMode = SoftInput.AdjustPan)]
	public class LoginActivity : Activity
	{
		EditText editTextUsuario;
		EditText editTextPassword;
		Button buttonEntrar;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.login_layout);
			editTextUsuario = FindViewById<EditText>(Resource.Id.editTextUsuario);
			editTextPassword = FindViewById<EditText>(Resource.Id.editTextPassword);
			buttonEntrar = FindViewById<Button>(Resource.Id.buttonEntrar);
			buttonEntrar.Click += ButtonEntrar_Click;

			// A true TiempoSuperado extra shows the expired-session notice before the user logs in
			// again.
			if (Intent.GetBooleanExtra("TiempoSuperado", false))
				Util.showDialog(this, "Sesión caducada", "Su sesión ha caducado. Vuelva a identificarse.");
		}

		private async void ButtonEntrar_Click(object sender, EventArgs e)
		{
			// Only the user name is trimmed; the password is checked and sent exactly as typed, so
			// a password made of spaces passes the empty check.
			string usuario = editTextUsuario.Text.Trim();
			string password = editTextPassword.Text;
			if (usuario == "" || password == "")
			{
				Util.showDialog(this, "Iniciar sesión", "Debe introducir el usuario y la contraseña.");
				return;
			}
			// The button stays disabled while Login2 is awaited, so repeated taps don't send
			// several logins.
			buttonEntrar.Enabled = false;
			DisplayMetrics metrics = Resources.DisplayMetrics;
			ActivityManager.MemoryInfo memoria = new ActivityManager.MemoryInfo();
			((ActivityManager)GetSystemService(ActivityService)).GetMemoryInfo(memoria);
			LoginResponse login = await Webservice.Login2(usuario, password, Build.Model, Build.VERSION.Release,
				PackageManager.GetPackageInfo(PackageName, 0).VersionName, Build.Manufacturer, Build.Display,
				metrics.WidthPixels.ToString(), metrics.HeightPixels.ToString(), metrics.DensityDpi.ToString(),
				memoria.TotalMem.ToString(), memoria.AvailMem.ToString());
			buttonEntrar.Enabled = true;
			if (login.Resultado != 0)
			{
				Util.showDialog(this, "Iniciar sesión", login.Descripcion);
				return;
			}
			// The session end is local time plus the minutes the server allows: a login at 10:00
			// with NumeroMinutosCaducidad 30 gives 10:30.
			login.finSesion = DateTime.Now.AddMinutes(login.NumeroMinutosCaducidad);
			User user = User.getCurrent();
			user.login = login;
			user.num_usuario = usuario;

			ISharedPreferencesEditor prefs = PreferenceManager.GetDefaultSharedPreferences(this).Edit();
			prefs.PutString("guid", login.Guid);
			prefs.PutLong("fin_sesion", login.finSesion.Ticks);
			prefs.PutString("nombre", login.ElProfesional.Nombre);
			prefs.PutString("apellidos", login.ElProfesional.Apellidos);
			prefs.Commit();

			StartActivity(new Intent(this, typeof(MainActivity)));
			// Finish removes login from the back stack, so Back from MainActivity doesn't return
			// here.
			Finish();
		}
	}
}
