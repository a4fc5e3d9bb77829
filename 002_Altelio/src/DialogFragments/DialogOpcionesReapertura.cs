/*
 * Lets the user pick a reopening option for the selected service from a single combo, in a dialog
 * that can't be cancelled and has no buttons. Picking a valid option stores its code on the
 * current user and starts a background web call that records it. It then dismisses the dialog and
 * raises Dismissed with resultado 0. An invalid pick shows a warning and keeps the dialog open. If
 * the web call reports a nonzero result, its description is shown on the UI thread through the
 * activity saved before dismissal.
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
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Altelio.Utils;

namespace Altelio.DialogFragments
{
    public class DialogOpcionesReapertura : DialogFragment
    {
        /// <summary>
        /// Captured before dismissal so the background call can still reach the activity to show an
        /// error.
        /// </summary>
        private Context ctx;

        private ListEditText spOpcionesReapertura;

        private List<OpcionesReapertura> lstOpcionesReapertura;

        private OpcionesReapertura opcionSeleccionado;

        private bool bloquedo;

        public event DialogEventHandler Dismissed;

        private readonly string CHOOSE_OPTION = "Seleccione un motivo";

        public DialogOpcionesReapertura()
        {

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            return inflater.Inflate(Resource.Layout.dialog_opciones_reapertura, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            spOpcionesReapertura = view.FindViewById<ListEditText>(Resource.Id.spOpcionesReapertura);

            spOpcionesReapertura.ValueChanged += (o, e) => OptionSelected();
            spOpcionesReapertura.Clicked += ListOptionsClicked;

            LoadData();
        }

        public override void OnResume()
        {
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            SetStyle(DialogFragmentStyle.NoFrame, Android.Resource.Style.Theme);
            Dialog.SetCancelable(false);
            base.OnResume();
        }

        private void LoadData()
        {
            lstOpcionesReapertura = User.getCurrent().selected_Servicio.LstopcionesReaperturas;
            UpdateComboState(spOpcionesReapertura, CHOOSE_OPTION, true);
        }

        private void OptionSelected()
        {
            // Looks up by description, and the first match wins if descriptions repeat; with no
            // match this is null and validation fails.
            OpcionesReapertura opcionSeleccionado = lstOpcionesReapertura.FirstOrDefault(val => val.Descripcion.Equals(spOpcionesReapertura.Text));
            this.opcionSeleccionado = opcionSeleccionado;

            // On failure CheckOpcionReaperturaData has already warned the user, and the dialog
            // stays open.
            if (CheckOpcionReaperturaData())
            {
                if (!bloquedo)
                {
                    // Task.Run is not awaited, so the flag is set and cleared within this call and
                    // the web request may still be running when Dismissed fires.
                    bloquedo = true;
                    ctx = this.Context;
                    // Stored on the user before the call starts, so it doesn't depend on the web
                    // result.
                    User.getCurrent().reaperturaOpcionVentana = opcionSeleccionado.Codigo;
                    Task.Run(async () => {
                        await CallHistoCierreGuiado(opcionSeleccionado.Codigo);
                    });
                    bloquedo = false;
                }

                this.Dismiss();
                // Always reports resultado 0; the outcome of the web call reaches the user only
                // through its own message.
                Dismissed(this, new DialogEventArgs { resultado=0});
            }
        }

        private void ListOptionsClicked(object sender, EventArgs e)
        {
            if (lstOpcionesReapertura != null && lstOpcionesReapertura.Count > 0)
            {
                // A null or empty list leaves the combo's items unchanged.
                List<String> listPeones = lstOpcionesReapertura.Select(val => val.Descripcion).ToList();
                spOpcionesReapertura.SetItems(listPeones);
            }
        }

        private void UpdateValue()
        {
            opcionSeleccionado = null;
            UpdateComboState(spOpcionesReapertura, CHOOSE_OPTION, true);
        }

        //UTILS
        private void UpdateSelectedOptionTitle(ListEditText spinner, string title)
        {
            spinner.Text = !string.IsNullOrEmpty(title) ? title : CHOOSE_OPTION;
        }

        private void UpdateComboState(ListEditText spinner, string title, bool enabled)
        {
            UpdateSelectedOptionTitle(spinner, title);
            if (!enabled && title == CHOOSE_OPTION)
            {
                spinner.Alpha = 0.5f;
            }
            else
            {
                spinner.Alpha = 1f;
            }
            spinner.Enabled = enabled;
        }

        private bool CheckOpcionReaperturaData()
        {
            // Also rejects an item whose description equals the placeholder text.
            if (opcionSeleccionado == null || opcionSeleccionado.Descripcion == CHOOSE_OPTION)
            {
                Util.showDialog(this.Context, "", "Seleccione una opción VÁLIDA");
                return false;
            }
            return true;
        }

        private async Task CallHistoCierreGuiado(string option)
        {
            // Sends the login Guid, the selected service number, the fixed value "2" and the
            // chosen code.
            AltelioResponse response = await Webservices.Webservice.HistoCierreGuiado(User.getCurrent().login.Guid, User.getCurrent().selected_Servicio.NumeroServicio, "2", option);
            // A nonzero Resultado is treated as an error, and its Descripcion is shown to the
            // user.
            if (response.Resultado != 0)
            {
                // Runs on a thread-pool thread, so the dialog must be marshalled to the UI thread
                // of the saved activity.
                Activity activity = (Activity)ctx;
                activity.RunOnUiThread(() => Util.showDialog(activity, "Cierre guiado", response.Descripcion));
            }
        }
    }
}
