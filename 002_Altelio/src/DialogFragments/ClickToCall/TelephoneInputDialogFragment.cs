/*
 * Asks for a phone number in an untitled dialog that cannot be cancelled, and hands the number to
 * the listener once it passes validation. The call button and the keyboard's Send action both go
 * through TeLlamamos. TeLlamamos checks the number and hides the keyboard, then calls OnUrgente or
 * OnNoUrgente according to the constructor's flag. It then dismisses the dialog and runs the
 * optional close action. An invalid number keeps the dialog open and shows a message. The cancel
 * button dismisses and also runs the close action.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Widget;
using Android.App;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Util;

namespace Altelio.DialogFragments.ClickToCall {
    public class TelephoneInputDialogFragment : DialogFragment {

        private Button btnCancelar;
        private Button btnTeLlamamos;
        private EditText etTelefono;
        private Context Context;
        public IC2cTelephoneInputListener Callback { get; set; }
        private bool Urgente { get; set; }

        private Action actionClose;
        /// <summary>
        /// A null callback throws. actionClose may be null and is then skipped on both the success
        /// path and the cancel path.
        /// </summary>
        public TelephoneInputDialogFragment(Context ctx, bool urgente, IC2cTelephoneInputListener callback, Action actionClose = null) {
            if (callback == null)
                throw new Exception("callback can't be null");
            Context = ctx;
            Callback = callback;
            Urgente = urgente;
            this.actionClose = actionClose;
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            var v = inflater.Inflate(Resource.Layout.dialog_c2c_telephone_input, container, attachToRoot: true);
            etTelefono = v.FindViewById<EditText>(Resource.Id.etTelefono);
            etTelefono.EditorAction += EtTelefonoEditorAction;

            btnTeLlamamos = v.FindViewById<Button>(Resource.Id.btTeLlamamos);
            btnTeLlamamos.Click += BtnTeLlamamosClick;

            btnCancelar = v.FindViewById<Button>(Resource.Id.btCancelar);
            btnCancelar.Click += ButtonDismissClick;

            return v;
        }

        private void BtnTeLlamamosClick(object sender, EventArgs e) {
            TeLlamamos();
        }

        private void TeLlamamos() {
            if (NumeroValido()) {
                InputMethodManager imm = (InputMethodManager)Context.GetSystemService(Context.InputMethodService); imm.HideSoftInputFromWindow(etTelefono.WindowToken, HideSoftInputFlags.NotAlways);
                // The field's raw text is passed on, which at this point is exactly nine
                // characters long.
                if (Urgente) 
                    Callback.OnUrgente(etTelefono.Text);
                else
                    Callback.OnNoUrgente(etTelefono.Text);
                Dismiss();
                if (actionClose != null)
                    actionClose();

            } else
                Util.showDialog(Context, "Te llamamos", "El número de teléfono introducido no es válido, por favor, introduzca un número de teléfono válido dentro del territorio español");
        }

        private bool NumeroValido() {
            var telefono = etTelefono.Text;
            // Both tests must hold: exactly nine characters, and a full match of Android's
            // Patterns.Phone expression. For example, 612345678 passes both, while +34612345678
            // fails on length alone (12 characters).
            return telefono.Length == 9 && Patterns.Phone.Matcher(telefono).Matches();
        }
        private void EtTelefonoEditorAction(object sender, TextView.EditorActionEventArgs e) {
            // Handled stays false so the editor action still gets its default processing; only the
            // Send action submits.
            e.Handled = false;

            if (e.ActionId == ImeAction.Send) {
                TeLlamamos();
            }
        }

        public override void OnResume() {
            // With cancelable set to false, back presses and outside taps do not close the dialog,
            // so leaving it goes through the buttons, which run actionClose.
            Dialog.SetCancelable(false);
            Dialog.Window.SetLayout(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));

            SetStyle(DialogFragmentStyle.NoFrame, Android.Resource.Style.Theme);
            base.OnResume();
        }

        private void ButtonDismissClick(object sender, EventArgs e) {
            Dismiss();
            if (actionClose != null)
                actionClose();
        }

        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);

            if (disposing) {
                btnCancelar.Click -= ButtonDismissClick;
                etTelefono.EditorAction -= EtTelefonoEditorAction;
                btnTeLlamamos.Click -= BtnTeLlamamosClick;
                Callback = null;
            }

        }
    }
}
