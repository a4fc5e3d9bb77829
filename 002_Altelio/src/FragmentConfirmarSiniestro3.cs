/*
 * Runs one step of confirming a claim. The user adds or removes trades ("gremios") for the current
 * service, attaches partidas and perceptores to them, and then moves to the next navigation state.
 * On resume, LoadData fetches the available trades and reads the claim and confirmation data from
 * the current user. AsignarData then wires the spinner, the list adapter and the button handlers.
 * Adding or deleting a trade goes through the web service, and ActualizarGremios reloads the added
 * list from the server, optionally re-adds automatic trades and rebuilds the spinner of remaining
 * trades. The inherited bloquedo flag stops handlers from re-entering, and the selected row of the
 * list adapter decides which trade gremioEdicion refers to.
 */
using System;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Altelio;
using Newtonsoft.Json;
using Android.Preferences;
using System.Collections.Generic;
using System.IO;
using Altelio.Adapters;
using Altelio.Webservices;
using System.Threading.Tasks;

namespace Altelio
{
	public class FragmentConfirmarSiniestro3 : ClickToCallBaseServicioFragment
	{
		//Elementos de la vista
		Button btAnadirPartida;
		Button btAnadirGremio;
		Button btContinuar;
		Button btVerPartidas;
		Button btBorrarGremio;
		Button btAnadirPerceptores;
		Button btCancelar;

		ListView lvGremios;
		Adapters.ListarGremiosConfirmacionSiniestroPaso3 lvGremiosAdapter;
		SimpleSpinnerAdapter lvTodosAdapter;
		Spinner spGremio;

		Gremio gremioCreacion;
		EditText etComentarios;
		CheckBox cbDanosEsteticos;
		LinearLayout llVideoPeritacion;

		TextView tvHeaderPerceptores;

		Siniestro siniestro;
		DatosConfirmarSiniestro datosConfirmarSiniestro;

		List<Gremio> listaGremiosDisponibles;
		List<Gremio> listaGremiosAnadidos;
		List<Gremio> listaGremiosTodos = new List<Gremio>();
		/// <summary>
		/// Set once the button Click handlers are attached, so repeated AsignarData calls from
		/// later resumes don't attach them again.
		/// </summary>
		bool eventosAsignados;
		Gremio gremioActual;
		public const string COD_GREMIO_ACTUAL = "Confirmacion";
		bool gemioAgregado;
		/// <summary>
		/// Inclusive bounds on the comment length checked in AnadirGremio: 10 to 1000 characters
		/// are accepted, and 9 or 1001 are rejected.
		/// </summary>
		private const int MIN_COMENTARIO_LENGHT = 10;
		private const int MAX_COMENTARIO_LENGHT = 1000;

		/// <summary>
		/// Resolves the trade selected in the list: a negative SelectedPosition means nothing is
		/// selected and yields null. Otherwise the position indexes listaGremiosAnadidos, so the
		/// adapter and that list must keep the same order. ActualizarGremios replaces both with the
		/// same server list.
		/// </summary>
		Gremio gremioEdicion
		{
			get
			{
				int spotSelected = (lvGremios.Adapter as Adapters.ListarGremiosConfirmacionSiniestroPaso3).SelectedPosition;
				if (spotSelected < 0)
				{
					return null;
				}

				return listaGremiosAnadidos[spotSelected];
			}
		}

		View selectedView { get; set; }


		/// <summary>
		/// Both lists start empty, so the gremioEdicion lookups and the list loops work before
		/// LoadData has filled them.
		/// </summary>
		public FragmentConfirmarSiniestro3() : base("Confirmar siniestro", true)
		{
			TagName = "Confirmar siniestro...";
			listaGremiosAnadidos = new List<Gremio>();
			listaGremiosDisponibles = new List<Gremio>();
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate(Resource.Layout.fragment_confirmacion_siniestro_paso3, null);

			return view;
		}

		public override void OnActivityCreated(Bundle savedInstanceState)
		{
			base.OnActivityCreated(savedInstanceState);

			// Keeps this fragment instance across configuration changes, so the trade lists and
			// the claim held in fields survive.
			base.RetainInstance = true;
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);
			actividad = Activity;
			spGremio = view.FindViewById<Spinner>(Resource.Id.spGremio);
			btAnadirGremio = view.FindViewById<Button>(Resource.Id.btAnadirGremio);
			btBorrarGremio = view.FindViewById<Button>(Resource.Id.btBorrarGremio);

			etComentarios = view.FindViewById<EditText>(Resource.Id.etComentariosGremio);
			cbDanosEsteticos = view.FindViewById<CheckBox>(Resource.Id.cbContieneDanosEsteticos);

