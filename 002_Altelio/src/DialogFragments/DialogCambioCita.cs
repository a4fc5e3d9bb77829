/*
 * Lets the user reschedule the selected service's appointment. The dialog loads change reasons and
 * time slots from the web service, takes a reason, notes, a date and a slot, and submits them.
 * OnCreateView wires the views and starts DummyRellenarDatosMotivoCambioCita without awaiting it,
 * so the spinners fill in when the response arrives. The bloqueado flag is shared by loading and
 * saving: while either runs, Accept does nothing and Cancel does not dismiss. GuardarCambioCita
 * first runs validarDatosCambioCita, which also stores the chosen Motivo in motivoSel for the
 * request.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Altelio.Adapters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Altelio.DialogFragments
{
    public class DialogCambioCita : DialogFragment
    {
        private EditText etObservacionesCambioCita;
        private Button btCSAceptar, btCSCancelar;
        private Spinner spCSMotivo;
        private Button pickDateCambioCita;
        private Spinner spHoraCambioCita;
        /// <summary>
        /// Starts as today; SetSelectedDate replaces it. The request sends the button text, not
        /// this field.
        /// </summary>
        private DateTime date;
        private ProgressBar progress;
        private List<Motivo> lMotivosCambioCita;
        private string[] lHorasCambioCita;
        private Motivo motivoSel;
        /// <summary>
        /// True while the reasons are loading or a save is in flight. Accept and Cancel check it,
        /// so a double tap cannot send two saves or close the dialog mid-request.
        /// </summary>
        private bool bloqueado;
        private string callingEstado;

        private Context ctx;

        public DialogCambioCita()
        {
            lMotivosCambioCita = new List<Motivo>();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
            ctx = this.Activity;
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);

            var v = inflater.Inflate(Resource.Layout.DialogCambioCita, container, true);

            progress = (ProgressBar)v.FindViewById(Resource.Id.progressCambioCita);
            spCSMotivo = (Spinner)v.FindViewById(Resource.Id.spCSMotivo);
            etObservacionesCambioCita = (EditText)v.FindViewById(Resource.Id.etObservacionesCambioCita);
            pickDateCambioCita = (Button)v.FindViewById(Resource.Id.pickDateCambioCita);

            date = DateTime.Now;
            pickDateCambioCita.Text = date.ToString("dd/MM/yyyy");
            // Opens a separate date picker fragment; the picked date comes back through
            // SetSelectedDate.
            pickDateCambioCita.Click += (a, b) =>
            {
                DialogFragment dialog = null;
                var transaction = Activity.FragmentManager.BeginTransaction();
                dialog = new DatePickerDialogFragment("Detalle servicio");
                dialog.Show(transaction, dialog.Tag);
            };


            spHoraCambioCita = (Spinner)v.FindViewById(Resource.Id.spHoraCambioCita);

            btCSAceptar = (Button)v.FindViewById(Resource.Id.btCSAceptar);
            // The flag is set before the await and cleared after it, so further taps are ignored
            // until GuardarCambioCita finishes.
            btCSAceptar.Click += async (sender, e) =>
            {
                if (!bloqueado)
                {
                    bloqueado = true;
                    await GuardarCambioCita();
                    bloqueado = false;
                }
            };

            // Not awaited: it sets bloqueado itself and fills both spinner adapters when the
            // service answers.
            DummyRellenarDatosMotivoCambioCita();

            btCSCancelar = (Button)v.FindViewById(Resource.Id.btCSCancelar);
            btCSCancelar.Click += ButtonDismissClick;

            return v;
        }

        /// <summary>
        /// Updates the field and the button text together, because GuardarCambioCita reads the date
        /// from the button text.
        /// </summary>
        public void SetSelectedDate(DateTime selectedDate)
        {
            date = selectedDate;
            pickDateCambioCita.Text = date.ToString("dd/MM/yyyy");
        }

        public override void OnResume()
        {
            // The window size is fixed here on every resume. Cancelable is turned off, so only the
            // Cancel button or a successful save closes the dialog.
            Dialog.Window.SetLayout(700, 900);
            Dialog.Window.SetGravity(GravityFlags.Center);
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            SetStyle(DialogFragmentStyle.NoFrame, Android.Resource.Style.Theme);
            Dialog.SetCancelable(false);
            base.OnResume();
        }

        void ButtonDismissClick(object sender, EventArgs e)
        {
            // Ignored while loading or saving, so the dialog stays open until the request
            // completes.
            if(!bloqueado)
                Dismiss();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                // Pairs with the subscription in OnCreateView.
                btCSCancelar.Click -= ButtonDismissClick;
            }
        }

        // ##########################################################

        private int validarDatosCambioCita()
        {

            // Returns 0 when everything is valid and 1–4 for the first missing item, in the order
            // reason, notes, date, slot. The caller only compares against 0.
            if (spCSMotivo.SelectedItem == null)
                return 1;

            // The selected item is used as an index into lMotivosCambioCita, so the adapter and
            // the list must stay in the same order.
            int posicionMotivoSeleccionado = (int)spCSMotivo.SelectedItem;
            motivoSel = lMotivosCambioCita[posicionMotivoSeleccionado];
            // Reason code "99" is the only one that needs observations; an empty text box with it
            // gives 2.
            if (motivoSel.CodigoMotivo == "99" && string.IsNullOrEmpty(etObservacionesCambioCita.Text))
                return 2;

            if (string.IsNullOrEmpty(pickDateCambioCita.Text))
                return 3;

            if (spHoraCambioCita.SelectedItem == null)
                return 4;

            return 0;
        }

        private async Task GuardarCambioCita()
        {
            // motivoSel is set as a side effect of validation, so the request below depends on
            // validation running first.
            if (validarDatosCambioCita() == 0)
            {

                progress.Visibility = ViewStates.Visible;

                // The date is sent as the dd/MM/yyyy button text and the slot as the spinner
                // item's ToString().
                AltelioResponse respuesta = await Webservices.Webservice.GuardarCambioCita(User.getCurrent().login.Guid, User.getCurrent().selected_Servicio.NumeroServicio, motivoSel.CodigoMotivo, etObservacionesCambioCita.Text, pickDateCambioCita.Text, spHoraCambioCita.SelectedItem.ToString());

                // Resultado 0 means success and closes the dialog. Any other value keeps it open
                // and shows the service's description.
                if (respuesta.Resultado == 0)
                {
                    Util.showDialog(ctx, "Cambiar Cita", "Cita guardada correctamente");
                    Dismiss();
                }
                else
                {
                    Util.showDialog(ctx, "Dialog Motivo Retraso", respuesta.Descripcion);
                }

                progress.Visibility = ViewStates.Invisible;
            }
            else
            {
                Util.showDialog(ctx, "Cambiar Cita", "Debe rellenar todos los datos obligatorios");
            }
        }

        private async Task DummyRellenarDatosMotivoCambioCita()
        {
            // Locks both buttons until the spinners are filled, so a save cannot run against an
            // empty reason list.
            bloqueado = true;
            
            progress.Visibility = ViewStates.Visible;
            lMotivosCambioCita.Clear();
            CambioCitaResponse respuesta = await Webservices.Webservice.CambioCita(User.getCurrent().login.Guid, User.getCurrent().selected_Servicio.NumeroServicio);
            if (respuesta.Resultado == 0)
            {
                // Reasons are added only when both the code and description fields are non-empty;
                // otherwise the spinner stays empty and validation fails.
                if (!string.IsNullOrEmpty(respuesta.CodigoMotivo) && !string.IsNullOrEmpty(respuesta.DescripcionMotivo))
                {
                    // Codes and descriptions are parallel lists joined by 'ý'. Element i of each
                    // forms one reason, so descriptions must have at least as many parts as codes.
                    string[] codigos = respuesta.CodigoMotivo.Split("ý".ToCharArray());
                    string[] descripciones = respuesta.DescripcionMotivo.Split("ý".ToCharArray());
                    // Time slots are separated by 'ü'. The Split here runs only when both reason
                    // fields are present, and a null TramosHorarios leaves the slot array null.
                    lHorasCambioCita = respuesta.TramosHorarios?.Split("ü".ToCharArray());

                    // For example, codes "01ý99" and descriptions "AýB" give two reasons: (01, A)
                    // and (99, B).
                    for (int i = 0; i < codigos.Count(); i++)
                    {
                        Motivo m = new Motivo();
                        m.CodigoMotivo = codigos[i];
                        m.DescripcionMotivo = descripciones[i];
                        lMotivosCambioCita.Add(new Motivo() { CodigoMotivo = codigos[i], DescripcionMotivo = descripciones[i] });
                    }
                }
            }
            else
            {
                Util.showDialog(ctx, "Dialog Motivo Cambio Cita", respuesta.Descripcion);
            }
            // Both adapters are set even after an error response, which leaves the spinners empty.
            spCSMotivo.Adapter = new ListaMotivosAdapter(ctx, lMotivosCambioCita);
            // A missing slot list falls back to an empty list, and the adapter shows the
            // placeholder text.
            spHoraCambioCita.Adapter = new SimpleSpinnerAdapter(ctx, (lHorasCambioCita ?? new string[0]).ToList(), "Seleccione un horario");

            progress.Visibility = ViewStates.Invisible;
            bloqueado = false;
        }
    }
}
