/*
 * Lets the user pick a reason for finishing the selected service from that service's list, in a
 * dialog that can't be cancelled. Opening the combo fills it with the reasons' descriptions.
 * Picking a value resolves the text back to a reason and enables Accept. Accept raises Completion
 * with the reason's Codigo, and Cancel raises it with "". Both dismiss the dialog before raising
 * the event, so the caller must subscribe to Completion first.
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
using Android.Util;
using Android.Views;
using Android.Widget;
using Altelio.Utils;

namespace Altelio.DialogFragments
{
    public class DialogMotivoFinalizacion : DialogFragment
    {
        private Context ctx;

        private ListEditText spMotivosFinalizacion;
        private Button btnAccept;
        private Button btnCancel;

        private List<MotivoFinalizarServicio> lstMotivosFinalizacion;
        /// <summary>
        /// Null until the combo text matches a reason description.
        /// </summary>
        private MotivoFinalizarServicio selectedOption;

        private bool blocked;

        public event DialogEventHandler Completion;

        private readonly string CHOOSE_OPTION = "Seleccione una opción";

        public DialogMotivoFinalizacion()
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            return inflater.Inflate(Resource.Layout.dialog_motivo_fin, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            spMotivosFinalizacion = view.FindViewById<ListEditText>(Resource.Id.spMotivosFinalizacion);
            btnAccept = view.FindViewById<Button>(Resource.Id.btnAcceptMotivoFin);
            btnCancel = view.FindViewById<Button>(Resource.Id.btnCancelMotivoFin);

            spMotivosFinalizacion.ValueChanged += (o, e) => OptionSelected();
            spMotivosFinalizacion.Clicked += ListOptionsClicked;

            // Disabled and dimmed until the first value is picked in the combo.
            btnAccept.Enabled = false;
            btnAccept.Alpha = 0.5f;
            btnAccept.Click += OnAcceptClicked;
            btnCancel.Click += OnCancelClicked;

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
            lstMotivosFinalizacion = User.getCurrent().selected_Servicio.LstmotivosFinalizarServicio;
            // Enabled from the start, since no prior answer is needed here.
            UpdateComboState(spMotivosFinalizacion, CHOOSE_OPTION, true);
        }

        private void OptionSelected()
        {
            // Looks up by description, and the first match wins if descriptions repeat; with no
            // match this is null, but Accept is still enabled below.
            MotivoFinalizarServicio selectedOption = lstMotivosFinalizacion.FirstOrDefault(val => val.Descripcion.Equals(spMotivosFinalizacion.Text));
            this.selectedOption = selectedOption;
            // Enabled once and never disabled again by later picks.
            if (!btnAccept.Enabled)
            {
                btnAccept.Enabled = true;
                btnAccept.Alpha = 1f;
            }

        }

        private void ListOptionsClicked(object sender, EventArgs e)
        {
            // A null or empty list leaves the combo's items unchanged.
            if (lstMotivosFinalizacion != null && lstMotivosFinalizacion.Count > 0)
            {
                List<String> listMotivosFin = lstMotivosFinalizacion.Select(val => val.Descripcion).ToList();
                spMotivosFinalizacion.SetItems(listMotivosFin);
            }
        }

        private void OnAcceptClicked(object sender, EventArgs e)
        {
            Dismiss();
            // Sends the reason's Codigo, or null if the text matched no reason.
            Completion(this, new DialogEventArgs { opcion = selectedOption?.Codigo});
        }

        private void OnCancelClicked(object sender, EventArgs e)
        {
            Dismiss();
            // An empty string marks cancellation, which differs from the null sent by an unmatched
            // Accept.
            Completion(this, new DialogEventArgs { opcion = "" });
        }

        //UTILS
        private void UpdateSelectedOptionTitle(ListEditText spinner, string title)
        {
            spinner.Text = !string.IsNullOrEmpty(title) ? title : CHOOSE_OPTION;
        }

        private void UpdateComboState(ListEditText spinner, string title, bool enabled)
        {
            UpdateSelectedOptionTitle(spinner, title);
            // This dialog always passes enabled as true, so here the combo is always fully opaque.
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

    }
}