			lvGremios = view.FindViewById<ListView>(Resource.Id.lvGremios);

			btVerPartidas = view.FindViewById<Button>(Resource.Id.btVerPartidas);
			btAnadirPartida = view.FindViewById<Button>(Resource.Id.btAnadirPartida);
			btContinuar = view.FindViewById<Button>(Resource.Id.btContinuar);
			btCancelar = view.FindViewById<Button>(Resource.Id.btCancelar);
			eventosAsignados = false;

			llVideoPeritacion = view.FindViewById<LinearLayout>(Resource.Id.llSolicitarVideoPeritacion);

			// The video-appraisal section appears only when the selected service's EsVideoPerito
			// equals 1.
			if (User.getCurrent().selected_Servicio.EsVideoPerito.Equals(1))
			{
				llVideoPeritacion.Visibility = ViewStates.Visible;
			}
			else
			{
				llVideoPeritacion.Visibility = ViewStates.Gone;
			}

			// The delete button starts dimmed; SelectedGremioEvent sets full opacity once a trade
			// is selected.
			btBorrarGremio.Alpha = 0.3f;

			tvHeaderPerceptores = view.FindViewById<TextView>(Resource.Id.tvPerceptoresHeader);

			if (User.getCurrent().selected_Servicio.Perceptores == 1)
			{
				tvHeaderPerceptores.Visibility = ViewStates.Visible;
			}
			else
			{
				tvHeaderPerceptores.Visibility = ViewStates.Gone;
			}

			btAnadirPerceptores = view.FindViewById<Button>(Resource.Id.btAnadirPerceptores);
			// Hidden until SelectedGremioEvent finds an automatic trade selected on a service
			// whose Perceptores is 1.
			btAnadirPerceptores.Visibility = ViewStates.Gone;
		}

		public override void OnResume()
		{
			base.OnResume();
			Util.showDialog(actividad, TagName, "Recuerde que ha de abrir todos los gremios/servicios necesarios para el siniestro y valorarlos");
			// The reminder dialog appears on every resume, but the data reload is skipped while
			// the user's Navegando flag is set.
			if (!User.getCurrent().Navegando)
			{
				Util.showMemoryLog(TagName);
				// LoadData is not awaited, so OnResume returns while the trade list is still being
				// fetched.
				LoadData();
			}
		}
		async Task LoadData()
		{
			progressLayout.Visibility = ViewStates.Visible;

			var resp = await Webservice.ListarGremios(User.getCurrent().login.Guid, servicio.NumeroServicio);

			// Resultado 0 marks success; any other value shows the server's Descripcion and leaves
			// the fields untouched.
			if (resp.Resultado == 0)
			{
				listaGremiosDisponibles = resp.ListaGremios;
				// Both fields hold the same response list here; AsignarData replaces
				// listaGremiosDisponibles with a sorted copy, so later removals never touch
				// listaGremiosTodos.
				listaGremiosTodos = resp.ListaGremios;

				siniestro = User.getCurrent().SiniestroEnConfirmacion;
				datosConfirmarSiniestro = User.getCurrent().DatosConfirmacionSiniestro;

				AsignarData();
			}
			else
			{
				Util.showDialog(actividad, TagName, resp.Descripcion);
			}

			progressLayout.Visibility = ViewStates.Invisible;
		}

		/// <summary>
		/// Fetches assigned perceptores one trade at a time for every added non-automatic trade.
		/// Automatic trades get an empty list instead. A failed call for one trade shows its
		/// message and the loop carries on with the next trade.
		/// </summary>
		async Task ObtenerListadoPerceptores()
		{
			progressLayout.Visibility = ViewStates.Visible;
			foreach (var gremio in listaGremiosAnadidos)
			{
				//Si es automático no hay que añadir el perceptor. Va en automático
				if (!gremio.esAutomatico)
				{
					var resPerceptores = await Webservice.ListarPerceptores(User.getCurrent().login.Guid, User.getCurrent().selected_Servicio.NumeroServicio, gremio.IdGremio);

					if (resPerceptores.Resultado == 0)
					{
						gremio.perceptores = resPerceptores.ListaPerceptoresAsignados;
					}
					else
					{
						Util.showDialog(actividad, "Confirmar siniestro", resPerceptores.Descripcion);
					}
				}
				else
				{
					gremio.perceptores = new List<Perceptor>();
				}
			}

			progressLayout.Visibility = ViewStates.Invisible;
		}

