/*
 * Asks whether the video appraisal succeeded, then asks for a reason from one of two lists on the
 * current user. Only the yes list, when the answer is yes, or the no list, for any other answer,
 * is offered. LoadData leaves the answer empty and the combo disabled. Choosing yes or no clears
 * any picked reason and enables the combo. Opening the combo fills it from the matching list, and
 * picking a value maps its text back to an item. Accept validates both parts, writes the answer
 * and the reason code into the claim being confirmed, and may flag an in-person appraisal. Cancel
 * is hidden and the dialog can't be cancelled, so a valid Accept is the only exit.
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
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Altelio.Utils;
using TorvaRix;

namespace Altelio.DialogFragments
{
    public class DialogEncuestaVideoPeritacion : DialogFragment
    {
        private Context ctx;

        private RadioButton rbSi;
        private RadioButton rbNo;
        private ListEditText spEncuestaVideoPeritacion;
        private Button Aceptar;
        private Button Cancelar;

        /// <summary>
        /// Both lists come from User.getCurrent() in LoadData; videoPeritoConExito decides which
        /// one is used.
        /// </summary>
        private List<Videoperitacion> lstVideoPeritacionSi, lstVideoPeritacionNo;

        /// <summary>
        /// Cleared on every yes/no change, so a code taken from the other list is never kept.
        /// </summary>
        private Videoperitacion opcionSeleccionado;
        /// <summary>
        /// Holds Siniestro.VIDEOPERITO_EXITO_SI or VIDEOPERITO_EXITO_NO, or "" before any answer is
        /// chosen.
        /// </summary>
        private string videoPeritoConExito;

        private readonly string CHOOSE_OPTION = "Seleccione una opción";

        public DialogEncuestaVideoPeritacion()
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            return inflater.Inflate(Resource.Layout.dialog_encuesta_videoperitacion, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            spEncuestaVideoPeritacion = view.FindViewById<ListEditText>(Resource.Id.spEncuestaVideoPeritacion);
            rbSi = view.FindViewById<RadioButton>(Resource.Id.rbSiVideoPeritacion);
            rbNo = view.FindViewById<RadioButton>(Resource.Id.rbNoVideoPeritacion);
            Aceptar = view.FindViewById<Button>(Resource.Id.btnAcceptEncVideoperitacion);
            Cancelar = view.FindViewById<Button>(Resource.Id.btnCancelEncVideoperitacion);

            rbSi.Click += (sender, e) =>
            {
                // Clicking the answer that is already chosen does nothing, so the picked reason
                // survives; only a real change resets it.
                if (videoPeritoConExito != Siniestro.VIDEOPERITO_EXITO_SI)
                {
                    videoPeritoConExito = Siniestro.VIDEOPERITO_EXITO_SI;
                    rbSi.Checked = true;
                    UpdateValue();
                }
            };

            rbNo.Click += (sender, e) =>
            {
                if (videoPeritoConExito != Siniestro.VIDEOPERITO_EXITO_NO)
                {
                    videoPeritoConExito = Siniestro.VIDEOPERITO_EXITO_NO;
                    rbNo.Checked = true;
                    UpdateValue();
                }
            };

            // The combo only reports text, so OptionSelected resolves it back to a list item.
            spEncuestaVideoPeritacion.ValueChanged += (o, e) => OptionSelected();
            spEncuestaVideoPeritacion.Clicked += ListOptionsClicked;

            Aceptar.Click += AceptarClick;

            // Hidden, so the user can't leave without answering.
            Cancelar.Visibility = ViewStates.Gone;
            Cancelar.Click += CancelarClick;

            // Runs after all handlers are wired; it disables the combo until an answer is chosen.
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
            lstVideoPeritacionNo = User.getCurrent().videoPeritacionNo;
            lstVideoPeritacionSi = User.getCurrent().videoPeritacionSi;
            videoPeritoConExito = "";
            // Disabled with the placeholder, which UpdateComboState also dims to half opacity.
            UpdateComboState(spEncuestaVideoPeritacion, CHOOSE_OPTION, false);
        }

        private void OptionSelected()
        {
            // Looks up by description, and the first match wins if descriptions repeat. Any answer
            // other than yes, including "", uses the no list. With no match the result is null,
            // which CheckVideoPeritoData rejects.
            Videoperitacion opcionSeleccionado = (videoPeritoConExito == Siniestro.VIDEOPERITO_EXITO_SI ? lstVideoPeritacionSi : lstVideoPeritacionNo).FirstOrDefault(val => val.Descripcion.Equals(spEncuestaVideoPeritacion.Text));
            this.opcionSeleccionado = opcionSeleccionado;
        }

        private void ListOptionsClicked(object sender, EventArgs e)
        {
            // A null or empty list leaves whatever items the combo already had.
            List<Videoperitacion> lstVideoPeritacion = videoPeritoConExito == Siniestro.VIDEOPERITO_EXITO_SI ? lstVideoPeritacionSi : lstVideoPeritacionNo;
            if (lstVideoPeritacion != null && lstVideoPeritacion.Count > 0)
            {
                List<String> listVid = lstVideoPeritacion.Select(val => val.Descripcion).ToList();
                spEncuestaVideoPeritacion.SetItems(listVid);
            }
        }

        private void UpdateValue()
        {
            opcionSeleccionado = null;
            // Resets the text to the placeholder and enables the combo at full opacity.
            UpdateComboState(spEncuestaVideoPeritacion, CHOOSE_OPTION, true);
        }

        private void AceptarClick(object sender, EventArgs e)
        {
            if (CheckVideoPeritoData())
            {
                bool flag;
                Siniestro currentSiniestro = User.getCurrent().SiniestroEnConfirmacion;
                currentSiniestro.videoPerito.VideoPeritoConExito = videoPeritoConExito;
                // For yes, the code goes into VideoPeritoMotivo and flag is true only for code
                // "02". For no, the code goes into VideoPeritoNoExito, flag is always true and a
                // notice is shown.
                if (videoPeritoConExito.Equals(Siniestro.VIDEOPERITO_EXITO_SI))
                {
                    flag = opcionSeleccionado.Codigo.Equals("02");
                    currentSiniestro.videoPerito.VideoPeritoMotivo = opcionSeleccionado.Codigo;
                    currentSiniestro.videoPerito.VideoPeritoNoExito = "";
                } else
                {
                    flag = true;
                    currentSiniestro.videoPerito.VideoPeritoMotivo = "";
                    currentSiniestro.videoPerito.VideoPeritoNoExito = opcionSeleccionado.Codigo;
                    Util.showDialog(this.Context, "Confirmar siniestro..", "Se procede al envío de perito, finaliza la confirmación de igual manera que realiza actualmente en un siniestro con perito");
                }
                // Example: yes with "02" and solicitar "0" sets solicitar to "1",
                // peritoPresencialPaso2 and buzonConfirmacion. Yes with "01" sets
                // peritoPresencialPaso2 to false and leaves solicitar alone. If solicitar is
                // already "1", peritoPresencialPaso2 is false even when flag is true.
                if (flag && !currentSiniestro.perito.solicitar.Equals("1"))
                {
                    currentSiniestro.peritoPresencialPaso2 = true;
                    currentSiniestro.perito.solicitar = "1";
                    currentSiniestro.buzonConfirmacion = true;
                }
                else
                {
                    currentSiniestro.peritoPresencialPaso2 = false;
                }
                // Reached only after validation passes; otherwise the dialog stays open behind the
                // warning.
                Dismiss();
            }
        }

        /// <summary>
        /// Closes without writing anything to the claim.
        /// </summary>
        private void CancelarClick(object sender, EventArgs e)
        {
            this.Dismiss();
        }

        //UTILS
        private void UpdateSelectedOptionTitle(ListEditText spinner, string title)
        {
            // A null or empty title falls back to the placeholder text.
            spinner.Text = !string.IsNullOrEmpty(title) ? title : CHOOSE_OPTION;
        }

        private void UpdateComboState(ListEditText spinner, string title, bool enabled)
        {
            UpdateSelectedOptionTitle(spinner, title);
            // Dims only when the combo is disabled and shows the placeholder; every other state is
            // fully opaque.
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

        private bool CheckVideoPeritoData()
        {
            // Both an answer and a resolved reason are required; a combo text that matched nothing
            // counts as missing.
            if (string.IsNullOrEmpty(videoPeritoConExito) || opcionSeleccionado == null)
            {
                Util.showDialog(this.Context, "", "Seleccione una opción antes de aceptar");
                return false;
            }
            return true;
        }
    }
}
