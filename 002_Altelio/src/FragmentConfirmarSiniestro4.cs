/*
 * Shows the last confirmation step for a claim: a list of trades with their line items, and
 * buttons to finish or to leave. The claim data is read from the current user's session object on
 * each resume. Finishing totals the line items and compensations, sets the review-mailbox flags on
 * the claim and applies extra checks for one origin and claim group. It then sends the claim to
 * the web service, refreshes the service detail and shows the result with a way back to the
 * service detail. The shared bloquedo flag stops a second tap from starting another run while one
 * is in progress.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.App;
using Android.Content;
using Altelio.Adapters;
using Altelio.Webservices;
using TorvaRix;

namespace Altelio
{
    /// <summary>
    /// The trades adapter calls back into MostrarPartidas through IMuestraPartidas when the user
    /// asks to see a trade's line items.
    /// </summary>
    public class FragmentConfirmarSiniestro4 : ClickToCallBaseServicioFragment, IMuestraPartidas
    {
        #region Fields
        private Button btFinalizar;
        private Button btCancelar;
        private ListView lvGremios;
        private LinearLayout llVideoPeritacion;
        private TextView tvHeaderPerceptores; 
        private Siniestro siniestro;
        private DatosConfirmarSiniestro datosConfirmarSiniestro;
        private List<Gremio> listaGremios;
        private int spAux;
        #endregion

        #region Methods
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.confirmarSiniestro4, null);
        }

        /// <summary>
        /// Sets adl to the host activity, which later serves as the context for the adapter and
        /// dialogs. The video appraisal section shows only when EsVideoPerito is 1, and the
        /// recipients header only when Perceptores is 1.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            adl = this.Activity;

            //bind views
            lvGremios = view.FindViewById<ListView>(Resource.Id.lvGremios);
            btFinalizar = view.FindViewById<Button>(Resource.Id.btFinalizar);
            btCancelar = view.FindViewById<Button>(Resource.Id.btCancelar);
            llVideoPeritacion = view.FindViewById<LinearLayout>(Resource.Id.llVideoPeritacion);
            llVideoPeritacion.Visibility = User.getCurrent().selected_Servicio.EsVideoPerito.Equals(1) ? ViewStates.Visible : ViewStates.Gone;
            tvHeaderPerceptores = view.FindViewById<TextView>(Resource.Id.tvHeaderPerceptores);
            tvHeaderPerceptores.Visibility = User.getCurrent().selected_Servicio.Perceptores == 1 ? ViewStates.Visible : ViewStates.Gone;            
        }

        /// <summary>
        /// Reloads on every resume, so returning to this step shows the session's current claim
        /// data.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            LoadData();
            Util.showMemoryLog(TagName);
        }

        /// <summary>
        /// Takes the confirmation data and the claim from the current user's session; both must be
        /// set before this step resumes, or reading listaGremios throws on a null claim.
        /// </summary>
        private void LoadData()
        {
            spCargando.Visibility = ViewStates.Visible;
            datosConfirmarSiniestro = User.getCurrent().DatosConfirmacionSiniestro;
            siniestro = User.getCurrent().SiniestroEnConfirmacion;
            listaGremios = siniestro.listaGremios;
            AsignarData();

            spCargando.Visibility = ViewStates.Invisible;            
        }

        /// <summary>
        /// Binds the trades to the list with this fragment as the line-item callback, then wires
        /// both buttons.
        /// </summary>
        private void AsignarData()
        {
            ListarGremiosConfirmacionSiniestroAdapter adapter = new ListarGremiosConfirmacionSiniestroAdapter(adl, listaGremios, this, false);

            lvGremios.Adapter = adapter;

            
            btFinalizar.Click += async delegate//finalizar
            {
                // bloquedo is set before the first await and cleared once a result dialog is
                // shown, so taps made during the web calls do nothing.
                if (!bloquedo)
                {
                    bloquedo = true;
                    
                    // Sums every line item of every trade plus every compensation, parsing amounts
                    // with the invariant culture, which reads a dot as the decimal point. Example:
                    // items 120.50 and 30 plus a compensation of 60 give 210.5; with a company
                    // limit of 200, the claim goes to the mailbox and SeSuperaLimiteAutonomia
                    // becomes "1".
                    double totalImporteGremios = listaGremios.Sum(x => x.LstPartidas.Sum(y => Convert.ToDouble(y.ImporteCalculado, CultureInfo.InvariantCulture)));
                    double totalIndemnizaciones = siniestro.LstIndemnizaciones.Sum(x => Convert.ToDouble(x.Importe, CultureInfo.InvariantCulture));

                    if (totalImporteGremios + totalIndemnizaciones > datosConfirmarSiniestro.LimiteAutonomiaCia)
                    {
                        siniestro.buzonConfirmacion = true;                        
                        siniestro.SeSuperaLimiteAutonomia = "1";
                    }
                    else
                    {
                        siniestro.buzonConfirmacion = false;
                        siniestro.SeSuperaLimiteAutonomia = "0";
                    }

                    // This check runs after the limit check; with fewer than five trades the
                    // flag keeps the value set by the limit check.
                    if (siniestro.listaGremios.Count >= 5)//comprobar limiteGremios aqui
                    {
                        // Five or more trades send the claim to the mailbox and mark mas3Gremios
                        // "1", whatever the amounts.
                        siniestro.buzonConfirmacion = true;
                        siniestro.mas3Gremios = "1";
                    }
                    else
                    {
                        siniestro.buzonConfirmacion = siniestro.SeSuperaLimiteAutonomia == "1";
                        siniestro.mas3Gremios = "0";
                    }

                    // The three electrical flags are reset to "0" before the checks below, because
                    // FuncionElectricosDORNETECEnvioBuzon only ever sets them to "1"; without the
                    // reset, a "1" from an earlier attempt could remain.
                    siniestro.Confirmacion.ElectricosMas3Partidas = "0";
                    siniestro.Confirmacion.ElectricosSuperaLimite = "0";
                    siniestro.Confirmacion.ElectricosMaterialManoDeObra = "0";

                    var mensajePersonalizadoSiSuperalos200 = false;
                    // The electrical checks run only when the selected service has this
                    // IdProcedencia and GrupoSiniestro, and they can only raise the mailbox flag,
                    // never clear it. If the over-200 flag results, a fixed wait-for-authorisation
                    // message replaces the server's description in the result dialog.
                    if (User.getCurrent().selected_Servicio.IdProcedencia.Equals("101710") && User.getCurrent().selected_Servicio.GrupoSiniestro.Equals("03"))
                    {
                        FuncionElectricosDORNETECEnvioBuzon(siniestro.listaGremios);
                        if (siniestro.Confirmacion.ElectricosSuperaLimite.Equals("1"))
                        {
                            mensajePersonalizadoSiSuperalos200 = true;
                        }
                    }

                    // siniestroAceptado "1" marks the claim as accepted in the data sent; the
                    // injured parties sent with it are taken from adj.
                    spCargando.Visibility = ViewStates.Visible;
                    siniestro.siniestroAceptado = "1";
                    
                    List<Perjudicado> listaPerjudicados = adj.ListaPerjudicados;                    

                    // The response's Descripcion is the message shown in the final dialog unless
                    // the electrical over-200 message applies.
                    ConfirmarSiniestroResponse res = await Webservice.ConfirmarSiniestro(User.getCurrent().login.Guid, this.adj.NumeroServicio, siniestro, listaPerjudicados, User.getCurrent().fraudCheck, User.getCurrent().fraudDescription, User.getCurrent().estimacionProfesional);
                    
                    await Task.Delay(100);//pequeña espera
                    // When the service manages appointments, the user is asked whether another
                    // visit is needed. SI opens the pending-appointment dialog; NO refreshes the
                    // service and shows the result as in the branch below.
                    if (adj.GestionCitasDelServicio == 1)
                    {
                        Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(Context);
                        alert.SetTitle("Confirmar siniestro");
                        alert.SetMessage("¿Es necesaria una nueva visita?");
                        alert.SetPositiveButton("SI", (s, ev) =>
                        {
                            MostrarPendienteCitarDialog();
                        });
                        alert.SetNegativeButton("NO", async (s, ev) =>
                        {
                            ((Android.App.AlertDialog)s).Cancel();
                            // Refreshes the selected service from the server; on a non-zero
                            // Resultado, the previous copy in the session is kept.
                            DetalleDeUnServicioResponse resDetalle = await Webservice.DetalleDeUnServicio(User.getCurrent().login.Guid, this.adj.NumeroServicio);
                            if (resDetalle.Resultado == 0)
                            {
                                User.getCurrent().selected_Servicio = resDetalle.servicio;
                            }
                                spCargando.Visibility = ViewStates.Invisible;
                                AlertDialog.Builder altdl = new Android.App.AlertDialog.Builder(Activity);
                                altdl.SetTitle(this.TagName);
                                altdl.SetCancelable(false);
                                if (mensajePersonalizadoSiSuperalos200)
                                {
                                    altdl.SetMessage("Información: Manténgase a la espera de las instrucciones hasta que sea revisada la confirmación del siniestro. Debe recibir autorización expresa antes de iniciar los trabajos.");
                                }
                                else
                                {
                                    altdl.SetMessage(res.Descripcion);
                                }

                                // Since the dialog cannot be cancelled, this button is the only
                                // way out, and it leads back to the service detail screen.
                                altdl.SetPositiveButton("Volver a Detalles del servicio", (o, args) =>
                                {
                                    NavigationCallback.VolverAEstadoAnterior("Detalle servicio", false);
                                });
                                altdl.Show();
                                bloquedo = false;                            
                        });
                        Dialog dialog = alert.Create();
                        dialog.Show();
                    }
                    else//sigue el proceso
                    {
                        // Runs the same refresh and result dialog as the NO answer above, straight
                        // away when appointments are not managed.
                        DetalleDeUnServicioResponse res2 = await Webservice.DetalleDeUnServicio(User.getCurrent().login.Guid, this.adj.NumeroServicio);
                        if (res2.Resultado == 0)
                        {
                            User.getCurrent().selected_Servicio = res2.servicio;
                        }
                        spCargando.Visibility = ViewStates.Invisible;
                        AlertDialog.Builder altdl = new Android.App.AlertDialog.Builder(Activity);
                        altdl.SetTitle(this.TagName);
                        altdl.SetCancelable(false);
                        if (mensajePersonalizadoSiSuperalos200)
                        {
                            altdl.SetMessage("Información: Manténgase a la espera de las instrucciones hasta que sea revisada la confirmación del siniestro. Debe recibir autorización expresa antes de iniciar los trabajos.");
                        }
                        else
                        {
                            altdl.SetMessage(res.Descripcion);
                        }

                        altdl.SetPositiveButton("Volver a Detalles del servicio", (o, args) =>
                        {
                            NavigationCallback.VolverAEstadoAnterior("Detalle servicio", false);
                        });
                        altdl.Show();
                        bloquedo = false;
                    }
                }
            };

            // Leaving asks for confirmation.
            // FragmentConfirmarSiniestro2.volviendoADetallesDeServicio is set before the question,
            // so it stays true even if the user picks Cancelar.
            btCancelar.Click += delegate//finalizar mas tarde
            {
                if (!bloquedo)
                {
                    bloquedo = true;
                    FragmentConfirmarSiniestro2.volviendoADetallesDeServicio = true;
                    Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(adl);
                    alert.SetTitle(this.TagName);
                    alert.SetMessage("¿Esta seguro que desea cancelar la confirmación del siniestro?");
                    alert.SetCancelable(false);
                    alert.SetNegativeButton("Cancelar", (s, ev) =>
                    {
                        ((Android.App.AlertDialog)s).Cancel();                        
                    });
                    alert.SetPositiveButton(string.Format("Si, volver a {0}", "Detalle servicio"), (s, ev) =>
                    {
                        NavigationCallback.VolverAEstadoAnterior("Detalle servicio", false);                        
                    });
                    Dialog dialog = alert.Create();
                    dialog.Show();
                    // Show does not wait for an answer, so bloquedo is cleared as soon as the
                    // dialog opens.
                    bloquedo = false;
                }
            };
        }

        /// <summary>
        /// Called by the trades adapter; opens the given line items in a dialog fragment on a new
        /// transaction.
        /// </summary>
        public void MostrarPartidas(List<Partida> listaPartidas)
        {
            FragmentTransaction tran = this.Activity.FragmentManager.BeginTransaction();
            VerPartidasGremioDialogFragment alertdialog = new Altelio.VerPartidasGremioDialogFragment(this.adl, listaPartidas);
            alertdialog.Show(tran, alertdialog.Tag);
        }

        /// <summary>
        /// For each trade, marks the claim for the mailbox when the trade has more than 3 line
        /// items, when its single line item has one of the six listed CodigoBaremo values, or when
        /// its items sum above 200. Example: items "120,50" and "90" become 120.5 + 90 = 210.5 once
        /// the comma is replaced by a dot, so ElectricosSuperaLimite is "1". The string returned is
        /// always "0".
        /// </summary>
        private string FuncionElectricosDORNETECEnvioBuzon(List<Gremio> listadoGremios)
        {
            var message = "0";

            foreach (Gremio ger in listadoGremios)
            {

                if ((ger.LstPartidas.Count > 3))
                {
                    //buzon
                    siniestro.Confirmacion.ElectricosMas3Partidas = "1";
                    siniestro.buzonConfirmacion = true;
                }
                if (ger.LstPartidas.Count == 1) //si se cumple mandamos a buzon

                {
                    if (ger.LstPartidas[0].CodigoBaremo.Equals("ASMAT") || ger.LstPartidas[0].CodigoBaremo.Equals("ASMO") || ger.LstPartidas[0].CodigoBaremo.Equals("ASMOA") || ger.LstPartidas[0].CodigoBaremo.Equals("M") || ger.LstPartidas[0].CodigoBaremo.Equals("MOA") || ger.LstPartidas[0].CodigoBaremo.Equals("MO"))
                    {
                        siniestro.Confirmacion.ElectricosMaterialManoDeObra = "1";
                        siniestro.buzonConfirmacion = true;
                    }
                }
                if (ger.LstPartidas.Count > 0)
                {
                    float sumaTotal = 0;
                    foreach (Partida par in ger.LstPartidas)
                    {
                        sumaTotal = float.Parse(par.ImporteCalculado.Replace(",", "."), CultureInfo.InvariantCulture) + sumaTotal;
                    }
                    if (sumaTotal > (float)200.00)
                    {
                        siniestro.Confirmacion.ElectricosSuperaLimite = "1";
                        siniestro.buzonConfirmacion = true;
                    }
                }
            }
            return message;
        }
        #endregion

        /// <summary>
        /// Passes the screen title and a flag to the base; TagName, which is used as the dialog
        /// title, differs from that title by its trailing dots.
        /// </summary>
        public FragmentConfirmarSiniestro4() : base("Confirmar siniestro", true)
        {
            this.TagName = "Confirmar siniestro....";
        }   
    }

}
