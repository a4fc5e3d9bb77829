/*
 * Lets the user review and submit a visit report for the selected service. On view creation it
 * wires the signature buttons, two linked check boxes and the send button. It then fetches a
 * rendered image of the report through ConfirmarSegmentado and shows it in the zoomable image
 * view. Signatures arrive as bitmaps through AgregarFirma and are held until sending. At that
 * point they are scaled, PNG-encoded to base64 and stored in parteVisita. CheckData validates the
 * report, the form fields are copied in, and the same service call submits it.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Provider;
using Android.Util;
using Android.Views;
using Android.Widget;
using Altelio.Modelo;
using Altelio.Webservices;
using static Android.Widget.CheckBox;

namespace Altelio.Fragments
{
	public class FragmentParteVisita : BaseServicioFragment
	{
		
		/// <summary>
		/// False only while "client will not sign" is checked. CheckData demands a client signature
		/// only when this is true.
		/// </summary>
		bool necesariaFirmaCliente = true;
		string clienteNoFirmar = "0";

		ParteVisita parteVisita = new ParteVisita();

		Button btImprimirIPR;
		LinearLayout llVideoPeritacion;
		Button btFirmaClienteIPR;
		Button btFirmaProfesionalIPR;

		ImageView ivFirmaclienteIPR;
		ImageView ivFirmaProfesionalIPR;

		TextView tvFirmaProfesionalIPR;
		TextView tvFirmaClienteIPR;
		EditText etCorreoCliente;
		EditText etNombreFirmante;
		EditText etDniFirmante;
		EditText etComentarios;

		CheckBox cbClienteNoFirmar;
		CheckBox cbEnviarMail;
		CheckBox cbConfirmarCita;

		string firmaCliente = null;
		string firmaProfesional = null;

		/// <summary>
		/// Latest signature images. AgregarFirma sets them, checking the no-sign box clears the
		/// client one, and they are read only when sending.
		/// </summary>
		Bitmap firmaClienteBitmap { get; set; }

		Bitmap firmaProfesionalBitmap { get; set; }

		CustomViews.ScaleImageView ivParte;
		
		public FragmentParteVisita() : base("Parte Visita", true)
		{
			TagName = "Parte Visita";
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return inflater.Inflate(Resource.Layout.fragment_parte_visita, container, false);
		}

		public override void OnActivityCreated(Bundle savedInstanceState)
		{
			base.OnActivityCreated(savedInstanceState);
			RetainInstance = true;
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);
			adl = base.Activity;

			btFirmaClienteIPR = view.FindViewById<Button>(Resource.Id.btFirmaClienteIPR);
			btFirmaProfesionalIPR = view.FindViewById<Button>(Resource.Id.btFirmaProfesionalIPR);

			ivFirmaclienteIPR = view.FindViewById<ImageView>(Resource.Id.ivFirmaclienteIPR);
			ivFirmaProfesionalIPR = view.FindViewById<ImageView>(Resource.Id.ivFirmaProfesionalIPR);

			tvFirmaClienteIPR = view.FindViewById<TextView>(Resource.Id.tvFirmaClienteIPR);
			tvFirmaProfesionalIPR = view.FindViewById<TextView>(Resource.Id.tvFirmaProfesionalIPR);

			cbClienteNoFirmar = view.FindViewById<CheckBox>(Resource.Id.cbClienteNoFirmar);
			cbEnviarMail = view.FindViewById<CheckBox>(Resource.Id.cbEnviarMail);
			cbConfirmarCita = view.FindViewById<CheckBox>(Resource.Id.cbConfirmarCita);
			etCorreoCliente = view.FindViewById<EditText>(Resource.Id.etCorreoCliente);
			etNombreFirmante = view.FindViewById<EditText>(Resource.Id.etNombreFirmante);
			etDniFirmante = view.FindViewById<EditText>(Resource.Id.etDniFirmante);
			etComentarios = view.FindViewById<EditText>(Resource.Id.etComentarios);

			ivParte = view.FindViewById<CustomViews.ScaleImageView>(Resource.Id.ivParte);
			btImprimirIPR = view.FindViewById<Button>(Resource.Id.btImprimirIPR);
			llVideoPeritacion = view.FindViewById<LinearLayout>(Resource.Id.llVideoPeritacion);

			// The video appraisal section is shown only when the selected service's EsVideoPerito
			// equals 1.
			llVideoPeritacion.Visibility = User.getCurrent().selected_Servicio.EsVideoPerito.Equals(1) ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;

			// Both signature buttons share Firmar, which tells them apart by comparing the sender
			// with the client button.
			btFirmaProfesionalIPR.Click += (sender, e) =>
										{
											Firmar(sender, e);
										};

			btFirmaClienteIPR.Click += (sender, e) =>
										{
											Firmar(sender, e);
										};

			cbClienteNoFirmar.CheckedChange += ((o, e) => { clienteNoFirmarChange(); });

			cbConfirmarCita.CheckedChange += ((o, e) => { confirmarCitaChange(); });

			btImprimirIPR.Click += ((o, e) =>
			{
				SendButtonClicked();
			});
			// Set after the handlers are attached, so any change here goes through
			// confirmarCitaChange and the two boxes start out consistent.
			cbConfirmarCita.Checked = true;


			MostrarParte();
		}

		private async void MostrarParte()
		{

			var user = User.getCurrent();
			NavigationCallback.ShowProgressDialog("Recuperando Parte de Visita");
			// Sends parteVisita before any form value has been copied into it. The returned
			// content is decoded as a base64 image of the report.
			var res = await Webservice.ConfirmarSegmentado(user.login.Guid, adj.NumeroServicio, parteVisita);
			NavigationCallback.HideProgressDialog();

			if (res.Resultado == 0)
			{
				if (res.contenido != null)
				{
					var imageBytes = Convert.FromBase64String(res.contenido?.base64Binary);
					Bitmap image = BitmapFactory.DecodeByteArray(imageBytes, 0, imageBytes.Length);
					ivParte.SetImageBitmap(image);
				}
			}
			else
				Util.showDialog(adl, "Parte Visita", res.Descripcion);

		}

		void clienteNoFirmarChange()
		{
			// Checking the box discards any client signature shown or stored, disables client
			// signing and unchecks appointment confirmation. Unchecking it restores the need for a
			// client signature and rechecks confirmation.
			if (cbClienteNoFirmar.Checked)
			{
				necesariaFirmaCliente = false;
				tvFirmaClienteIPR.Visibility = ViewStates.Visible;
				ivFirmaclienteIPR.SetImageBitmap(null);
				firmaClienteBitmap = null;
				parteVisita.firmaCliente = null;
				btFirmaClienteIPR.Enabled = false;
				cbConfirmarCita.Checked = false;
			}
			else
			{
				necesariaFirmaCliente = true;
				parteVisita.ClienteNoFirmar = "0";
				btFirmaClienteIPR.Enabled = true;
				cbConfirmarCita.Checked = true;
			}
		}

		/// <summary>
		/// Keeps the two boxes opposite: confirming the appointment clears "client will not sign",
		/// and the reverse. Each handler sets the other box, but a CheckedChange fires only on a
		/// real change, so the cascade stops after one step.
		/// </summary>
		void confirmarCitaChange()
		{
			if (cbConfirmarCita.Checked)
			{
				cbClienteNoFirmar.Checked = false;
				necesariaFirmaCliente = true;
			}
			else
				cbClienteNoFirmar.Checked = true;
		}

		public void Firmar(object s, EventArgs e)
		{

			var transaction = Activity.FragmentManager.BeginTransaction();
			// The second argument is true for the client signature button and false for the
			// professional one.
			FirmaDialogFragment newFragment = new FirmaDialogFragment(adl, ((Button)s == btFirmaClienteIPR), true);
			newFragment.Show(transaction, newFragment.Tag);
		}

		/// <summary>
		/// esCliente picks which image view, placeholder text and stored bitmap receive the new
		/// signature. The placeholder is hidden once a signature is shown.
		/// </summary>
		public void AgregarFirma(bool esCliente, Bitmap firma)
		{
			if (esCliente)
			{
				tvFirmaClienteIPR.Visibility = ViewStates.Gone;
				ivFirmaclienteIPR.SetImageBitmap(firma);
				firmaClienteBitmap = firma;
			}
			else
			{
				tvFirmaProfesionalIPR.Visibility = ViewStates.Gone;
				ivFirmaProfesionalIPR.SetImageBitmap(firma);
				firmaProfesionalBitmap = firma;
			}
		}

		bool CheckData()
		{
			string mensaje = "";
			bool flag = false;
			// Checks run in order and only the first failure is reported. The order is:
			// professional signature, then client signature unless the no-sign box is checked,
			// then an email address when mail sending is checked.
			if (string.IsNullOrEmpty(parteVisita.firmaProfesional))
			{
				mensaje = "Para enviar el Parte de Visita tiene que rellenar la firma de profesional";
				flag = true;
			}
			else if (necesariaFirmaCliente && string.IsNullOrEmpty(parteVisita.firmaCliente))
			{
				mensaje = "Si el cliente no desa firmar, marque el check correspondiente antes de enviar.";
				flag = true;
			}
			else if (cbEnviarMail.Checked && string.IsNullOrEmpty(etCorreoCliente.Text))
			{
				mensaje = "Si desea enviar un email al cliente, por favor, rellene el campo correspondiente o desmarque el check.";
				flag = true;
			}

			if (flag)
			{
				Util.showDialog(adl, "Parte de Visita", mensaje);
				return false;
			}

			return true;
			}

		private async Task SendButtonClicked()
		{
			User user = User.getCurrent();

			// Signatures are converted before CheckData runs, because CheckData inspects the
			// signature strings in parteVisita, not the bitmaps. The professional signature is
			// resized to 290x90 and the client one to 400x130, without filtering.
			if (firmaProfesionalBitmap != null)
			{
				var firmaInf = Bitmap.CreateScaledBitmap(firmaProfesionalBitmap, 290, 90, false);
    			parteVisita.firmaProfesional = BitmapToStringBase64(firmaInf);
			}
			if (firmaClienteBitmap != null)
			{
				var firmaSup = Bitmap.CreateScaledBitmap(firmaClienteBitmap, 400, 130, false);
				parteVisita.firmaCliente = BitmapToStringBase64(firmaSup);
			}

			if (CheckData())
			{
				parteVisita.emailCliente = etCorreoCliente.Text;
				parteVisita.comentarios = etComentarios.Text;
				parteVisita.DNI_NoCliente = etDniFirmante.Text;
				parteVisita.Nombre_NoCliente = etNombreFirmante.Text;
				parteVisita.check_envio_mail = cbEnviarMail.Checked ? "1" : "0";
				parteVisita.ClienteNoFirmar = cbClienteNoFirmar.Checked ? "1" : "0";
				parteVisita.confirmacionCita = cbConfirmarCita.Checked? "1" : "0";

				NavigationCallback.ShowProgressDialog("");
				var res = await Webservice.ConfirmarSegmentado(user.login.Guid, adj.NumeroServicio, parteVisita);
				NavigationCallback.HideProgressDialog();

				// On success the app goes to the "Detalle servicio" state. Otherwise the reply's
				// description is shown and the form keeps its values.
				if (res.Resultado == 0)
				{
					NavigationCallback.IrAEstado("Detalle servicio", false, false);
				}
				else
					Util.showDialog(adl, "Parte Visita", res.Descripcion);
			}
			}

			string BitmapToStringBase64(Bitmap image)
		{
			return Base64.EncodeToString(ImageToByte(image), Base64Flags.Default);
		}

		// Convert Image to byte
		public static byte[] ImageToByte(Bitmap img)
		{
			// Compresses the bitmap as PNG into memory; the quality value of 100 has no effect for
			// lossless PNG. MemoryStream.ToArray still returns the written bytes after the stream
			// is closed.
			byte[] byteArray = new byte[0];
			using (MemoryStream stream = new MemoryStream())
			{
				img.Compress(Bitmap.CompressFormat.Png, 100, stream);
				stream.Close();
				byteArray = stream.ToArray();
			}
			return byteArray;
		}
		}
}