		void AsignarData()
		{
			// Starts from the claim's own list; ActualizarGremios is not awaited, so when the
			// server answers it replaces listaGremiosAnadidos again and re-adds the automatic
			// trades.
			listaGremiosAnadidos = siniestro.listaGremios;
			ActualizarGremios(AñadirGremiosAutomaticos);

			listaGremiosDisponibles = listaGremiosDisponibles.OrderBy(x => x.Codigo).ToList();
			for (int i = 0; i < listaGremiosAnadidos.Count; i++)
			{
				// This removal depends on how Gremio compares for equality, whereas
				// ActualizarListadoGremiosDisponibles matches by Codigo.
				listaGremiosDisponibles.Remove(listaGremiosAnadidos[i]);
			}

			// Spinner labels read "Codigo - Literal" in the same order as listaGremiosDisponibles,
			// which lets e.Position index that list directly.
			lvTodosAdapter = new SimpleSpinnerAdapter(actividad, (from x in listaGremiosDisponibles select x.Codigo + " - " + x.Literal).ToList());
			spGremio.Adapter = lvTodosAdapter;


			spGremio.ItemSelected += (object sender, AdapterView.ItemSelectedEventArgs e) =>
			{
				//Esto se hace para clonar el item y noq que se modifique el que hay almacenado en la lista de gremios disponibles
				//cuando editamos GremioCreacion
				gremioCreacion = new Gremio();
				gremioCreacion.Codigo = listaGremiosDisponibles[e.Position].Codigo;
				gremioCreacion.Literal = listaGremiosDisponibles[e.Position].Literal;
				// IdGremio is filled from Codigo, not from the source trade's IdGremio.
				gremioCreacion.IdGremio = listaGremiosDisponibles[e.Position].Codigo;

			};

			if (User.getCurrent().selected_Servicio.Perceptores == 1)
			{
				if (servicio.ListaPerjudicados != null)
				{
					if (servicio.ListaPerjudicados.Count > 0)
					{
						// Fetches perceptores only when the service uses them and has at least one
						// injured party; the call is not awaited.
						ObtenerListadoPerceptores();
					}
				}
			}
			lvGremiosAdapter = new ListarGremiosConfirmacionSiniestroPaso3(actividad, listaGremiosAnadidos);
			lvGremiosAdapter.SelectedItem += SelectedGremioEvent;
			lvGremios.Adapter = lvGremiosAdapter;

			// Everything below attaches button handlers, which must happen only once per fragment
			// instance.
			if (eventosAsignados)
				return;
			eventosAsignados = true;

			btVerPartidas.Click += (object sender, EventArgs e) =>
			{
				if (!bloquedo)
				{
					bloquedo = true;
					if (listaGremiosAnadidos.Count > 0)
					{
						if (gremioEdicion != null)
						{
							if (gremioEdicion.LstPartidas.Count > 0)
							{
								MostrarPartidas(gremioEdicion.LstPartidas);
							}
							else
							{
								Util.showDialog(actividad, TagName, "El gremio no tiene partidas que mostrar");
							}
						}
						else
						{
							Util.showDialog(actividad, TagName, "No hay ningún gremio seleccionado");
						}
					}
					else
					{
						Util.showDialog(actividad, TagName, "No hay ningún gremio añadido. Añada un gremio para poder realizar esta acción");
					}
					bloquedo = false;
				}
			};

			btAnadirGremio.Click += async (object sender, EventArgs e) =>
			{
				if (!bloquedo)
				{
					bloquedo = true;
					// When perceptores apply, the user first picks them in a dialog, and
					// ObtenerPerceptores then saves the trade. bloquedo is released as soon as the
					// dialog opens, not after the choice is made.
					if (servicio.Perceptores == 1 && servicio.ListaPerjudicados != null && servicio.ListaPerjudicados.Count > 0)
					{
						MostrarPerceptores(ObtenerPerceptores);
					}
					else
					{
						await AnadirGremio();
					}

					bloquedo = false;
				}
			};

			btAnadirPartida.Click += IrACrearPartida;

			btContinuar.Click += async (object sender, EventArgs e) =>
			{
				// CasillaEstimacion 0 continues directly, 1 asks for an optional estimate and 2
				// for a required one; any other value does nothing.
				switch (servicio.CasillaEstimacion)
				{
					case 0:
						Continue();
						break;
					case 1:
						MostrarCasillaEstimación(true);
						break;
					case 2:
						MostrarCasillaEstimación();
						break;
				}
			};

			btCancelar.Click += (object sender, EventArgs e) =>
			{
				if (!bloquedo)
				{
					bloquedo = true;
					AlertDialog.Builder builder = new AlertDialog.Builder(actividad);
					builder.SetTitle(TagName);
					builder.SetMessage("¿Esta seguro que desea cancelar la confirmación del siniestro?");
					builder.SetCancelable(false);
					builder.SetNegativeButton("Cancelar", (s, ev) =>
					{
						((AlertDialog)s).Cancel();
					});

					builder.SetPositiveButton(string.Format("Si, volver a {0}", "Detalle servicio"), (s, ev) =>
					{
						// Leaves the confirmation flow and returns to the service detail state.
						NavigationCallback.VolverAEstadoAnterior("Detalle servicio", false);
					});

					builder.Show();
					bloquedo = false;
				}
			};

			btBorrarGremio.Click += (object sender, EventArgs e) =>
			{
				// Without a selected trade the click does nothing, matching the dimmed button.
				if (gremioEdicion == null)
					return;

				if (!bloquedo)
				{
					bloquedo = true;

					AlertDialog.Builder builder = new AlertDialog.Builder(actividad);
					builder.SetTitle(TagName);
					builder.SetMessage("¿Está seguro de que desea eliminar el gremio seleccionado: " + gremioEdicion.Literal + "?");
					builder.SetCancelable(false);
					builder.SetNegativeButton("No", (s, ev) =>
					{
						((AlertDialog)s).Cancel();
					});

					builder.SetPositiveButton("Si", async (s, ev) =>
					{
						BorrarYActualizarGremios();
					});

					builder.Show();
					bloquedo = false;
				}
			};

			btAnadirPerceptores.Click += (object o, EventArgs e) =>
			{
				// Adding perceptores afterwards applies only to an automatic trade on a service
				// with perceptores and at least one injured party. It relies on the button being
				// visible only while a trade is selected.
				if (gremioEdicion.esAutomatico)
				{
					if (servicio.Perceptores == 1)
					{
						if (servicio.ListaPerjudicados != null)
						{
							if (servicio.ListaPerjudicados.Count > 0)
							{
								MostrarPerceptores(AñadirPerceptoresGremiosAutomaticos);
							}
						}
					}
				}
			};
		}

