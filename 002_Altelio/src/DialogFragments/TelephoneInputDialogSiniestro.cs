/*
 * Asks for a phone number in a non-cancelable dialog and passes it to the listener given in the
 * constructor: OnUrgente when `urgente` is 1, otherwise OnNoUrgente. The accept button and the
 * keyboard's Send action both go through TeLlamamos. TeLlamamos validates the number, hides the
 * keyboard, calls the listener and closes the dialog; for an invalid number it shows a message and
 * keeps the dialog open. Cancel closes the dialog without calling the listener, and Dispose
 * detaches the handlers.
 */
using System;
using Android.OS;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Content;
using Android.Views.InputMethods;
using Java.Security;

namespace Altelio.DialogFragments
{
    public class TelephoneInputDialogSiniestro : DialogFragment
    {
        /// <summary>
        /// The context passed to the constructor, used for the keyboard service and the error
        /// dialog in place of the fragment's own Context.
        /// </summary>
        private Context Context { get; }
        private Button btnCancelar;
        private Button btnAceptar;
        private EditText etTelefono;
        public IVideoPeritacionTelephoneInputListener Callback { get; set; }
        /// <summary>
        /// Only the value 1 selects the urgent callback; any other number counts as not urgent.
        /// </summary>
        private int Urgente { get; set; }
        private TextView Ayuda { get; set; }
        private string DescAyuda { get; set; }

        public TelephoneInputDialogSiniestro(Context ctx, string DesAyuda, int urgente, IVideoPeritacionTelephoneInputListener callback)
        {
            Context = ctx;
            Urgente = urgente;
            Callback = callback;
            DescAyuda = DesAyuda;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
                                          Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            View v = inflater.Inflate(Resource.Layout.TelephoneInputSiniestro, container, true);

            etTelefono = v.FindViewById<EditText>(Resource.Id.etTelefono);
            etTelefono.EditorAction += EtTelefonoEditorAction;

            btnAceptar = v.FindViewById<Button>(Resource.Id.btonAceptar);
            btnAceptar.Click += BtnAceptarClick;

            btnCancelar = v.FindViewById<Button>(Resource.Id.btonCancelar);
            btnCancelar.Click += ButtonDismissClick;

            Ayuda = v.FindViewById<TextView>(Resource.Id.textViewHelp);
            // The help text comes from the constructor argument.
            Ayuda.Text = DescAyuda;

            return v;
        }

        private void BtnAceptarClick(object sender, EventArgs e)
        {
            TeLlamamos();
        }

        private void TeLlamamos()
        {
            if (NumeroValido())
            {
                InputMethodManager imm = (InputMethodManager)Context.GetSystemService(Context.InputMethodService);
                // The keyboard is hidden before the listener runs and the dialog closes.
                imm.HideSoftInputFromWindow(etTelefono.WindowToken, HideSoftInputFlags.NotAlways);

                if (Urgente == 1)
                {
                    Callback.OnUrgente(etTelefono.Text);
                }
                else
                {
                    Callback.OnNoUrgente(etTelefono.Text);
                }
                Dismiss();
            }
            else
            {
                Util.showDialog(Context, "Videoperitación",
                    "El número de teléfono introducido no es válido, por favor, introduzca un número de teléfono válido dentro del territorio español");
            }
        }

        private bool NumeroValido()
        {
            String telefono = etTelefono.Text;
            // Requires exactly nine characters that match Android's phone pattern; "612345678"
            // passes, while "+34612345678" fails on length.
            return telefono.Length == 9 && Android.Util.Patterns.Phone.Matcher(telefono).Matches();
        }

        private void EtTelefonoEditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            // Marking the event unhandled lets the default editor processing continue, also after
            // Send.
            e.Handled = false;
            // Has pulsado enviar
            if (e.ActionId == ImeAction.Send)
            {
                TeLlamamos();
            }
        }

        public override void OnResume()
        {
            Dialog.SetCancelable(false);
            // Unlike the QR pop-up, this window wraps its content instead of taking a fraction of
            // the screen.
            Dialog.Window.SetLayout(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));

            SetStyle(Android.App.DialogFragmentStyle.NoFrame, Android.Resource.Style.Theme);
            base.OnResume();
        }

        private void ButtonDismissClick(object sender, EventArgs e)
        {
            Dismiss();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // The handlers are detached only on explicit disposal, not when the dialog is merely
            // dismissed.
            if (disposing)
            {
                btnCancelar.Click -= ButtonDismissClick;
                etTelefono.EditorAction -= EtTelefonoEditorAction;
                btnAceptar.Click -= BtnAceptarClick;
            }
        }
    }
}
