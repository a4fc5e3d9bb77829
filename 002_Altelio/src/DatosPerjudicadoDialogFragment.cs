/*
 * Collects an injured party's details in a dialog: a spinner picks its type from the list given to
 * the constructor, and text fields hold name, address, ID and phone. Aceptar needs a type to have
 * been chosen. When one has, it fills a Perjudicado from the fields, reports true to the hosting
 * activity through IOnPerjudicadoAnadido and dismisses. Otherwise it writes an error in tvResult
 * and stays open. Cancelar reports false and dismisses. The callback comes from OnAttach and the
 * list and context come from the constructor, so both must be in place before the view is built.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Altelio.Adapters;

namespace Altelio
{
	public class DatosPerjudicadoDialogFragment : DialogFragment
	{
		public string Tag = "Datos_Perjudicado_Dialog";
		private EditText etNombre, etPrimerApellido, etSegundoApellido, etDomicilio, etCodPostal, etPoblacion, etProvincia, etDni, etTelefono;
		private Spinner spPerjudicado;
		private TextView tvResult;
		private Button btAceptar, btCancelar;
		private IOnPerjudicadoAnadido callback;
		private List<string> listaPerjudicados;
		/// <summary>
		/// Counts ItemSelected events so that the first one, raised by the initial selection rather
		/// than by the user, is ignored.
		/// </summary>
		private int spPerjudicadoAux;
		private Context ctx;
		/// <summary>
		/// Stays empty until the user picks a spinner entry; Aceptar treats empty as no type
		/// chosen.
		/// </summary>
		private string selectedPerjudicado = string.Empty;

		public DatosPerjudicadoDialogFragment(Context ctx, List<string> listaPerjudicados)
		{
			this.ctx = ctx;
			this.listaPerjudicados = listaPerjudicados;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			Dialog.Window.RequestFeature(WindowFeatures.NoTitle);

			View view = inflater.Inflate(Resource.Layout.dialogfragmentanadirperjudicado, container, true);

			spPerjudicado = view.FindViewById<Spinner>(Resource.Id.spPerjudicado);

			// With an empty list no adapter or handler is attached, so selectedPerjudicado never
			// changes and Aceptar always shows the required-field message.
			if (listaPerjudicados.Count > 0)
			{
				spPerjudicado.Adapter = new SimpleSpinnerAdapter(ctx, listaPerjudicados, "Seleccione un valor");
				// The starting selection is the index equal to the adapter's Count, set before the
				// handler below is attached.
				spPerjudicado.SetSelection(spPerjudicado.Adapter.Count);
				spPerjudicado.ItemSelected += (sender, e) =>
				{
					// Example: the initial event arrives with the counter at 0 and is skipped; if
					// the user then picks position 2, the counter is 1 and listaPerjudicados[2]
					// becomes the selection.
					if (spPerjudicadoAux > 0)
					{
						selectedPerjudicado = listaPerjudicados[e.Position];
					}
					spPerjudicadoAux++;
				};
			}

			tvResult = view.FindViewById<TextView>(Resource.Id.tvResult);

			etNombre = view.FindViewById<EditText>(Resource.Id.etNombre);
			etPrimerApellido = view.FindViewById<EditText>(Resource.Id.etPrimerApellido);
			etSegundoApellido = view.FindViewById<EditText>(Resource.Id.etSegundoApellido);
			etDomicilio = view.FindViewById<EditText>(Resource.Id.etDomicilio);
			etCodPostal = view.FindViewById<EditText>(Resource.Id.etCodPostal);
			etPoblacion = view.FindViewById<EditText>(Resource.Id.etPoblacion);
			etProvincia = view.FindViewById<EditText>(Resource.Id.etProvincia);
			etDni = view.FindViewById<EditText>(Resource.Id.etDni);
			etTelefono = view.FindViewById<EditText>(Resource.Id.etTelefono);

			btAceptar = view.FindViewById<Button>(Resource.Id.btAceptar);
			btAceptar.Click += (object sender, EventArgs e) =>
			{
				// Only the spinner choice is checked here; the text fields may all be empty.
				if (!selectedPerjudicado.Equals(string.Empty))
				{
					Perjudicado perjudicadoobj = new Perjudicado();
					perjudicadoobj.nombre = etNombre.Text;
					perjudicadoobj.apellido1 = etPrimerApellido.Text;
					perjudicadoobj.apellido2 = etSegundoApellido.Text;
					perjudicadoobj.direccion = etDomicilio.Text;
					perjudicadoobj.codPostal = etCodPostal.Text;
					perjudicadoobj.poblacion = etPoblacion.Text;
					perjudicadoobj.provincia = etProvincia.Text;
					perjudicadoobj.telefono1 = etTelefono.Text;
					perjudicadoobj.dni = etDni.Text;
					perjudicadoobj.tipo = selectedPerjudicado;

					// Reports true and then dismisses; on the error path below the dialog stays
					// open so the user can choose a type without losing input.
					callback.SendAccionRealizada(true);
					Dismiss();
				}
				else
				{
					if (tvResult != null)
					{
						tvResult.Text = "El campo Perjudicado es obligatorio, seleccione uno";
					}
				}
			};

			btCancelar = view.FindViewById<Button>(Resource.Id.btCancelar);
			btCancelar.Click += ButtonDismissClick;

			return view;
		}

		public override void OnResume()
		{
			Dialog.SetCanceledOnTouchOutside(false);
			// Uses the full shared dialog width and height. Outside taps are ignored, but
			// cancelable isn't changed, so the back key can still close the dialog without either
			// true or false being reported.
			Dialog.Window.SetLayout(TorvaRixlication.dialogsLayoutParams.Width, TorvaRixlication.dialogsLayoutParams.Height);
			Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
			SetStyle(DialogFragmentStyle.NoFrame, Android.Resource.Style.Theme);

			base.OnResume();
		}

		void ButtonDismissClick(object sender, EventArgs e)
		{
			// Cancelar path: reports false before dismissing.
			callback.SendAccionRealizada(false);
			Dismiss();
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (disposing)
			{
				// Detaches the handler added in OnCreateView so the button no longer references
				// this fragment's method.
				btCancelar.Click -= ButtonDismissClick;
			}
		}

		public override void OnAttach(Activity activity)
		{
			base.OnAttach(activity);
			try
			{
				callback = (IOnPerjudicadoAnadido)activity;
			}
			catch (InvalidCastException)
			{
				// Rethrows the failed cast with the activity's ToString text so the message names
				// the host that lacks the interface.
				throw new InvalidCastException(activity.ToString() + " must implement IOnPerjudicadoAnadido");
			}
		}
	}
}