		/// <summary>
		/// Rebuilds the remaining trades from the full list, sorted by Codigo, dropping every code
		/// already added. Example: all {A, B, C} with B added gives {A, C}. The spinner adapter is
		/// then replaced so its positions match again.
		/// </summary>
		void ActualizarListadoGremiosDisponibles()
		{
			listaGremiosDisponibles = listaGremiosTodos.OrderBy(x => x.Codigo).ToList();
			int i = 0;
			while (i < listaGremiosAnadidos.Count)
			{
				var gremio = listaGremiosDisponibles.Find(x => x.Codigo == listaGremiosAnadidos[i].Codigo);
				if (gremio != null)
				{
					listaGremiosDisponibles.Remove(gremio);
				}

				i++;
			}
			lvTodosAdapter = new SimpleSpinnerAdapter(actividad, (from x in listaGremiosDisponibles select x.Codigo + " - " + x.Literal).ToList());
			spGremio.Adapter = lvTodosAdapter;
		}

		/// <summary>
		/// Copies the service's injured parties and appends an "Asegurado" entry with code "00", so
		/// the insured person can also be chosen. The chosen perceptores go to the given callback.
		/// </summary>
		void MostrarPerceptores(Action<List<Perceptor>> action)
		{
			FragmentTransaction ft = Activity.FragmentManager.BeginTransaction();
			var perjudicados = new List<Perjudicado>();
			perjudicados = servicio.ListaPerjudicados.ToList();

			perjudicados.Add(new Perjudicado { codigoPerjudicadoCIAr = "00", tipo = "Asegurado" });

			new SeleccionarPerjudicadosDialogFragment(actividad, perjudicados, action).Show(ft, "SeleccionarPerjudicadosDialog");
		}

		/// <summary>
		/// Assigns the chosen perceptores to the selected automatic trade, makes it the trade being
		/// saved and sends it with automatico true. Once saved, it reloads the list from the server
		/// and re-adds the remaining automatic trades.
		/// </summary>
		async void AñadirPerceptoresGremiosAutomaticos(List<Perceptor> perceptores)
		{
			gremioEdicion.perceptores = perceptores;
			gremioCreacion = gremioEdicion;
			await AnadirGremio(perceptores, true, async () =>
			{
				await ActualizarGremios(AñadirGremiosAutomaticos);
			});
		}

