/*
 * Records a delay reason for the currently selected service. When the view is created, the reason
 * list is fetched from the web service and fills the spinner. The add button validates the
 * selection, then sends the reason code and observations. On success it shows a confirmation whose
 * button moves MainActivity to a state that depends on the service type. validarDatosRetraso sets
 * motivoSel, which aniadirMotivoRetraso then reads, so validation must run before the save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Altelio.Adapters;
using Altelio.Webservices;

namespace Altelio.DialogFragments
{
public class DialogMotivoRetraso: DialogFragment
{
	Spinner spMotivo;
	EditText etObservaciones;
	Button btAniadir;
	Button btCancelar;
	ProgressBar progress;

	List<Motivo> lMotivosRetraso;

	Motivo motivoSel;

	/// <summary>
	/// True while a save is in progress, so repeated taps cannot start overlapping requests.
	/// </summary>
	bool bloqueado = false;

	private string callingEstado;

	Context ctx;

	public DialogMotivoRetraso()
	{
		// The list is created once and refilled in place by the loader.
		lMotivosRetraso = new List<Motivo>();
	}

	public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
	{
		base.OnCreate(savedInstanceState);
		ctx = base.Activity;
		Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
		View view = inflater.Inflate(Resource.Layout.dialog_motivo_retraso, container, true);
		progress = view.FindViewById<ProgressBar>(Resource.Id.progress);
		spMotivo = view.FindViewById<Spinner>(Resource.Id.spMotivo);
		etObservaciones = view.FindViewById<EditText>(Resource.Id.etObservaciones);
		btAniadir = view.FindViewById<Button>(Resource.Id.btAddAtencion);
		btAniadir.Click += async (sender, e) =>
		{
			// bloqueado is reset after the await even when the save fails, because
			// aniadirMotivoRetraso catches its own exceptions.
			if (!bloqueado)
			{
				bloqueado = true;
				await aniadirMotivoRetraso();
				bloqueado = false;
			}
		};
		// Loading is started without await, so the view is returned at once and the spinner fills
		// when the response arrives.
		DummyRellenarDatosMotivoRetraso();
		return view;
	}

	public override void OnResume()
	{
		Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
		SetStyle(DialogFragmentStyle.NoFrame, Android.Resource.Style.Theme);
		Dialog.SetCancelable(false);
		base.OnResume();
	}

	void ButtonDismissClick(Object sender, EventArgs e)
	{
		Dismiss();
	}

	protected override void Dispose(bool disposing)
	{
		base.Dispose(disposing);
	}

	/// <summary>
	/// Returns 0 when valid, 1 when nothing is selected, and 2 when reason code "99" is chosen with
	/// empty observations; the caller only tells 0 apart from non-zero.
	/// </summary>
	private int validarDatosRetraso()
	{
		if (spMotivo.SelectedItem == null)
			return 1;

		int posicion = (int)spMotivo.SelectedItem;

		// The spinner position indexes lMotivosRetraso, which was given to the adapter in the same
		// order.
		motivoSel = lMotivosRetraso[posicion];

		if (motivoSel.CodigoMotivo == "99" && String.IsNullOrEmpty(etObservaciones.Text))
			return 2;

		return 0;
	}

	private async Task aniadirMotivoRetraso()
	{
		try
		{
			
			// Any validation result other than 0 leads to the generic "fill all fields" message.
			if (validarDatosRetraso() == 0)
			{
				var response = await Altelio.Webservices.Webservice.GuardarMotivoRetraso(
				User.getCurrent().login.Guid, User.getCurrent().selected_Servicio.NumeroServicio, 
				motivoSel.CodigoMotivo, etObservaciones.Text);

				if (response.Resultado == 0)
				{
					AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
					builder.SetTitle("Motivo Retraso");
					builder.SetMessage("Motivo Retraso Guardado");
					builder.SetCancelable(false);

					// DEPENDIENDO DE QUE TIPO DE SERVICIO SEA EL ESTADO A MOSTRAR SERA DISTINTO

					if (User.getCurrent().selected_Servicio.EsSegmentado.Equals("1") && User.getCurrent().selected_Servicio.VisitaConfirmada==0)
					{
						builder.SetPositiveButton("Ir a Parte de Visita", (s, e) =>
						{
							(ctx as MainActivity).IrAEstado("Parte Visita", false, false);
							Dismiss();
						});
					}
					else
					{
						builder.SetPositiveButton("Ir a Detalle de Servicio", (s, e) =>
						{
							(ctx as MainActivity).IrAEstado("Detalle servicio", true, false);
							Dismiss();
						});
					}


                    builder.Show();
				}
				else
				{
					Util.showDialog(ctx, "Dialog Motivo Retraso", response.Descripcion);
				}
			}else{

				Util.showDialog(ctx, "Motivo Retraso", "Debe rellenar todos los campos");

			}
			
		}
		catch (Exception e)
		{
			Util.showDialog(ctx, "Dialog Motivo Retraso", e.Message);

		}
	}

	private async Task DummyRellenarDatosMotivoRetraso()
	{
		progress.Visibility = ViewStates.Visible;

		// Clearing the list first means a reload cannot leave duplicate reasons.
		lMotivosRetraso.Clear();
		var response = await Altelio.Webservices.Webservice.MotivoRetraso(User.getCurrent().login.Guid, User.getCurrent().selected_Servicio.NumeroServicio);
		if (response.Resultado == 0)
		{
			if (!String.IsNullOrEmpty(response.motivo.CodigoMotivo) && !String.IsNullOrEmpty(response.motivo.DescripcionMotivo))
			{
				// Codes and descriptions arrive as two strings split on the same separator
				// character; the i-th code is paired with the i-th description.
				string [] listaCodigosMotivo = response.motivo.CodigoMotivo.Split("ý".ToCharArray());
				string[] listaDescripcionMotivo = response.motivo.DescripcionMotivo.Split("ý".ToCharArray());
				for (int i = 0; i < listaCodigosMotivo.Count(); i++)
				{
					Motivo m = new Motivo();
					m.CodigoMotivo = listaCodigosMotivo[i];
					m.DescripcionMotivo = listaDescripcionMotivo[i];
					lMotivosRetraso.Add(m);
				}
			}
		}
		else
		{
			Util.showDialog(ctx, "Dialog Motivo Retraso", response.Descripcion);

		}

		// The adapter is set even after an error, in which case the spinner shows an empty list.
		spMotivo.Adapter = new ListaMotivosAdapter(ctx, lMotivosRetraso);
		progress.Visibility = ViewStates.Invisible;
	}
}
}
