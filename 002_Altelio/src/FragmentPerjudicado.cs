/*
 * Form screen that adds a new Perjudicado to, or edits one in, the currently selected service. The
 * constructor picks the entry being edited by list position, or creates a blank one, and takes the
 * type list from the service. Listeners are attached on each resume, and the fields are loaded
 * then too; the listeners are removed on pause. Accepting validates the fields, with rules that
 * depend on adj.HojaEncargoMM. It then builds a copy of the whole list with the new or replaced
 * entry and sends it to GuardarPerjudicados. On success, the service's list is replaced by the one
 * the server returns.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Altelio.Adapters;
using Fragment = Android.Support.V4.App.Fragment;
using Notification = Android.App.Notification;
using TextView = Android.Widget.TextView;
using Android.Views.InputMethods;
using Altelio.Utils;
using static Altelio.Utils.StringExtensions;

namespace Altelio
{
	public class FragmentPerjudicado : BaseServicioFragment
	{
		private const string MsgGuardandoPerjudicado = "Guardando perjudicado";
		private const string MsgNoTipoPerjudicado = "Debe seleccionar un tipo de perjudicado de la lista";
		private const string MsgErrorEmailFormat = "El email introducido no tiene un formato válido. Por favor, revise el campo.";
		private const string MsgNoName = "Debe introducir el nombre";
		private const string MsgNoSurnames = "Debe introducir los apellidos";
		private const string MsgNoAddress = "Debe introducir la dirección";
		private const string MsgNoPostalCode = "Debe introducir el código postal";
		private const string MsgNoTown = "Debe introducir la localidad";
		private const string MsgNoProvince = "Debe introducir la provincia";
		private const string MsgNoDNI = "Debe introducir el DNI";

		private LinearLayout llVideoPeritacion;
		private EditText etNombre;
		private EditText etPrimerApellido;
		private EditText etSegundoApellido;
		private EditText etDomicilio;
		private EditText etCodPostal;
		private EditText etPoblacion;
		private EditText etProvincia;
		private EditText etDni;
		private EditText etTelefono1;
		private EditText etTelefono2;
		private EditText etDescripcion;
		private EditText etEmail;
		private Spinner spPerjudicado;
		private Button btAceptar;
		private Button btCancelar;
		private List<String> ListaTipoPerjudicados;
		private String SelectedTipoPerjudicado;
		/// <summary>
		/// Decides whether a spinner ItemSelected event is recorded. While it is 0, the next event
		/// is skipped, and each event increments it. In new mode, the placeholder selection made in
		/// LoadData is therefore ignored and later user picks are kept. In edit mode, it is set to
		/// 1 before the selection is set, so the existing type is recorded at once.
		/// </summary>
		int spPerjudicadoAux;
		private Context ctx;
		private TableRow tbEmail;

		private const string procesoConfirmacion = "confirmacion";
		private const string procesoModificacion = "modificacion";

		private bool EsNuevoPerjudicado { get; set; }
		private Perjudicado Perjudicado { get; set; }

		bool fromConfirmacion;
		bool fromPresupuestoYCierre;
		private bool DatosGuardados;

		/// <summary>
		/// Throws when editing with a position outside the service's list, because there would be
		/// no entry to edit.
		/// </summary>
		public FragmentPerjudicado(bool nuevoPerjudicado, int selectedPosition, List<String> listaTipoPerjudicados = null, bool fromConfirmacion = false, bool fromPresupuestoYCierre = false) : base("Factura del servicio", true) 
		{
			this.fromConfirmacion = fromConfirmacion;
			this.fromPresupuestoYCierre = fromPresupuestoYCierre;
			EsNuevoPerjudicado = nuevoPerjudicado;
			if (!EsNuevoPerjudicado)
			{
				TagName = "Editar información de perjudicado";
				if (selectedPosition >= 0 && selectedPosition < User.getCurrent().selected_Servicio.ListaPerjudicados.Count)
				{
					Perjudicado = User.getCurrent().selected_Servicio.ListaPerjudicados[selectedPosition];
				}
				else
				{
					throw new Exception ("Invalid position, can't get current item from selected_Servicio.ListaPerjudicados");
				}

			}
			else
			{
				TagName = "Agregar nuevo perjudicado";
				Perjudicado = new Perjudicado ();
			}
			ListaTipoPerjudicados = User.getCurrent().selected_Servicio.ListaTipoPerjudicados;
			// The list is the service's own List object, so adding a missing type here changes the
			// service's type list as well. The edited entry's type can then always be shown and
			// selected in the spinner.
			if (!EsNuevoPerjudicado)
			{
				//si es editar y el tipo no está en la lista, lo agregamos
				if (ListaTipoPerjudicados.IndexOf(Perjudicado.tipo) < 0)
				{
					ListaTipoPerjudicados.Add(Perjudicado.tipo);
				}
			}
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return inflater.Inflate(Resource.Layout.fragment_perjudicado, container, false);
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			
			base.OnViewCreated(view, savedInstanceState);
			ctx = this.Activity;
			spPerjudicado = view.FindViewById<Spinner> (Resource.Id.spPerjudicado);
			etNombre = view.FindViewById<EditText> (Resource.Id.etNombre);
			etPrimerApellido = view.FindViewById<EditText> (Resource.Id.etPrimerApellido);
			etSegundoApellido = view.FindViewById<EditText> (Resource.Id.etSegundoApellido);
			etDomicilio = view.FindViewById<EditText> (Resource.Id.etDomicilio);
			etCodPostal = view.FindViewById<EditText> (Resource.Id.etCodPostal);
			etPoblacion = view.FindViewById<EditText> (Resource.Id.etPoblacion);
			etProvincia = view.FindViewById<EditText> (Resource.Id.etProvincia);
			etDni = view.FindViewById<EditText> (Resource.Id.etDni);
			etTelefono1 = view.FindViewById<EditText> (Resource.Id.etTelefono1);
			etTelefono2 = view.FindViewById<EditText> (Resource.Id.etTelefono2);
			etDescripcion = view.FindViewById<EditText> (Resource.Id.etDescripcion);
			etEmail = view.FindViewById<EditText> (Resource.Id.etEmail);
			tbEmail = view.FindViewById<TableRow>(Resource.Id.tbEmail);
			btAceptar = view.FindViewById<Button> (Resource.Id.btAceptar);
			btCancelar = view.FindViewById<Button> (Resource.Id.btCancelar);
			llVideoPeritacion = view.FindViewById<LinearLayout>(Resource.Id.linearVideoPeritacion);
			// The video-peritación block is visible only when EsVideoPerito equals 1.
			llVideoPeritacion.Visibility = (User.getCurrent().selected_Servicio.EsVideoPerito.Equals(1) == true) ? ViewStates.Visible : ViewStates.Gone;

			// The email row exists only when HojaEncargoMM is nonzero. LoadData, ValidarCampos and
			// the save follow the same condition.
			if (adj.HojaEncargoMM != 0)
			{
				tbEmail.Visibility = ViewStates.Visible;
			}
			else
			{
				tbEmail.Visibility = ViewStates.Gone;
			}

		}
		private void SetListeners()
		{
			spPerjudicado.ItemSelected += SpPerjudicadoOnItemSelected;
			btAceptar.Click += BtAceptarOnClick;
			btCancelar.Click += BtCancelarOnClick;
		}
		private void QuitarListeners()
		{
			spPerjudicado.ItemSelected -= SpPerjudicadoOnItemSelected;
			btAceptar.Click -= BtAceptarOnClick;
			btCancelar.Click -= BtCancelarOnClick;
		}

		/// <summary>
		/// Listeners are attached here and removed in OnPause, so each pause and resume cycle
		/// leaves exactly one subscription per event.
		/// </summary>
		public override void OnResume()
		{
			base.OnResume();
			SetListeners();
			LoadData();
		}

		public override void OnPause()
		{
			base.OnPause();
			QuitarListeners();
		}


		/// <summary>
		/// Runs on every resume. Fields are copied from Perjudicado only in edit mode, and the
		/// spinner adapter is rebuilt each time. With an empty type list, no adapter is set and no
		/// type can be chosen.
		/// </summary>
		private void LoadData()
		{
			if (!EsNuevoPerjudicado)
			{
				etNombre.Text = Perjudicado.nombre;
				etPrimerApellido.Text = Perjudicado.apellido1;
				etSegundoApellido.Text = Perjudicado.apellido2;
				etDomicilio.Text = Perjudicado.direccion;
				etCodPostal.Text = Perjudicado.codPostal;
				etPoblacion.Text = Perjudicado.poblacion;
				etProvincia.Text = Perjudicado.provincia;
				etTelefono1.Text = Perjudicado.telefono1;
				etTelefono2.Text = Perjudicado.telefono2;
				etDni.Text = Perjudicado.dni;
				etDescripcion.Text = Perjudicado.descripcion;
			}

			if (adj.HojaEncargoMM != 0)
			{
				etEmail.Text = Perjudicado.email;
			}

			if (ListaTipoPerjudicados.Count > 0)
			{
				if (EsNuevoPerjudicado)
				{
					spPerjudicado.Adapter = new SimpleSpinnerAdapter(ctx, ListaTipoPerjudicados, "Seleccione un valor");
					// Selects the position equal to the item count. The item handler maps any such
					// position to null, so no type counts as chosen yet.
					spPerjudicado.SetSelection(spPerjudicado.Adapter.Count);
				}
				else
				{
					spPerjudicado.Adapter = new SimpleSpinnerAdapter(ctx, ListaTipoPerjudicados);
					// If the type is not found, spPerjudicadoAux is not raised and the first
					// selection event is skipped, leaving SelectedTipoPerjudicado unset.
					var position = ListaTipoPerjudicados.IndexOf(Perjudicado.tipo);
					if (position >= 0)
					{
						spPerjudicadoAux = 1;
						spPerjudicado.SetSelection(position);
					}
				}
			}
		}

		private void SpPerjudicadoOnItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
		{
			if (spPerjudicadoAux > 0)
			{
				// Positions index ListaTipoPerjudicados directly, which relies on the adapter
				// listing the types in the same order.
				SelectedTipoPerjudicado = e.Position < spPerjudicado.Adapter.Count ? ListaTipoPerjudicados[e.Position] : null;
			}
			spPerjudicadoAux++;
		}

		/// <summary>
		/// Asks for confirmation. "Si" returns to the previous state without saving, and "No" only
		/// closes the alert.
		/// </summary>
		private void BtCancelarOnClick(object sender, EventArgs e)
		{
			var builder = new Android.App.AlertDialog.Builder(ctx);
			builder.SetTitle(TagName);
			builder.SetMessage("¿Está seguro de querer terminar?");
			builder.SetPositiveButton("Si", (o, args) => NavigationCallback.VolverAEstadoAnterior());
			builder.SetNegativeButton("No", (o, args) => { return; });
			builder.Create().Show();
		}

		private bool CamposCompletos { get; set; }
		private String ErrorMsg { get; set; }

		/// <summary>
		/// Stops at the first failing check, so only one message is reported. The checks run in
		/// this order: type, email format (only when non-empty and HojaEncargoMM is nonzero), then,
		/// only when HojaEncargoMM is 2, name, both surnames, address, postal code, town, province
		/// and DNI. Phones and description are never required. For example, with HojaEncargoMM 1 an
		/// empty name still passes.
		/// </summary>
		private void ValidarCampos()
		{
			CamposCompletos = true;
			ErrorMsg = String.Empty;

			if (SelectedTipoPerjudicado == null || SelectedTipoPerjudicado.Equals(String.Empty))
			{
				CamposCompletos = false;
				ErrorMsg = MsgNoTipoPerjudicado;
				return;
			}

			if (adj.HojaEncargoMM != 0)
			{
				var currentEmail = etEmail.Text;
				if (!String.IsNullOrEmpty(currentEmail))
				{
					if (!currentEmail.IsValidEmail())
					{
						CamposCompletos = false;
						ErrorMsg = MsgErrorEmailFormat;
						return;
					}
				}

				if (adj.HojaEncargoMM == 2)
				{
					if (String.IsNullOrEmpty(etNombre.Text))
					{
						CamposCompletos = false;
						ErrorMsg = MsgNoName;
						return;
					}

					if (String.IsNullOrEmpty(etPrimerApellido.Text) || String.IsNullOrEmpty((etSegundoApellido.Text)))
					{
						CamposCompletos = false;
						ErrorMsg = MsgNoSurnames;
						return;
					}

					if (String.IsNullOrEmpty(etDomicilio.Text))
					{
						CamposCompletos = false;
						ErrorMsg = MsgNoAddress;
						return;
					}

					if (String.IsNullOrEmpty(etCodPostal.Text))
					{
						CamposCompletos = false;
						ErrorMsg = MsgNoPostalCode;
						return;
					}

					if (String.IsNullOrEmpty(etPoblacion.Text))
					{
						CamposCompletos = false;
						ErrorMsg = MsgNoTown;
						return;
					}

					if (String.IsNullOrEmpty(etProvincia.Text))
					{
						CamposCompletos = false;
						ErrorMsg = MsgNoProvince;
						return;
					}

					if (String.IsNullOrEmpty(etDni.Text))
					{
						CamposCompletos = false;
						ErrorMsg = MsgNoDNI;
						return;
					}

				}
			}
		}

		private async void BtAceptarOnClick(object sender, EventArgs eventArgs)
		{
			var builder = new Android.App.AlertDialog.Builder(ctx);
			builder.SetTitle (TagName);
			ValidarCampos ();

			if (CamposCompletos)
			{
				// A fresh object is built instead of changing Perjudicado, so the service's list
				// stays untouched until the server answers.
				var newPerjudicado = new Perjudicado
				{
					nombre = etNombre.Text,
					apellido1 = etPrimerApellido.Text,
					apellido2 = etSegundoApellido.Text,
					direccion = etDomicilio.Text,
					codPostal = etCodPostal.Text,
					poblacion = etPoblacion.Text,
					provincia = etProvincia.Text,
					telefono1 = etTelefono1.Text,
					telefono2 = etTelefono2.Text,
					dni = etDni.Text,
					descripcion = etDescripcion.Text,
					tipo = SelectedTipoPerjudicado
				};

				if (adj.HojaEncargoMM != 0)
				{
					newPerjudicado.email = etEmail.Text;
				}

				// The whole list is copied and sent. The stored list is only replaced by the
				// server's response after a successful save.
				var perjudicados = new List<Perjudicado>(User.getCurrent().selected_Servicio.ListaPerjudicados);
				int position = -1;

				if (EsNuevoPerjudicado)
				{
					perjudicados.Add(newPerjudicado);
				}
				else
				{
					// Carries over the identifiers that the form does not show, so the server can
					// match the edited entry.
					newPerjudicado.codigoPORr = Perjudicado.codigoPORr;
					newPerjudicado.tipoComunicar = Perjudicado.tipoComunicar;
					newPerjudicado.codigoPerjudicadoCIAr = Perjudicado.codigoPerjudicadoCIAr;
					// The position is looked up in the copied list by matching the Perjudicado
					// being edited.
					position = perjudicados.IndexOf (Perjudicado);
					perjudicados [position] = newPerjudicado;
				}

				NavigationCallback.ShowProgressDialog(MsgGuardandoPerjudicado);

				// Tells the server whether the save comes from the confirmation flow or from a
				// normal modification.
				var operacion = (this.fromConfirmacion == true) ? procesoConfirmacion : procesoModificacion;

				var response = await Altelio.Webservices.Webservice.GuardarPerjudicados(
					User.getCurrent().login.Guid, adj.NumeroServicio, perjudicados, operacion, adj.HojaEncargoMM);

				NavigationCallback.HideProgressDialog();

				// A Resultado of 0 means success. Any other value shows the server's Descripcion,
				// and the service's list is left as it was.
				if (response.Resultado == 0)
				{
					User.getCurrent().selected_Servicio.ListaPerjudicados = response.lstPerjudicados;

					if (EsNuevoPerjudicado)
					{
						builder.SetMessage("Los datos se han guardado correctamente. ¿Qué desea hacer?");
						builder.SetNegativeButton("Volver", (o, args) => NavigationCallback.VolverAEstadoAnterior());
						// Clears the form and stays on this screen in new mode, so another entry
						// can be added right away.
						builder.SetPositiveButton("Agregar otro Perjudicado", (o, args) => LimpiarFormulario());
					}
					else
					{
						builder.SetMessage("Los datos se han guardado correctamente.");
                        if (fromPresupuestoYCierre)
                        {
                            // The service is reloaded so the previous screen sees fresh data. If
                            // the reload's Resultado is nonzero, the current service is kept.
                            NavigationCallback.ShowProgressDialog("");
                            TorvaRix.DetalleDeUnServicioResponse resultDS = await Altelio.Webservices.Webservice.DetalleDeUnServicio(User.getCurrent().login.Guid, adj.NumeroServicio);
                            NavigationCallback.HideProgressDialog();

                            if (resultDS.Resultado == 0)
                            {
                                User.getCurrent().selected_Servicio = resultDS.servicio;
                            }

                            builder.SetNegativeButton("Volver a Presupuesto y Cierre", (o, args) => NavigationCallback.VolverAEstadoAnterior());
                        }
                        else {
                            builder.SetNegativeButton("Volver al listado", (o, args) => NavigationCallback.VolverAEstadoAnterior());
                        }
                        // Points Perjudicado at the entry now stored at the same position, so a
                        // later save can locate it with IndexOf. The count check covers a returned
                        // list that is shorter.
                        var listaActual = User.getCurrent().selected_Servicio.ListaPerjudicados;
                        if (position < listaActual.Count)
                        {
                            Perjudicado = listaActual[position];
                        }
						
					}

					builder.Create().Show();
				}
				else
				{
					Util.showDialog(ctx, TagName, response.Descripcion);
				}

			}
			else
			{
				Util.showDialog(ctx, TagName, ErrorMsg);
			}
		}

		/// <summary>
		/// spPerjudicadoAux is reset before the spinner returns to the placeholder, so the event
		/// that reset causes is skipped. The type then starts unset, as in a new form.
		/// </summary>
		private void LimpiarFormulario()
		{
			etNombre.Text = String.Empty;
			etPrimerApellido.Text = String.Empty;
			etSegundoApellido.Text = String.Empty;
			etDomicilio.Text = String.Empty;
			etCodPostal.Text = String.Empty;
			etPoblacion.Text = String.Empty;
			etProvincia.Text = String.Empty;
			etTelefono1.Text = String.Empty;
			etTelefono2.Text = String.Empty;
			etDni.Text = String.Empty;
			etDescripcion.Text = String.Empty;
			spPerjudicadoAux = 0;
			spPerjudicado.SetSelection(spPerjudicado.Adapter.Count);
			SelectedTipoPerjudicado = null;
			etEmail.Text = String.Empty;
		}
	}
}