		/// <summary>
		/// Appends each automatic trade from the service unless the added list already has entries
		/// with its code and all of them are automatic. Example: code X absent, added; X present
		/// only as automatic, skipped; X present as a non-automatic trade, the automatic one is
		/// still appended.
		/// </summary>
		void AñadirGremiosAutomaticos()
		{
			if (servicio.gremiosAutomaticos != null)
			{
				if (servicio.gremiosAutomaticos.Count > 0)
				{
					foreach (var gremio in servicio.gremiosAutomaticos)
					{
						var gremios = listaGremiosAnadidos.FindAll(x => x.Codigo == gremio.Codigo);

						if (gremios != null)
						{
							if (gremios.Count > 0)
							{
								if (!gremios.Any(x => !x.esAutomatico))
								{
									continue;
								}
							}
						}
						listaGremiosAnadidos.Add(gremio);
					}
				}
			}
		}

		/// <summary>
		/// Parses with the invariant culture, so the decimal separator is a dot. A value of 0 or
		/// below is rejected, and so is one under the sum of all partidas. Example: partidas 120.50
		/// and 79.50 total 200, so 150 is refused and 200 is stored before Continue runs.
		/// </summary>
		void IsValidEstimation(string estimationText)
		{
			double totalPartidas = GetTotalPartidas();
			double estimacion = !string.IsNullOrEmpty(estimationText) ? double.Parse(estimationText, NumberStyles.Any, CultureInfo.InvariantCulture) : 0;
			if (estimacion <= 0)
			{
				AlertDialog.Builder builder = new AlertDialog.Builder(actividad);
				builder.SetTitle(TagName);
				builder.SetMessage("No es posible introducir un valor inferior o igual a 0");
				builder.SetPositiveButton("OK", (s, ev) =>
				{
					((AlertDialog)s).Cancel();
				});

				builder.Show();
			}
			else if (estimacion < totalPartidas)
			{
				AlertDialog.Builder builder = new AlertDialog.Builder(actividad);
				builder.SetTitle(TagName);
				builder.SetMessage($"Las valoraciones introducidas en el siniestro {totalPartidas}€ son superiores al importe estimado del siniestro, por favor modifique el importe estimado");

				builder.SetPositiveButton("OK", (s, ev) =>
				{
					((AlertDialog)s).Cancel();
				});
				builder.Show();

			}
			else
			{
				User.getCurrent().estimacionProfesional = estimationText;
				Continue();
			}
		}

		async void ObtenerPerceptores(List<Perceptor> selected)
		{
			if (gremioCreacion != null)
				gremioCreacion.perceptores = selected;
			await AnadirGremio(selected, false);
		}

