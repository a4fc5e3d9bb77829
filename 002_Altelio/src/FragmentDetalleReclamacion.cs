/*
 * Shows a reclamación's comments and notes and has flows for adding a note or attaching a photo.
 * OnResume takes the reclamación from User.getCurrent(), fills both text views and subscribes the
 * buttons, and OnPause removes the note handler. A photo comes from the camera or the gallery
 * through StartActivityForResult and returns in OnActivityResult. UploadImage then reads, resizes
 * and base64-encodes it, uploads it at once on WiFi, and otherwise asks whether to send it now or
 * store it for later synchronisation.
 */
using Android.Content;
using Android.OS;
using Android.Provider;
using Android.Views;
using Android.Widget;
using TorvaRix;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Altelio
{
	public class FragmentDetalleReclamacion : Android.App.Fragment
	{
		Android.Content.Context ctx;
		ProgressBar progress;
		string fotoNameFormat = "";
		Button btAnadirFoto;
		Button btAnadirNota;
		Button btVolver;
		TextView tvComentarios;
		TextView tvNotas;
		Reclamaciones reclamacion;
		List<Reclamaciones> listaReclamaciones;
		/// <summary>
		/// Request code for both the camera intent and the gallery intent.
		/// </summary>
		public const int CODIGO_FOTO = 0;
		/// <summary>
		/// Counter appended to photo names. It starts at 0 for each fragment instance and grows
		/// each time the photo dialog opens, even if no photo is then taken.
		/// </summary>
		int cont;
		/// <summary>
		/// cuando and tipo are set to "0" and "4" by TakeAPicture and go with the upload or the
		/// stored row.
		/// </summary>
		string cuando;
		string tipo;

		public override void OnActivityCreated(Bundle savedInstanceState)
		{
			base.OnActivityCreated(savedInstanceState);
			this.RetainInstance = true;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return inflater.Inflate(Resource.Layout.layDetalleReclamacion, container, false);
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);

			ctx = this.Activity;
			this.progress = view.FindViewById<ProgressBar>(Resource.Id.pbProgress);
			btAnadirFoto = view.FindViewById<Button>(Resource.Id.btAnadirFoto);
			btAnadirNota = view.FindViewById<Button>(Resource.Id.btAnadirNota);
			this.tvComentarios = view.FindViewById<TextView>(Resource.Id.tvComentarios);
			this.tvNotas = view.FindViewById<TextView>(Resource.Id.tvNotas);

			//Ocultamos 
			btAnadirFoto.Visibility = ViewStates.Gone;
		}



		public override void OnPause()
		{
			base.OnPause();
			this.QuitarHandlers();
		}


		private void QuitarHandlers()
		{
			// Paired with the subscription in AsignarData, so repeated pause and resume cycles
			// keep a single note handler.
			btAnadirNota.Click -= AnadirNota;
		}

		private void AnadirNota(object sender, EventArgs e)
		{
			var transaccion = this.Activity.FragmentManager.BeginTransaction();
			AnadirNotaDialogFragment customDialog = new AnadirNotaDialogFragment("Detalle reclamación", null);
			customDialog.Show(transaccion, customDialog.Tag);
		}

		public override void OnResume()
		{
			base.OnResume();
			this.AsignarData();
		}

		private void AsignarData()
		{
			this.reclamacion = User.getCurrent().ReclamacionSeleccionada;

			//Limpiamos los comentarios y asignamos los nuevos
			var comentarios = reclamacion.listaComentarios.Aggregate(string.Empty, (current, comentario) => current + comentario +
		   "\n");
			// Aggregate appends each entry followed by a newline: ["a", "b"] gives "a\nb\n", and
			// an empty list clears the view.
			tvComentarios.Text = comentarios;

			var notas = reclamacion.listaNotas.Aggregate(string.Empty, (current, nota) => current + nota +
		   "\n");
			tvNotas.Text = notas;

			// The handlers are attached on every resume and QuitarHandlers removes only the note
			// handler, so each resume adds another subscription to the photo button.
			btAnadirFoto.Click += TakeAPicture;

			btAnadirNota.Click += AnadirNota;

			btAnadirFoto.Click += TakeAPicture;

		}

		/// <summary>
		/// Prefixes the note with the local time in dd-MM-yyyy HH:mm form and appends it as a new
		/// line to the comments view, not the notes view. Nothing is sent or stored.
		/// </summary>
		public void AgregarNota(String nota)
		{
			String now = DateTime.Now.ToString("dd-MM-yyyy HH:mm");
			tvComentarios.Text += now + " " + nota + "\n";
		}

		void TakeAPicture(object sender, EventArgs eventArgs)
		{
			// With numeroServicio "123" and cont 0 the name is "60_123_0"; cont then becomes 1, so
			// the next photo is named "60_123_1".
			fotoNameFormat = String.Format("60_{0}_{1}", reclamacion.numeroServicio, cont);
			cuando = "0";
			tipo = "4";

			cont = cont + 1;

			Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(ctx);
			builder.SetTitle("Capturar imagen");
			builder.SetPositiveButton("Hacer foto", (s, ev) =>
			{
				// The camera is offered only if some activity resolves ActionImageCapture;
				// otherwise a toast says so.
				if (IsThereAnAppToTakePictures())
				{
					Intent intent = new Intent(MediaStore.ActionImageCapture);
					StartActivityForResult(intent, CODIGO_FOTO);
				}
				else
				{
					Toast.MakeText(ctx, "El dispositivo no dispone de camara", ToastLength.Short).Show();
				}
			});
			builder.SetNeutralButton("Seleccionar foto desde la memoria", (s, ev) =>
			{
				var intent = new Intent(Intent.ActionPick);
				intent.SetType("image/*");
				StartActivityForResult(intent, CODIGO_FOTO);
			});
			builder.Create().Show();
		}


		bool IsThereAnAppToTakePictures()
		{
			Intent intent = new Intent(MediaStore.ActionImageCapture);
			System.Collections.Generic.IList<Android.Content.PM.ResolveInfo> availableActivities =
			this.ctx.PackageManager.QueryIntentActivities(intent, Android.Content.PM.PackageInfoFlags.MatchDefaultOnly);
			// QueryIntentActivities with MatchDefaultOnly lists the activities that accept the
			// implicit intent, so one or more means a camera app is present.
			return availableActivities != null && availableActivities.Count > 0;
		}


		public override void OnActivityResult(int requestCode, Android.App.Result resultCode, Android.Content.Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);

			// Only a Canceled result stops here. Any other result, whatever its request code, goes
			// on to upload the returned uri.
			if (resultCode == Android.App.Result.Canceled)
				return;
			var uri = data.Data;
			UploadImage(uri);
		}

		private async void UploadImage(Android.Net.Uri uri)
		{
			progress.Visibility = ViewStates.Visible;
			String base64String = "";
			String ext = "";
			try
			{

				// The initial array is replaced by ms.ToArray(), so its size has no effect.
				Byte[] androidBytes = new Byte[16384];
				// The path comes from the media store's Data column. If the uri has no such column
				// the lookup throws, and the catch below reports a generic error.
				using (System.IO.StreamReader reader = new System.IO.StreamReader(getRealPathFromURI(uri)))
				{
					using (var ms = new System.IO.MemoryStream())
					{
						reader.BaseStream.CopyTo(ms);
						androidBytes = ms.ToArray();
					}
				}

				// The bytes pass through BitmapHelpers.LoadAndResizeBitmap with 400 by 400 before
				// encoding, and ext is png for every image.
				androidBytes = BitmapHelpers.LoadAndResizeBitmap(androidBytes, 400, 400);

				base64String = Convert.ToBase64String(androidBytes, 0, androidBytes.Length);

				ext = "png";

				// WiFi is judged by ConnectivityChangeReceiver.status_connection, so the choice
				// follows the last connectivity broadcast rather than a fresh check.
				if (ConnectivityChangeReceiver.status_connection == ConexionType.WIFI)
				{
					DetalleDeUnServicioResponse a = await Altelio.Webservices.Webservice.UploadImage(base64String,
					User.getCurrent().login.Guid, reclamacion.numeroServicio, fotoNameFormat, "0", "0", cuando, tipo, ext, "");

					if (a.Resultado == 0)
					{
						Util.showDialog(ctx, "Adjuntar foto", "El archivo se ha subido correctamente");
					}
					else
					{
						Util.showDialog(ctx, "Adjuntar foto", a.Descripcion);
					}

					progress.Visibility = ViewStates.Gone;
				}
				else
				{
					//No tiene wifi pero igualmente le preguntamos si quiere enviar las fotos o guardarlas en el dispositivo para su posterior envio
					Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(ctx);
					builder.SetTitle("Enviar archivo");
					builder.SetMessage("En estos momentos no se encuentra conectado a una red Wifi," +
					" por lo que recomendamos que almacene el archivo para su posterior sincronización. " +
					"Sin embargo, si lo desea puede proceder a enviar el archivo.");

					// The button handlers run after UploadImage has returned and outside its try,
					// so errors raised in them do not reach its catch.
					builder.SetPositiveButton("Enviar archivo", async (sender, ev) =>
					   {
						   DetalleDeUnServicioResponse a = await Altelio.Webservices.Webservice.UploadImage(base64String,
						   User.getCurrent().login.Guid, reclamacion.numeroServicio, fotoNameFormat, "0", "0", cuando, tipo, ext, "");

						   if (a.Resultado == 0)
						   {
							   Util.showDialog(ctx, "Adjuntar foto", "El archivo se ha subido correctamente");
						   }
						   else
						   {
							   Util.showDialog(ctx, "Adjuntar foto", a.Descripcion);
						   }

						   progress.Visibility = ViewStates.Gone;

					   });
					// Storing hands the same name, codes, extension and base64 data to
					// Sincronizacion.insertarDataSinSincro, with "0" for both coordinates.
					builder.SetNeutralButton("Almacenar para posterior sincronización", (s, ev) =>
					{
						Sincronizacion.insertarDataSinSincro(User.getCurrent().login.Guid, reclamacion.numeroServicio,
						"0", "0", fotoNameFormat, cuando, tipo, ext, base64String, "", "");
						progress.Visibility = ViewStates.Gone;
					});
					builder.Create().Show();
				}
			}
			catch
			{
				progress.Visibility = ViewStates.Gone;
				Util.showDialog(ctx, "Adjuntar foto", "Se ha producido un error subiendo el archivo");
			}
		}

		public string getRealPathFromURI(Android.Net.Uri contentUri)
		{
			Android.Database.ICursor cursor = null;
			try
			{
				string[] proj = { Android.Provider.MediaStore.MediaColumns.Data };
				// Queries one column for the uri and reads its first row. The finally closes the
				// cursor whether the read returns or throws.
				cursor = this.ctx.ContentResolver.Query(contentUri, proj, null, null, null);
				int columnIndex = cursor.GetColumnIndexOrThrow(Android.Provider.MediaStore.MediaColumns.Data);
				cursor.MoveToFirst();
				return cursor.GetString(columnIndex);
			}
			finally
			{
				if (cursor != null)
					cursor.Close();
			}
		}
	}
}
