/*
 * Collects a third party's personal, address, insurer and policy details in a dialog and hands
 * them to the hosting activity as a Tercero through IOnTerceroAnadido. The constructor supplies
 * the responsible-party values shown in a spinner, and OnCreateView binds the fields.
 * ButtonAceptarClick checks the name length and the spinner choice before building the object,
 * while Cancelar sends null instead. The activity tells a real entry from a cancel by whether the
 * argument is null. OnAttach must have set the callback before either button is pressed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Altelio.Adapters;

namespace Altelio
{
	public class DatosTerceroDialogFragment : DialogFragment
	{
		public string Tag = "Datos_Tercero_Dialog";
		private EditText etNombreTercero, etPrimerApellido, etSegundoApellido, etDomicilioVia, etDomicilioNombre, etDomicilioNum, etCodPostal, etPoblacion, etProvincia, etNexp, etNombreCompania, etDireccionCompania, etCodPostalCompania, etPoblacionCompania, etTelefonoCompania, etPoliza, etDni, etNif, etTelefono1, etTelefono2;
		private Spinner spResponsable;
		private Button btAceptar, btCancelar;
		private TextView tvResult;

		private IOnTerceroAnadido callback;
		private Context ctx;
		private RelativeLayout.LayoutParams lParams;
		private string selectedResponsable = string.Empty;
		private List<string> listaValoresTercero;
		/// <summary>
		/// Counts ItemSelected events so the first one, from the initial selection, doesn't set
		/// selectedResponsable.
		/// </summary>
		private int spResponsableAux;

		/// <summary>
		/// Minimum character count for the name field; ButtonAceptarClick rejects shorter names and
		/// quotes this value in its message.
		/// </summary>
		private const int minLongNombre = 6;

		public DatosTerceroDialogFragment(Context ctx, List<string> listaValoresTercero)
		{
			this.ctx = ctx;
			this.listaValoresTercero = listaValoresTercero;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			Dialog.Window.RequestFeature(WindowFeatures.NoTitle);

			View view = inflater.Inflate(Resource.Layout.dialogfragmentanadirtercero, container, true);

			etNombreTercero = view.FindViewById<EditText>(Resource.Id.etNombreTercero);
			etPrimerApellido = view.FindViewById<EditText>(Resource.Id.etPrimerApellido);
			etSegundoApellido = view.FindViewById<EditText>(Resource.Id.etSegundoApellido);
			etDomicilioNum = view.FindViewById<EditText>(Resource.Id.etDomicilioNum);
			etDomicilioNombre = view.FindViewById<EditText>(Resource.Id.etDomicilioNombre);
			etDomicilioVia = view.FindViewById<EditText>(Resource.Id.etDomicilioVia);
			etCodPostal = view.FindViewById<EditText>(Resource.Id.etCodPostal);
			etPoblacion = view.FindViewById<EditText>(Resource.Id.etPoblacion);
			etProvincia = view.FindViewById<EditText>(Resource.Id.etProvincia);
			etNexp = view.FindViewById<EditText>(Resource.Id.etNexp);
			etNombreCompania = view.FindViewById<EditText>(Resource.Id.etNombreCompania);
			etDireccionCompania = view.FindViewById<EditText>(Resource.Id.etDireccionCompania);
			etCodPostalCompania = view.FindViewById<EditText>(Resource.Id.etCodPostalCompania);
			etPoblacionCompania = view.FindViewById<EditText>(Resource.Id.etPoblacionCompania);
			etTelefonoCompania = view.FindViewById<EditText>(Resource.Id.etTelefonoCompania);
			etPoliza = view.FindViewById<EditText>(Resource.Id.etPoliza);
			tvResult = view.FindViewById<TextView>(Resource.Id.tvResult);

			spResponsable = view.FindViewById<Spinner>(Resource.Id.spResponsable);
			// Unlike the injured-party dialog, the adapter is attached without checking the list's
			// size.
			spResponsable.Adapter = new SimpleSpinnerAdapter(ctx, listaValoresTercero, "Seleccione un responsable");
			spResponsable.SetSelection(spResponsable.Adapter.Count);
			spResponsable.ItemSelected += (sender, e) =>
			{
				// Example: the first event is skipped with the counter at 0; a later user pick at
				// position 1 stores listaValoresTercero[1].
				if (spResponsableAux > 0)
				{
					selectedResponsable = listaValoresTercero[e.Position];
				}
				spResponsableAux++;
			};

			etDni = view.FindViewById<EditText>(Resource.Id.etDni);
			etNif = view.FindViewById<EditText>(Resource.Id.etNif);
			etTelefono1 = view.FindViewById<EditText>(Resource.Id.etTelefono1);
			etTelefono2 = view.FindViewById<EditText>(Resource.Id.etTelefono2);
			// Both phone fields accept at most 9 characters; the length filter blocks typing past
			// that instead of reporting it in tvResult.
			etTelefono1.SetFilters(new Android.Text.IInputFilter[] { new Android.Text.InputFilterLengthFilter(9) });
			etTelefono2.SetFilters(new Android.Text.IInputFilter[] { new Android.Text.InputFilterLengthFilter(9) });

			btAceptar = view.FindViewById<Button>(Resource.Id.btAceptar);
			btAceptar.Click += ButtonAceptarClick;

			btCancelar = view.FindViewById<Button>(Resource.Id.btCancelar);
			btCancelar.Click += ButtonDismissClick;

			return view;
		}

		public override void OnResume()
		{
			Dialog.SetCanceledOnTouchOutside(false);
			// Full shared width, and a height that wraps the content, so the form's own layout
			// decides how tall the dialog is.
			Dialog.Window.SetLayout(TorvaRixlication.dialogsLayoutParams.Width, ViewGroup.LayoutParams.WrapContent);
			Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
			SetStyle(DialogFragmentStyle.NoFrame, Android.Resource.Style.Theme);

			base.OnResume();
		}

		void ButtonDismissClick(object sender, EventArgs e)
		{
			// Null tells the activity that no third party was added.
			callback.OnTerceroAnadido(null);
			Dismiss();
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (disposing)
			{
				// Detaches the Cancelar handler; the Aceptar handler is left attached.
				btCancelar.Click -= ButtonDismissClick;
			}
		}

		public override void OnAttach(Activity activity)
		{
			base.OnAttach(activity);
			try
			{
				callback = (IOnTerceroAnadido)activity;
			}
			catch (InvalidCastException)
			{
				throw new InvalidCastException(activity.ToString() + " must implement IOnTerceroAnadido");
			}
		}

		private void ButtonAceptarClick(object sender, EventArgs e)
		{
			// Count() counts characters through LINQ: "Ana" gives 3, below 6, so the name message
			// appears, while "Antonio" gives 7 and goes on to the spinner check.
			if (etNombreTercero.Text.Count() >= minLongNombre)
			{
				// The checks run in order: a short name is reported first, and the responsable
				// message shows only once the name is long enough.
				if (!selectedResponsable.Equals(string.Empty))
				{
					Tercero tercerobj = new Tercero();
					tercerobj.nombre = etNombreTercero.Text;
					tercerobj.apellido1 = etPrimerApellido.Text;
					tercerobj.apellido2 = etSegundoApellido.Text;
					// Street type and name are joined with one space, so with both empty the
					// address is a single space, not an empty string.
					tercerobj.direccion = string.Format("{0} {1}", etDomicilioVia.Text, etDomicilioNombre.Text);
					tercerobj.numero = etDomicilioNum.Text;
					tercerobj.codPostal = etCodPostal.Text;
					tercerobj.poblacion = etPoblacion.Text;
					tercerobj.provincia = etProvincia.Text;
					tercerobj.numExpedienteSiniestro = etNexp.Text;
					tercerobj.nombreCompania = etNombreCompania.Text;
					tercerobj.direccionCompania = etDireccionCompania.Text;
					tercerobj.codPostalCompania = etCodPostalCompania.Text;
					tercerobj.poblacionCompania = etPoblacionCompania.Text;
					tercerobj.telefonoCompania = etTelefonoCompania.Text;
					tercerobj.numPoliza = etPoliza.Text;
					tercerobj.responsable = selectedResponsable;
					tercerobj.dni1 = etDni.Text;
					tercerobj.dni2 = etNif.Text;
					tercerobj.telefono1 = etTelefono1.Text;
					tercerobj.telefono2 = etTelefono2.Text;

					// The filled object is passed before dismissing; on either validation failure
					// the dialog stays open and keeps its input.
					callback.OnTerceroAnadido(tercerobj);
					Dismiss();
				}
				else
				{
					tvResult.Text = "El campo Responsable es obligatorio, seleccione uno";
				}
			}
			else
			{
				tvResult.Text = string.Format("El campo Nombre es obligatorio. Mínimo {0} caracteres", minLongNombre);
			}
		}
	}
}