		/// <summary>
		/// Checks the partida rule from PartidasGremioCabecera. With 1 the first trade of the claim
		/// must have partidas, and with 2 every trade must; a null or empty claim list passes. Any
		/// automatic trade still left on the service then forces a failure, overriding both the
		/// result and the message.
		/// </summary>
		async void Continue()
		{
			if (!bloquedo)
			{
				bloquedo = true;
				progressLayout.Visibility = ViewStates.Visible;

				bool esValido = true;
				string message = string.Empty;
				switch (servicio.PartidasGremioCabecera)
				{
					case 1:
						if (siniestro.listaGremios != null)
						{
							if (siniestro.listaGremios.Count > 0)
							{
								esValido = siniestro.listaGremios[0].LstPartidas != null && siniestro.listaGremios[0].LstPartidas.Count > 0;
							}
						}

						message = "El gremio de cabecera debe tener al menos una partida creada.";
						break;
					case 2:
						if (siniestro.listaGremios != null)
						{
							if (siniestro.listaGremios.Count > 0)
							{
								esValido = siniestro.listaGremios.Aggregate(true, (current, listaGremio) => current && (listaGremio.LstPartidas != null && listaGremio.LstPartidas.Count > 0));
							}
						}

						message = "Todos los gremios deben tener al menos una partida creada.";
						break;
				}

				if (servicio.gremiosAutomaticos != null)
				{
					if (servicio.gremiosAutomaticos.Count > 0)
					{
						esValido = false;
						message = $"Es necesario añadir perceptores a los gremios correspondientes.";
					}
				}

				if (esValido)
				{
					// Saves the working list into the claim and the claim back on the user before
					// navigating, so the next state reads the current trades.
					siniestro.listaGremios = listaGremiosAnadidos;
					User.getCurrent().SiniestroEnConfirmacion = siniestro;
					
					User.getCurrent().DatosConfirmacionSiniestro = datosConfirmarSiniestro;

					var sel_Servicio = User.getCurrent().selected_Servicio;

					// With a non-zero HojaEncargoMM, only the trade whose Literal equals the
					// service's Gremio is kept for the next step; if none matches, the list holds
					// a single null entry.
					if (sel_Servicio.HojaEncargoMM != 0)
					{
						var resp = await Webservice.ListarSiniestroConfirmacion(User.getCurrent().login.Guid, servicio.NumeroServicio);
						if (resp.Resultado == 0)
						{
							//Prepara el gremio para el siguiente paso de la confirmación
							var gremio = resp.ListaGremios.FirstOrDefault(x => x.Literal.Equals(User.getCurrent().selected_Servicio.Gremio));
							User.getCurrent().listaGremios = new List<Gremio> { gremio };
							NavigationCallback.IrAEstado("Guardar hoja de encargo", true, false);
						}
						else
						{
							Util.showDialog(actividad, TagName, resp.Descripcion);
						}
						bloquedo = false;
						progressLayout.Visibility = ViewStates.Gone;
					}
					else if (sel_Servicio.IdTipoServicio == "1" && sel_Servicio.ProcedenciaIvaReducidoHojaEncargo == "1" && sel_Servicio.TipoClienteIvaReducido == "1" && sel_Servicio.GremioCabecera.Equals("1") && !Util.comprobarGremiosCabeceraExisteEnLista(sel_Servicio.Gremio))
					{
						var resp = await Webservice.ListarSiniestroConfirmacion(User.getCurrent().login.Guid, servicio.NumeroServicio);
						if (resp.Resultado == 0)
						{
							User.getCurrent().listaGremios = resp.ListaGremios;
							NavigationCallback.IrAEstado("Guardar hoja de encargo", true, false);
						}
						else
						{
							Util.showDialog(actividad, TagName, resp.Descripcion);
						}
						bloquedo = false;
						progressLayout.Visibility = ViewStates.Gone;
					}
					else
					{
						// Every other case goes straight to the next confirmation state without
						// another server call.
						NavigationCallback.IrAEstado("Confirmar siniestro....", true, false);
					}
				}
				else
				{
					Util.showDialog(actividad, TagName, message);
				}
				// Runs on every path, so the lock and spinner are released even after a failed
				// call or a validation message.
				bloquedo = false;
				progressLayout.Visibility = ViewStates.Gone;
			}
		}

		/// <summary>
		/// Keeps the button states in step with the selection: delete at full opacity and
		/// perceptores visible only for an automatic trade on a service with Perceptores 1. With no
		/// selection both return to their initial state.
		/// </summary>
		void SelectedGremioEvent(object sender, EventArgs e)
		{
			if (gremioEdicion != null)
			{
				btBorrarGremio.Alpha = 1;
				if (gremioEdicion.esAutomatico)
				{
					if (servicio.Perceptores == 1)
					{
						btAnadirPerceptores.Visibility = ViewStates.Visible;
					}
					else
					{
						btAnadirPerceptores.Visibility = ViewStates.Gone;
					}
				}
				else
				{
					btAnadirPerceptores.Visibility = ViewStates.Gone;
				}
			}
			else
			{
				btBorrarGremio.Alpha = 0.3f;
				btAnadirPerceptores.Visibility = ViewStates.Gone;
			}
		}

		public void MostrarPartidas(List<Partida> listaPartidas)
		{
			FragmentTransaction ft = Activity.FragmentManager.BeginTransaction();
			VerPartidasGremioDialogFragment ev = new VerPartidasGremioDialogFragment(actividad, listaPartidas);
			ev.Show(ft, ev.Tag);
		}

