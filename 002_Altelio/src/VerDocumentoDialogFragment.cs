/*
 * Asks for the client's identity document type and number for the selected service, checks the
 * number's format for some types, and saves it through the web service. The spinner is filled from
 * a fixed list of six DocumentoAcreditativo entries. ButtonContinuarClick validates and saves,
 * then dismisses the dialog and raises Dismissed with resultado true. Errors appear in a dialog
 * and the form stays open.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using TorvaRix;
using Altelio.Adapters;
using Newtonsoft.Json;
using System.Collections.Generic;
using Microsoft.AppCenter.Crashes;
using Android.Graphics;
using Altelio.Webservices;

namespace Altelio
{
    public class VerDocumentoDialogFragment : DialogFragment
    {
        private Spinner spTiposDocumentos;
        private EditText etDocumento;
        private Button btCerrar;
        private Button btContinuar;
        private Context ctx;
        private List<DocumentoAcreditativo> listaDocumentos;

        public string Tag = "Dialog_Ver_Documento";

        /// <summary>
        /// Raised only after a successful save, with a VerDocumentoDialogEventArgs whose resultado
        /// is true.
        /// </summary>
        public event DialogEventHandler Dismissed;

        public VerDocumentoDialogFragment(Context ctx)
        {
            this.ctx = ctx;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            View rootView = inflater.Inflate(Resource.Layout.layout_ver_documento, container, true);

            btCerrar = rootView.FindViewById<Button>(Resource.Id.btCerrar);
            btContinuar = rootView.FindViewById<Button>(Resource.Id.btContinuar);
            etDocumento = rootView.FindViewById<EditText>(Resource.Id.etDNI);
            spTiposDocumentos = rootView.FindViewById<Spinner>(Resource.Id.sp_tipo_documento);

            btCerrar.Click += ButtonDismissClick;
            btContinuar.Click += ButtonContinuarClick;

            // Order matters because the spinner position indexes straight into this list: position
            // 0 is CIF and position 5 is Empresa Ext.
            listaDocumentos = new List<DocumentoAcreditativo>();
            listaDocumentos.Add(new DocumentoAcreditativo { codigo = "C", descipcion = "CIF", validarFormato = true });
            listaDocumentos.Add(new DocumentoAcreditativo { codigo = "E", descipcion = "Empresa CEE", validarFormato = false });
            listaDocumentos.Add(new DocumentoAcreditativo { codigo = "N", descipcion = "NIF", validarFormato = true });
            listaDocumentos.Add(new DocumentoAcreditativo { codigo = "P", descipcion = "Pasaporte", validarFormato = true });
            listaDocumentos.Add(new DocumentoAcreditativo { codigo = "R", descipcion = "Permiso residencia", validarFormato = true });
            listaDocumentos.Add(new DocumentoAcreditativo { codigo = "X", descipcion = "Empresa Ext", validarFormato = false });

            spTiposDocumentos.Adapter = new SimpleSpinnerAdapterDocumentacion(ctx, listaDocumentos);

            // Prefilled with the service's stored Dni_cliente, or left empty when there is none.
            etDocumento.Text = User.getCurrent().selected_Servicio.Dni_cliente != null ? User.getCurrent().selected_Servicio.Dni_cliente : "";

            return rootView;
        }

        public override void OnResume()
        {
            Dialog.Window.SetLayout(TorvaRixlication.dialogsLayoutParams.Width, TorvaRixlication.dialogsLayoutParams.Height);
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Android.Graphics.Color.Transparent));
            SetStyle(DialogFragmentStyle.NoFrame, Android.Resource.Style.Theme);
            // Not cancelable; it closes only through btCerrar or after a successful save.
            Dialog.SetCancelable(false);
            base.OnResume();
        }

        private async void ButtonContinuarClick(object sender, EventArgs e)
        {
            try
            {
                User user = User.getCurrent();
                // The selected spinner position indexes listaDocumentos; a null entry becomes an
                // error dialog through the catch.
                DocumentoAcreditativo documentoAcreditativo = listaDocumentos[spTiposDocumentos.SelectedItemPosition];
                bool res = true;

                if (documentoAcreditativo == null)
                    throw new ArgumentException("Debe seleccionar un tipo de documento");

                // Types C, N, P and R go through NumeroNif.CompruebaNif, while E and X skip the
                // check and are saved as typed. When the check fails, res is false and the method
                // ends without saving or showing a message.
                if (documentoAcreditativo.codigo.Equals("C") || documentoAcreditativo.codigo.Equals("N")
                        || documentoAcreditativo.codigo.Equals("P")
                        || documentoAcreditativo.codigo.Equals("R"))
                {
                    ValidacionDniResponse val = NumeroNif.CompruebaNif(etDocumento.Text);
                    res = val.EsCorrecto;
                }

                if (res)
                {
                    // Any Resultado other than 0 becomes an exception whose message is shown to
                    // the user.
                    var result = await Webservice.GuardarDocumento(user.login.Guid, user.selected_Servicio.NumeroServicio, documentoAcreditativo.codigo, etDocumento.Text);
                    if (result.Resultado == 0)
                    {
                        // Dismiss runs before the event is raised, so subscribers react while the
                        // dialog is already closing.
                        Dismiss();
                        Dismissed(this, new VerDocumentoDialogEventArgs { resultado = true });
                        return;
                    }
                    throw new ArgumentException("No se ha podido guardar el documento, vuelva a intentarlo");
                }
            }
            catch (Exception exce)
            {
                // Every failure, whether thrown here or by the web call, is shown by its message
                // under the title "Guardar DNI".
                Util.showDialog(ctx, "Guardar DNI", exce.Message.ToString());
            }
        }

        private void ButtonDismissClick(object sender, EventArgs e)
        {
            Dismiss();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                btCerrar.Click -= ButtonDismissClick;
            }
        }

    }

    /// <summary>
    /// Event data for Dismissed; resultado is true when the document was saved.
    /// </summary>
    public class VerDocumentoDialogEventArgs : EventArgs
    {
        public bool resultado { get; set; }
    }
}
