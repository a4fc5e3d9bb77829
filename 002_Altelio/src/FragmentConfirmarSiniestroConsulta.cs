/*
 * Shows a read-only confirmation view of a siniestro for the selected service. OnViewCreated finds
 * the views, disables every text field and starts LoadData, which fetches the siniestro and its
 * gremios from the web service. On success AsignarData fills the fields, fetches perceptores per
 * gremio when the service uses them, builds one clickable row per gremio and wires the buttons.
 * The gremio tapped last, held in gremioSeleccionado, is the one the partidas button opens, and
 * cargandoDatos keeps that button idle while LoadData runs.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using TorvaRix;
using Altelio.Adapters;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Altelio
{
	public class FragmentConfirmarSiniestroConsulta : BaseServicioFragment, ITabMenuFragment
	{
		Button btVerPartidas;
		Button btVerHojaEncargo;
		LinearLayout lvServiciosDelSiniestro;

		EditText etDanosTercero;
		EditText etUrgencia;
		EditText etDonde;
		EditText etDanosPropios;
		EditText etLocalizar;
		EditText etAveria;

		TextView tvHeaderPerceptores;

		LinearLayout llVideoPeritacion;

		List<Gremio> listaGremios;
		Gremio gremioSeleccionado;

		bool cargandoDatos;

		Siniestro siniestro;
		View selectedView;


		public override void OnActivityCreated(Bundle savedInstanceState)
		{
			base.OnActivityCreated(savedInstanceState);
			// RetainInstance keeps this fragment instance, and so its loaded fields, across
			// recreation of the activity.
			this.RetainInstance = true;
		}

		public FragmentConfirmarSiniestroConsulta()
			: base("Confirmar siniestro: consulta", true)
		{
			this.TagName = "Confirmar siniestro: consulta";
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View v = inflater.Inflate(Resource.Layout.layConfirmarSiniestroConsulta, container, false);
			return v;
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);

			adl = this.Activity;
			lvServiciosDelSiniestro = view.FindViewById<LinearLayout>(Resource.Id.lvServiciosDelSiniestro);
			btVerPartidas = view.FindViewById<Button>(Resource.Id.btVerPartidas);

			btVerHojaEncargo = view.FindViewById<Button>(Resource.Id.btVerHojaEncargo);
			btVerHojaEncargo.Visibility = ViewStates.Gone;

			etAveria = view.FindViewById<EditText>(Resource.Id.etAveria);
			etAveria.Enabled = false;

			etDanosTercero = view.FindViewById<EditText>(Resource.Id.etDanosTercero);
			etDanosTercero.Enabled = false;

			etDonde = view.FindViewById<EditText>(Resource.Id.etDonde);
			etDonde.Enabled = false;

			etDanosPropios = view.FindViewById<EditText>(Resource.Id.etDanosPropios);
			etDanosPropios.Enabled = false;

			etLocalizar = view.FindViewById<EditText>(Resource.Id.etLocalizar);
			etLocalizar.Enabled = false;

			etUrgencia = view.FindViewById<EditText>(Resource.Id.etUrgencia);
			etUrgencia.Enabled = false;

			llVideoPeritacion = view.FindViewById<LinearLayout>(Resource.Id.llVideoPeritacion);
			llVideoPeritacion.Visibility = User.getCurrent().selected_Servicio.EsVideoPerito.Equals(1) ? ViewStates.Visible : ViewStates.Gone;

			tvHeaderPerceptores = view.FindViewById<TextView>(Resource.Id.tvHeaderPerceptores);
			tvHeaderPerceptores.Visibility = User.getCurrent().selected_Servicio.Perceptores == 1 ? ViewStates.Visible : ViewStates.Gone;

			LoadData();
		}

		/// <summary>
		/// Resultado 0 means success; any other value shows Descripcion, and an exception shows its
		/// message. The finally hides the progress bar and clears cargandoDatos in all three cases.
		/// </summary>
		private async Task LoadData()
		{
			cargandoDatos = true;
			progress.Visibility = ViewStates.Visible;
			try
			{
				ListarSiniestroConfirmacionResponse a = await Altelio.Webservices.Webservice.ListarSiniestroConfirmacion(User.getCurrent().login.Guid, servicio.NumeroServicio);
				if (a.Resultado == 0)
				{
					siniestro = a.Siniestro;
					listaGremios = a.ListaGremios;

					// AsignarData is awaited inside the try, so an exception from it, including
					// one from a perceptores request, lands in the same catch.
					await this.AsignarData();
				}
				else
				{
					Util.showDialog(adl, TagName, a.Descripcion);
				}
			}
			catch (Exception ex)
			{
				Util.showDialog(adl, TagName, ex.Message);
			}
			finally
			{
				progress.Visibility = ViewStates.Invisible;
				cargandoDatos = false;
			}
		}

		private async Task AsignarData()
		{
			etAveria.Text = siniestro.comentariosConfirmacion;
			etLocalizar.Text = siniestro.comentario2;
			etDanosPropios.Text = siniestro.comentario3;
			etDonde.Text = siniestro.lugarAveria;
			etUrgencia.Text = siniestro.reparacionUrgente;
			etDanosTercero.Text = siniestro.danosTerceros;

			//Pillamos los Perceptores de cada Gremio en caso de que esta prestación este asociada a Perceptores
			if (User.getCurrent().selected_Servicio.Perceptores == 1)
			{
				await this.ObtenerListadoPerceptores();
			}

			// The adapter only builds row views: each GetView call gets no view to reuse, and the
			// row is added to a LinearLayout, so every gremio has its own view at once.
			ListarGremiosConfirmacionSiniestroPaso3 adapter = new ListarGremiosConfirmacionSiniestroPaso3(adl, listaGremios);
			for (int i = 0; i < listaGremios.Count; i++)
			{
				View newItem = adapter.GetView(i, null, null);
				// The index in Tag maps a tapped row back to listaGremios; with three gremios the
				// rows carry 0, 1 and 2.
				newItem.Tag = i;
				newItem.Click += (object sender, EventArgs e) =>
				{
					gremioSeleccionado = listaGremios[(int)newItem.Tag];

					// The first tap only highlights its row. A later tap on another row moves the
					// highlight, and a tap on the highlighted row just sets the same gremio again.
					if (selectedView == null)
					{
						selectedView = newItem;
						selectedView.SetBackgroundResource(Resource.Drawable.picker_focused);
						return;
					}

					if (newItem != selectedView)
					{
						// Reset old choice highlight
						selectedView.SetBackgroundResource(Resource.Drawable.picker_color);

						// Set color for newly selected item
						selectedView = newItem;
						selectedView.SetBackgroundResource(Resource.Drawable.picker_focused);
					}
				};
				lvServiciosDelSiniestro.AddView(newItem);
			}

			btVerPartidas.Click += (object sender, EventArgs e) =>
			{
				if (cargandoDatos)
					return;
				if (!this.bloquedo)
				{
					this.bloquedo = true;
					// Checks run in order: empty list, no selection, then a selected gremio
					// without partidas; only a gremio with at least one partida opens
					// VerPartidasGremioDialogFragment.
					if (listaGremios.Count == 0)
					{
						Util.showDialog(adl, TagName, "No hay gremios en la lista");
					}
					else
						if (gremioSeleccionado != null)
					{
						if (gremioSeleccionado.LstPartidas.Count > 0)
						{
							var transaccion = this.Activity.FragmentManager.BeginTransaction();
							VerPartidasGremioDialogFragment customDialog = new VerPartidasGremioDialogFragment(adl, gremioSeleccionado.LstPartidas);
							customDialog.Show(transaccion, customDialog.Tag);
						}
						else
						{
							Util.showDialog(adl, TagName, "El gremio seleccionado no tiene partidas que mostrar");
						}
					}
					else
					{
						Util.showDialog(adl, TagName, "Debe seleccionar un gremio de la lista");
					}
					this.bloquedo = false;
				}
			};


			var servicioSeleccionado = User.getCurrent().selected_Servicio;
			// The button appears only when IdTipoServicio, ProcedenciaIvaReducidoHojaEncargo and
			// TipoClienteIvaReducido are all "1" and IdHojaEncargo differs from the empty string;
			// otherwise it stays Gone from OnViewCreated.
			if (servicioSeleccionado.IdTipoServicio == "1" && servicioSeleccionado.ProcedenciaIvaReducidoHojaEncargo == "1" && servicioSeleccionado.TipoClienteIvaReducido == "1" && servicioSeleccionado.IdHojaEncargo != "")
			{
				btVerHojaEncargo.Visibility = ViewStates.Visible;

				btVerHojaEncargo.Click += async (object sender, EventArgs e) =>
				{
					progress.Visibility = ViewStates.Visible;
					MostrarHojaEncargoResponse b = await Altelio.Webservices.Webservice.MostrarHojaEncargo(User.getCurrent().login.Guid, servicio.NumeroServicio);
					// On Resultado 0 the returned contenido goes unchanged to
					// VerDocDialogFragment; otherwise Descripcion is shown.
					if (b.Resultado == 0)
					{
						var transaccion = this.Activity.FragmentManager.BeginTransaction();
						VerDocDialogFragment customDialog = new VerDocDialogFragment(adl, b.contenido);
						customDialog.Show(transaccion, customDialog.Tag);
					}
					else
					{
						Util.showDialog(adl, TagName, b.Descripcion);
					}
					progress.Visibility = ViewStates.Gone;
				};
			}

		}

		/// <summary>
		/// Requests run one after another, one per gremio, with the selected service's number. A
		/// failed response shows its Descripcion, leaves that gremio's perceptores as they were,
		/// and the loop moves on to the next gremio.
		/// </summary>
		private async Task ObtenerListadoPerceptores()
		{
			//Recorremos la lista de gremios y obtenemos para cada uno de los gremios la lista de perceptores asociados
			foreach (Gremio gremio in listaGremios)
			{
				ListarPerceptoresGremioResponse response = await Altelio.Webservices.Webservice.ListarPerceptores(User.getCurrent().login.Guid, User.getCurrent().selected_Servicio.NumeroServicio, gremio.IdGremio);
				if (response.Resultado == 0)
				{
					gremio.perceptores = response.ListaPerceptoresAsignados;
				}
				else
				{
					Util.showDialog(adl, TagName, response.Descripcion);
				}
			}
		}

	}
}
