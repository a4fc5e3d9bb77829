/*
 * Shows the coverage and service conditions PDF for the selected service. After the view is
 * created, it checks storage permissions. If read and write are both not granted, it requests them
 * with request code 1 and stops. Otherwise it fetches the document for the current user's Guid and
 * adj.NumeroServicio. A successful reply carries the PDF as base64, which is decoded, written to a
 * file in the personal folder and loaded into the PdfView on the UI thread. A failed reply shows a
 * dialog whose button navigates to the "Detalle servicio" state.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Pdf;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using Java.IO;
using Altelio.Adapters;
using Altelio.Utils;
using Altelio.Webservices;
using System;
using System.IO;
using System.Threading.Tasks;

namespace Altelio.Fragments
{
	public class FragmentCoberturasYServicios : BaseServicioFragment
	{
		PdfView pdfView;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return inflater.Inflate(Resource.Layout.fragment_coberturas_condiciones, container, false);
		}

		public override void OnActivityCreated(Bundle savedInstanceState)
		{
			base.OnActivityCreated(savedInstanceState);
			RetainInstance = true;
		}

		public FragmentCoberturasYServicios() : base("Coberturas condiciones del servicio", true)
		{
			TagName = "Coberturas condiciones del servicio";
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);
			adl = Activity.ApplicationContext;

			pdfView = view.FindViewById<PdfView>(Resource.Id.pdfViewCoberturasYServicios);
			if (ContextCompat.CheckSelfPermission(Activity, Manifest.Permission.ReadExternalStorage) != Permission.Granted && ContextCompat.CheckSelfPermission(Activity, Manifest.Permission.WriteExternalStorage) != Permission.Granted)
			{
				string[] PERMISSIONS_STORAGE = { Manifest.Permission.ReadExternalStorage, Manifest.Permission.WriteExternalStorage };
				RequestPermissions(PERMISSIONS_STORAGE, 1);
				return;
			}

			GetCoberturasCondicionesServicio();
		}

		private async Task GetCoberturasCondicionesServicio()
		{
			User user = User.getCurrent();
			NavigationCallback.ShowProgressDialog("Recuperando datos coberturas y servicios");
			var res = await Webservice.GetCoberturasCondicionesDelServicio(user.login.Guid, adj.NumeroServicio);
			NavigationCallback.HideProgressDialog();

			if (res.Resultado == 0)
			{
				LoadAndDisplayPDF(res.contenido.base64Binary);
			}
			else
			{
				Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(Activity);
				alert.SetTitle(TagName);
				alert.SetMessage(res.Descripcion);
				alert.SetPositiveButton("Aceptar", (s, e) =>
				{
					NavigationCallback.IrAEstado("Detalle servicio", false, false);
				});
				alert.Show();
			}			
		}

		public void LoadAndDisplayPDF(string base64Data)
		{
			var bytes = Convert.FromBase64String(base64Data);
			// The file name is fixed, so each load overwrites the previous PDF at the same path
			// before the viewer reads it.
			var filepath = SaveFiles("FileName", bytes);
			// The view is touched only through RunOnUiThread, because Android views must be
			// updated on the UI thread.
			Activity.RunOnUiThread(() =>
			{
				pdfView.LoadLocalPdf(filepath);
			});
		}

		public string SaveFiles(string filename, byte[] bytes)
		{
			string generatedFilePath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), filename);
			System.IO.File.WriteAllBytes(generatedFilePath, bytes);
			return generatedFilePath;
		}


	}
}
