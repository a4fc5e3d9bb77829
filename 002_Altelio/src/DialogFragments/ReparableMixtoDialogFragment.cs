/*
 * Collects compensation entries (a description, plus an amount in the multi-entry mode) in a modal
 * dialog and writes them onto the current user's claim under confirmation, then tells the host
 * activity through IOnReparableToMixto. The constructor flag picks the mode. In comment mode only
 * the accept button shows, and it records a description. Otherwise the user adds entries one at a
 * time and then finishes. OnAttach stores the callback that the success paths call, and entries
 * stay in a local list until Finalizar assigns that list to the claim.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using TorvaRix;

namespace Altelio.DialogFragments
{
    public class ReparableMixtoDialogFragment : DialogFragment
    {

        EditText etDescripcion;
        EditText etImporte;
        TextView tvResult;
        TextView tvImporteLabel;
        Button btAnadirOtra;
        Button btAceptar;
        Button btFinalizar;

        IOnReparableToMixto callback;
        /// <summary>
        /// Set once in the constructor. It decides which buttons are shown and which click handlers
        /// are attached, and Dispose reads it again when removing handlers.
        /// </summary>
        bool esTipoIndemnizableComentario;

        /// <summary>
        /// Created only in multi-entry mode and left null in comment mode, where Aceptar writes
        /// straight to the claim's list instead.
        /// </summary>
        List<Indemnizacion> indemnizaciones;

        /// <summary>
        /// {0} receives the number of entries collected so far, so the second successful add shows
        /// "Llevas 2".
        /// </summary>
        const string resultFormat = "Información de indemnización agregada.\nLlevas {0}";

        public string Tag = "Dialog_Reparable_A_Mixto";

        public ReparableMixtoDialogFragment(bool esTipoIndemnizableComentario)
        {
            this.esTipoIndemnizableComentario = esTipoIndemnizableComentario;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Android requires window features to be requested before the dialog's content is
            // added, so this must come before the view is returned.
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);

            View view = inflater.Inflate(Resource.Layout.DialogReparableMixto, container, true);

            btAceptar = view.FindViewById<Button>(Resource.Id.btAceptar);
            tvImporteLabel = view.FindViewById<TextView>(Resource.Id.tvImporteLabel);
            btAnadirOtra = view.FindViewById<Button>(Resource.Id.btAnadirOtra);
            btFinalizar = view.FindViewById<Button>(Resource.Id.btFinalizar);
            etDescripcion = view.FindViewById<EditText>(Resource.Id.etDescripcion);
            etImporte = view.FindViewById<EditText>(Resource.Id.etImporte);
            tvResult = view.FindViewById<TextView>(Resource.Id.tvResult);
            
            // Comment mode hides the amount label and field and both multi-entry buttons, leaving
            // description plus accept.
            if (esTipoIndemnizableComentario)
            {
                btAceptar.Visibility = ViewStates.Visible;
                btAnadirOtra.Visibility = ViewStates.Gone;
                btFinalizar.Visibility = ViewStates.Gone;
                tvImporteLabel.Visibility = ViewStates.Gone;
                etImporte.Visibility = ViewStates.Gone;
                
                btAceptar.Click += Aceptar;
            }
            else
            {
                // A fresh list is created each time the view is built, so entries do not carry
                // over to a new view.
                indemnizaciones = new List<Indemnizacion>();
                btAceptar.Visibility = ViewStates.Gone;

                btAnadirOtra.Click += AnadirOtra;
                btFinalizar.Click += Finalizar;
            }            

            return view;
        }

        /// <summary>
        /// DatosRellenos may commit the pending fields as a last entry before anything is written.
        /// On success the claim and its confirmation data are both marked as changed to mixed
        /// ("1"), the host is notified with true, and the dialog closes.
        /// </summary>
        void Finalizar(object s, EventArgs e)
        {
            if (DatosRellenos())
            {
                User.getCurrent().SiniestroEnConfirmacion.buzonConfirmacion = true;
                User.getCurrent().SiniestroEnConfirmacion.CambioMixto = "1";
                User.getCurrent().DatosConfirmacionSiniestro.BuzonConfirmado = "1";
                User.getCurrent().DatosConfirmacionSiniestro.CambioMixto = "1";
                // Replaces the claim's list, to which DatosRellenos may have just appended the
                // same entry, with the dialog's list.
                User.getCurrent().SiniestroEnConfirmacion.LstIndemnizaciones = indemnizaciones;
                callback.OnReparableToMixto(true);
                Dismiss();
            }
        }

        /// <summary>
        /// Validates the fields and commits them when they form a complete entry. With no entries
        /// yet, any empty field or a description under 10 characters fails with a message in
        /// tvResult. With entries already collected, incomplete fields are ignored. For example,
        /// after one add with blank fields, it returns true without adding anything.
        /// </summary>
        bool DatosRellenos()
        {
            var valor = true;
            // Es el caso que llegan sin rellenar los datos, no se permite finalizar la indemnizacion
            if (indemnizaciones.Count == 0)
            {
                if (etDescripcion.Text.Equals(string.Empty) || etImporte.Text.Equals(string.Empty))
                {
                    tvResult.Text = "Debes rellenar todos los campos";
                    return false;
                }
            } 
            
            // Count() is the LINQ character count. The 10-character minimum matches AnadirOtra and
            // Aceptar.
            if (etDescripcion.Text.Count() >= 10 && !etImporte.Text.Equals(string.Empty))
            {
                var obj = new Indemnizacion()
                {
                    Descripcion = etDescripcion.Text,
                    Importe = etImporte.Text,
                };
                indemnizaciones.Add(obj);
                User.getCurrent().SiniestroEnConfirmacion.LstIndemnizaciones.Add(obj);
                User.getCurrent().SiniestroEnConfirmacion.buzonConfirmacion = true;
                User.getCurrent().SiniestroEnConfirmacion.CambioMixto = "1";
            }
            // En el caso que entren los datos por defecto y no se rellene nada mas o que haya rellenado mal solo el campo de Descripcion
            else 
            {
                if(indemnizaciones.Count == 0 && (etDescripcion.Text.Count() < 10)) // Si no han llegado descripciones y relleno mal
                {
                    tvResult.Text = "Campo Descripción debe tener \n al menos 10 caracteres";
                    return false;
                }
                else if (indemnizaciones.Count == 0 && etImporte.Text.Equals(string.Empty)) // Si no han llegado descripciones y no se ha rellenado el importe
                {
                    tvResult.Text = "Debes rellenar todos los campos";
                    return false; 
                }
            }
            return valor;
        }

        /// <summary>
        /// Adds an entry when the description has at least 10 characters and the amount is
        /// non-empty, shows the running count and clears both fields for the next entry. Otherwise
        /// it reports the first failing rule, checking length before the amount.
        /// </summary>
        void AnadirOtra(object s, EventArgs e)
        {
            if (etDescripcion.Text.Count() >= 10 && !etImporte.Text.Equals(string.Empty))
            {
                var obj = new Indemnizacion()
                {
                    Descripcion = etDescripcion.Text,
                    Importe = etImporte.Text,
                };
                indemnizaciones.Add(obj);
                tvResult.Text = string.Format(resultFormat, indemnizaciones.Count);
                etDescripcion.Text = string.Empty;
                etImporte.Text = string.Empty;
            }
            else if (etDescripcion.Text.Count() < 10)
            {
                tvResult.Text = "El campo Descripción debe tener \nal menos 10 caracteres";
            }
            else if (etImporte.Text.Equals(string.Empty))
            {
                tvResult.Text = "Debes rellenar todos los campos";
            }
        }

        public override void OnResume()
        {
            // The dialog cannot be closed by the back key or by touching outside it, so the claim
            // is not left half-edited by an accidental dismissal.
            Dialog.SetCancelable(false);
            Dialog.SetCanceledOnTouchOutside(false);
            Dialog.Window.SetLayout(LinearLayout.LayoutParams.WrapContent,
                LinearLayout.LayoutParams.WrapContent);
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            SetStyle(DialogFragmentStyle.NoFrame, Android.Resource.Style.Theme);
            
            base.OnResume();
        }

        void ButtonDismissClick(object sender, EventArgs e)
        {
            Dismiss();
        }

        /// <summary>
        /// Comment-mode accept: a description of at least 10 characters goes directly into the
        /// claim's list with no amount. It then sets the same claim flags as Finalizar, notifies
        /// the host and closes the dialog.
        /// </summary>
        void Aceptar(object s, EventArgs e)
        {
            if (etDescripcion.Text.Count() >= 10)
            {
                var obj = new Indemnizacion()
                {
                    Descripcion = etDescripcion.Text,
                };
                User.getCurrent().SiniestroEnConfirmacion.LstIndemnizaciones.Add(obj);
                User.getCurrent().SiniestroEnConfirmacion.buzonConfirmacion = true;
                User.getCurrent().SiniestroEnConfirmacion.CambioMixto = "1";
                callback.OnReparableToMixto(true);
                Dismiss();
            }
            else
                tvResult.Text = "Campo Descripción debe tener \nal menos 10 caracteres";
        }

        #region Disposable
        /// <summary>
        /// After base disposal, removes click handlers from the buttons, choosing which ones by the
        /// same mode flag used in OnCreateView.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                if (esTipoIndemnizableComentario)
                    btAceptar.Click -= ButtonDismissClick;
                else
                {
                    btAnadirOtra.Click -= AnadirOtra;
                    btFinalizar.Click -= Finalizar;
                }
            }
        }
        #endregion

        /// <summary>
        /// The host activity must implement IOnReparableToMixto. A failed cast is rethrown with a
        /// message naming the activity, so the problem surfaces on attach rather than on the first
        /// button press.
        /// </summary>
        public override void OnAttach(Activity activity)
        {
            base.OnAttach(activity);
            try
            {
                this.callback = (IOnReparableToMixto)activity;
            }
            catch (InvalidCastException)
            {
                throw new InvalidCastException(activity + " must implement IOnReparableToMixto");
            }
        }
    }
}
