/*
 * Lets the user create or change an appointment for the currently selected service. The date
 * button opens a date picker, the hour spinner is filled from a web service for the chosen date,
 * and accept sends the appointment to the server. A shared blocked flag stops the hour lookup, the
 * submit and the cancel button from overlapping while a request is awaited. Completion reports
 * result 0 on cancel, or result 1 with the mode and appointment on success.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Altelio.Adapters;
using Altelio.Webservices;

namespace Altelio.DialogFragments {
    public class DialogManageAppointment : DialogFragment {
        private TextView tvTitle;
        private EditText etObservations;
        private Button btAccept;
        private Button btCancel;
        private Button pickDate;
        private Spinner spDate;
        private Spinner spHour;
        private ProgressBar progress;
        string[] lHorasCambioCita;

        DateTime selectedDate;

        private List<string> hoursList;
        private string selectedHour;
        /// <summary>
        /// Counts ItemSelected events. While the count is 0 the event is skipped, so the first
        /// selection after construction or after SetSelectedDate never overwrites selectedHour.
        /// </summary>
        private int spHourAux;

        /// <summary>
        /// Sent to the server as-is; GestionCitasServicios also has a success message for mode 3.
        /// </summary>
        private int mode;

        private Cita cita;
        private string gremio;

        /// <summary>
        /// Set around each awaited action so that taps arriving while a request is pending are
        /// ignored; cancel also does nothing while it is set.
        /// </summary>
        private bool blocked;
        private Context ctx;
        

        public event DialogAppointmentEventHandler Completion;

        public DialogManageAppointment(int mode, Cita cita, string gremio) {
            this.mode = mode;
            this.cita = cita;
            this.gremio = gremio;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);
            ctx = Activity;
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            var v = inflater.Inflate(Resource.Layout.dialog_manage_appointment, container, attachToRoot: true);

            tvTitle = v.FindViewById<TextView>(Resource.Id.tvTitle);
            etObservations = v.FindViewById<EditText>(Resource.Id.etObservations);
            pickDate = v.FindViewById<Button>(Resource.Id.pickDate);
            spHour = v.FindViewById<Spinner>(Resource.Id.spHour);
            btAccept = v.FindViewById<Button>(Resource.Id.btAccept);
            btCancel = v.FindViewById<Button>(Resource.Id.btCancel);
            progress = v.FindViewById<ProgressBar>(Resource.Id.progress);

            // MODE == 1 ---> NUEVA CITA
            // MODE == 2 ---> MODIFICAR CITA
            tvTitle.Text = mode == 1 ? "NUEVA CITA" : "MODIFICAR CITA";
            etObservations.Text = cita?.DescripcionCita;
            
            // this code either show the cita's date or the actual date at the moment of the creation of the dialog
            if (cita != null && !string.IsNullOrEmpty(cita.FechaCita)) {
                // FechaCita must be exactly in dd/MM/yyyy form, otherwise ParseExact throws a
                // FormatException.
                selectedDate = DateTime.ParseExact(cita.FechaCita, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                pickDate.Text = cita.FechaCita;
            } else {
                selectedDate = DateTime.Now;
                pickDate.Text = selectedDate.ToString("dd/MM/yyyy");
            }

            // this opens the select date fragment when pickDate is clicked
            pickDate.Click += (sender, args) => {
                DialogFragment newFragment = null;
                FragmentTransaction transaction = Activity.FragmentManager.BeginTransaction();
                newFragment = new DatePickerDialogFragment("Citas de Servicio", null, null);
                newFragment.Show(transaction, newFragment.Tag);
            };

            // this code shows the cita's hour in the spinner, if there is one
            if (cita != null && !string.IsNullOrEmpty(cita.HoraCita)) {
                // GestionCitasServicios saves the hour with a leading "De ", so stripping it
                // recovers the spinner text. The spinner holds only this one entry until the hours
                // are fetched.
                string h = cita.HoraCita.Replace("De ", "");
                selectedHour = h;
                spHour.Adapter = new SimpleSpinnerAdapter(ctx, new List<string> { selectedHour });
            }

            // this listener is triggered when spHour is clicked (with a touch event)
            spHour.Touch += async (a, b) => {
                // Each touch fetches the hours for selectedDate again, unless a fetch or submit is
                // already running.
                if (!blocked) {
                    blocked = true;
                    await ListarFranjasHorarias();
                    blocked = false;
                }
            };

            // this listener is triggered everytime spHour item changes
            spHour.ItemSelected += SpHourOnItemSelected;

            // aceptar button
            btAccept.Click += async (sender, e) => {
                if (!blocked) {
                    blocked = true;
                    if (CheckFields()) //Compruebo que la Fecha y la Hora no son vacias
                    {
                        await GestionCitasServicios();
                    }
                    blocked = false;
                }
            };

            // cancelar button
            btCancel.Click += ButtonDismissClick;
            return v;
        }

        // sets the dialog gravity and background
        public override void OnResume() {
            Dialog.Window.SetGravity(GravityFlags.Center);
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            SetStyle(DialogFragmentStyle.NoFrame, Android.Resource.Style.Theme);
            Dialog.SetCancelable(false);
            base.OnResume();
        }

        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
            if (disposing) {
                btCancel.Click -= ButtonDismissClick;
                spHour.ItemSelected -= SpHourOnItemSelected;
            }
        }

        /// <summary>
        /// A new date invalidates the hour. selectedHour and the counter are reset, and the spinner
        /// gets an empty placeholder, so CheckFields refuses to submit until hours are fetched for
        /// the new date.
        /// </summary>
        public void SetSelectedDate(DateTime selectedDate) {
            this.selectedDate = selectedDate;
            pickDate.Text = selectedDate.ToString("dd/MM/yyyy");

            selectedHour = string.Empty;
            spHourAux = 0;

            spHour.Adapter = new SimpleSpinnerAdapter(ctx, string.Empty);
        }

        private void SpHourOnItemSelected(object sender, AdapterView.ItemSelectedEventArgs itemSelectedEventArgs) {
            // Example: after SetSelectedDate the counter is 0, so the placeholder's selection only
            // raises it to 1. Once the hour list has loaded, selecting position 2 sets
            // selectedHour to hoursList[2].
            if (hoursList != null && spHourAux > 0)
                selectedHour = hoursList[itemSelectedEventArgs.Position];

            spHourAux++;
        }

        private async void BtnAcceptClicked(object sender, EventArgs e) {
        }

        private void ButtonDismissClick(object sender, EventArgs e) {
            if (!blocked) {
                Dismiss();
                // Raised after dismissing with result 0, so subscribers can tell a cancel apart
                // from a save, which reports result 1.
                Completion.Invoke(sender, new DialogAppointmentEventArgs { result = 0 });
            }
        }

        private bool CheckFields() {
            // The empty placeholder put in the spinner when a date is picked counts as no hour.
            if (string.IsNullOrEmpty(pickDate.Text) || string.IsNullOrEmpty(spHour.SelectedItem?.ToString())) {
                Util.showDialog(ctx, "Cita", "La fecha y hora son obligatorias");
                return false;
            }
            return true;
        }

        private async Task ListarFranjasHorarias() {
            progress.Visibility = ViewStates.Visible;
            Servicio servicio = User.getCurrent().selected_Servicio;
            // The service is given a two-digit year with dashes, unlike the dd/MM/yyyy shown on
            // the button.
            string strFecha = selectedDate.ToString("dd-MM-yy");

            ListarFranjasHorariasResponse r = await Webservice.ListarFranjasHorarias(User.getCurrent().login.Guid, 
                servicio.NumeroServicio, strFecha, gremio);
            progress.Visibility = ViewStates.Invisible;
            if (r.Resultado == 0) {
                hoursList = r.ListaFranjasHorarias;
                var adapter = new SimpleSpinnerAdapter(ctx, r.ListaFranjasHorarias);
                spHour.Adapter = adapter;

                // Reopens the spinner so the user can pick from the new list at once. On failure
                // the old adapter stays and the server's description is shown.
                spHour.PerformClick();
            } else
                Util.showDialog(ctx, "Cita", r.Descripcion);
        }

        private async Task GestionCitasServicios() {
            progress.Visibility = ViewStates.Visible;

            // Otherwise the passed Cita is edited in place, and the caller's object carries the
            // new values even if the request fails.
            if (mode == 1 || cita == null)
                cita = new Cita();

            cita.DescripcionCita = etObservations.Text ?? "";
            cita.FechaCita = pickDate.Text;
            // Reads the spinner's current item rather than selectedHour, and adds the "De " prefix
            // that OnCreateView strips.
            cita.HoraCita = "De " + spHour.SelectedItem.ToString();

            AltelioResponse r = await Webservice.GestionCitasServicios(User.getCurrent().login.Guid, User.getCurrent().selected_Servicio.NumeroServicio, mode, cita);
            
            if (r.Resultado == 0) {
                string msg = "";
                switch (mode) {
                    case 1:
                        msg = "Cita guardada correctamente";
                        break;
                    case 2:
                        msg = "Cita modificada correctamente";
                        break;
                    case 3:
                        msg = "Cita completada correctamente";
                        break;
                }
                Util.showDialog(ctx, "Cita", msg);
                
                Dismiss();
                // Success passes result 1, the mode and the sent Cita. The progress bar is hidden
                // afterwards on both paths.
                Completion.Invoke(this, new DialogAppointmentEventArgs { result = 1,mode=mode,cita=cita});
            } else
                Util.showDialog(ctx, "", r.Descripcion);
            progress.Visibility = ViewStates.Invisible;
        }
    }
}