		/// <summary>
		/// The automatico flag lifts both the comment-length check and the selection check, and it
		/// sends the trade's stored comments with an empty aesthetic-damage value. Otherwise the
		/// text box comments and the checkbox state ("1"/"0") are used.
		/// </summary>
		async Task AnadirGremio(List<Perceptor> perceptores = null, bool automatico = false, Action action = null)
		{
			bool esValido = true;
			string message = string.Empty;

			if (etComentarios.Text.Count() < MIN_COMENTARIO_LENGHT || etComentarios.Text.Count() > MAX_COMENTARIO_LENGHT)
			{
				esValido = false;
				message = $"Debe introducir un comentario para el gremio de entre {MIN_COMENTARIO_LENGHT} y {MAX_COMENTARIO_LENGHT} caracteres ";
			}

			if (gremioCreacion == null)
			{
				esValido = false;
				message = $"Debe seleccionar un gremio de la lista de Gremios disponibles";
			}

			if (automatico)
			{
				esValido = true;
				message = string.Empty;
			}

			if (esValido)
			{
				progressLayout.Visibility = ViewStates.Visible;
				//Solo actualizamos los comentarios
				if (!automatico)
				{
					gremioCreacion.Comentarios = etComentarios.Text;
				}

				string danosEsteticos = string.Empty;

				if (!automatico)
				{
					danosEsteticos = cbDanosEsteticos.Checked ? "1" : "0";
				}

				var resp = await Webservice.GuardarGremioConfirmacion(User.getCurrent().login.Guid, servicio.NumeroServicio, gremioCreacion.Comentarios, gremioCreacion.Codigo, danosEsteticos, perceptores);
				progressLayout.Visibility = ViewStates.Invisible;

				if (resp.Resultado == 0)
				{
					// Records the checkbox on the trade even for automatic saves; the claim's
					// DanosEsteticos is only ever set to "1" here, never cleared.
					gremioCreacion.Esteticos = cbDanosEsteticos.Checked ? "1" : "0";
					if (cbDanosEsteticos.Checked)
					{
						siniestro.DanosEsteticos = "1";
					}

					// Drops the first available trade with the saved code, so it can't be picked
					// again from the spinner.
					for (int i = 0; i < listaGremiosDisponibles.Count; i++)
					{
						if (listaGremiosDisponibles[i].Codigo.Equals(gremioCreacion.Codigo))
						{
							listaGremiosDisponibles.RemoveAt(i);
							break;
						}
					}

					lvTodosAdapter = new SimpleSpinnerAdapter(actividad, (from x in listaGremiosDisponibles select x.Codigo + " - " + x.Literal).ToList());
					spGremio.Adapter = lvTodosAdapter;

					if (!automatico)
					{
						// Only manual trades are added locally; automatic ones already appear in
						// the list and are refreshed by the callback's reload.
						lvGremiosAdapter.AddItem(gremioCreacion);
					}

					etComentarios.Text = string.Empty;
					cbDanosEsteticos.Checked = false;

					if (automatico)
					{
						// Removing the handled automatic trade from the service lets Continue pass
						// once every automatic trade has its perceptores.
						servicio.gremiosAutomaticos.Remove(gremioEdicion);
					}

					action?.Invoke();
				}
				else
				{
					Util.showDialog(actividad, TagName, resp.Descripcion);
				}

				// The inputs are cleared after failures too, so a rejected save loses the typed
				// comment.
				etComentarios.Text = string.Empty;
				cbDanosEsteticos.Checked = false;
				progressLayout.Visibility = ViewStates.Invisible;
			}
			else
			{
				Util.showDialog(actividad, TagName, message);
			}
		}

		/// <summary>
		/// Automatic trades are blocked here until their perceptores are added. For other trades,
		/// the selected trade's code, IdGremio and literal are stored in DatosConfirmacionSiniestro
		/// before opening the "Crear partida" state.
		/// </summary>
		private void IrACrearPartida(object s, EventArgs e)
		{
			if (!bloquedo)
			{
				bloquedo = true;
				if (gremioEdicion == null || !gremioEdicion.esAutomatico)
				{
					if (listaGremiosAnadidos.Count > 0)
					{
						if (gremioEdicion != null)
						{
							User.getCurrent().DatosConfirmacionSiniestro.IdGremioSeleccionado = gremioEdicion.Codigo;
							User.getCurrent().DatosConfirmacionSiniestro.IdGremioSeleccionadoPerceptores = gremioEdicion.IdGremio;
							User.getCurrent().DatosConfirmacionSiniestro.GremioSeleccionado = gremioEdicion.Literal;
							NavigationCallback.IrAEstado("Crear partida", true, false);
						}
						else
						{
							Util.showDialog(actividad, TagName, "Debe seleccionar un gremio para agregar partidas");
						}
					}
					else
					{
						Util.showDialog(actividad, TagName, "No hay ningún gremio añadido. Añada un gremio para poder realizar esta acción");
					}
				}
				else
				{
					Util.showDialog(actividad, TagName, "Añada los perceptores para poder realizar esta acción");
				}
				bloquedo = false;
			}
		}

		/// <summary>
		/// Appends the new partida to whichever trade is selected at call time; with no selection
		/// the partida is dropped without notice.
		/// </summary>
		public void AgregarPartida(Partida nuevaPartida)
		{
			if (gremioEdicion != null)
				gremioEdicion.LstPartidas.Add(nuevaPartida);
		}

		/// <summary>
		/// A non-automatic trade is deleted on the server and the list reloaded. An automatic one
		/// is only removed from the service's pending list, and the reload then re-adds the other
		/// automatic trades.
		/// </summary>
		async void BorrarYActualizarGremios()
		{
			progressLayout.Visibility = ViewStates.Visible;

			if (!gremioEdicion.esAutomatico)
			{
				var respBorrar = await Webservice.BorrarGremio(User.getCurrent().login.Guid, servicio.NumeroServicio, gremioEdicion.Codigo, gremioEdicion.Literal);

				if (respBorrar.Resultado == 0)
				{
					await ActualizarGremios();
				}
				else
				{
					Util.showDialog(actividad, TagName, respBorrar.Descripcion);
				}
			}
			else
			{
				servicio.gremiosAutomaticos.Remove(gremioEdicion);
				await ActualizarGremios(AñadirGremiosAutomaticos);
			}

			progressLayout.Visibility = ViewStates.Invisible;
		}

		/// <summary>
		/// Order matters: the server list replaces both the claim's list and the local one, and the
		/// callback runs before the spinner is rebuilt. That way automatic trades count as added,
		/// then perceptores are fetched and finally the list adapter is reloaded.
		/// </summary>
		async Task ActualizarGremios(Action action = null)
		{
			progressLayout.Visibility = ViewStates.Visible;

			var resp = await Webservice.ListarSiniestroConfirmacion(User.getCurrent().login.Guid, servicio.NumeroServicio);

			if (resp.Resultado == 0)
			{
				User.getCurrent().SiniestroEnConfirmacion.listaGremios = resp.ListaGremios;
				listaGremiosAnadidos = resp.ListaGremios;

				action?.Invoke();

				ActualizarListadoGremiosDisponibles();

				if (User.getCurrent().selected_Servicio.Perceptores == 1)
				{
					if (servicio.ListaPerjudicados != null)
					{
						if (servicio.ListaPerjudicados.Count > 0)
						{
							await ObtenerListadoPerceptores();
						}
					}
				}
				lvGremiosAdapter.ReloadItems(listaGremiosAnadidos);
			}
			else
			{
				Util.showDialog(actividad, TagName, resp.Descripcion);
			}

			progressLayout.Visibility = ViewStates.Invisible;
		}

		/// <summary>
		/// Sums ImporteCalculado across every partida of every added trade, parsed with the
		/// invariant culture. Example: "12.5" and "7.5" give 20.
		/// </summary>
		double GetTotalPartidas()
		{
			double result = 0;
			foreach (var gremio in listaGremiosAnadidos)
			{
				foreach (var partida in gremio.LstPartidas)
				{
					result += double.Parse(partida.ImporteCalculado, NumberStyles.Any, CultureInfo.InvariantCulture);
				}
			}
			return result;
		}

		/// <summary>
		/// The buttons get null handlers and their Click events are attached after Show, which
		/// replaces the default behaviour. The dialog then closes only when a branch below calls
		/// Dismiss.
		/// </summary>
		private void MostrarCasillaEstimación(bool puedeSerVacio = false)
		{
			View view = LayoutInflater.FromContext(actividad).Inflate(Resource.Layout.formEstimacionConfiracionSiniestro, null);
			var etEstimacion = view.FindViewById<EditText>(Resource.Id.etEstimacionProfesional);
			etEstimacion.SetFilters(new Android.Text.IInputFilter[]
				{
					new DecimalDigitsInputFilter(5,2)
				});

			AlertDialog.Builder builder = new AlertDialog.Builder(actividad);
			builder.SetTitle(TagName);
			builder.SetView(view);
			builder.SetCancelable(false);
			builder.SetPositiveButton("Aceptar", (EventHandler<DialogClickEventArgs>)null);
			builder.SetNegativeButton("Cancelar", (EventHandler<DialogClickEventArgs>)null);

			var dialog = builder.Create();
			dialog.Show();

			var positiveButton = dialog.GetButton((int)DialogButtonType.Positive);
			var negativeButton = dialog.GetButton((int)DialogButtonType.Negative);

			positiveButton.Click += (o, e) =>
			{
				// For an optional estimate, empty text clears the stored estimation and continues.
				// Non-empty text is validated in either mode, and a required estimate left empty
				// keeps the dialog open.
				if (puedeSerVacio && string.IsNullOrEmpty(etEstimacion.Text))
				{
					dialog.Dismiss();
					User.getCurrent().estimacionProfesional = "";
					Continue();
				}
				else if (!string.IsNullOrEmpty(etEstimacion.Text))
				{
					dialog.Dismiss();
					IsValidEstimation(etEstimacion.Text);
				}
			};
			negativeButton.Click += (o, e) =>
			{
				dialog.Dismiss();
			};
		}
	}
}
