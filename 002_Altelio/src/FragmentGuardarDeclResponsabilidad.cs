/*
 * Fetches the service's declaration as Base64 page images, lets the user page through them, and
 * collects the professional's signature from FirmaDialogFragment. The signature is then sent back
 * together with the declaration id. LoadData stores idDeclaracion and decodes each page into
 * listaImagenes. MostrarPagina alone moves imagenPos and updates the pager. AgregarFirma is the
 * callback that fills firmaProfesionalBitmap. EnviarDeclaracionFirmada refuses to send until that
 * signature is set, and on success shows a non-cancelable dialog that returns to the service
 * detail.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Altelio.Webservices;

namespace Altelio
{
    /// <summary>
    /// Declaration of responsibility: shows the document the back office generates for the
    /// service, takes the professional's signature and sends the declaration signed.
    /// </summary>
    public class FragmentGuardarDeclResponsabilidad : BaseServicioFragment
    {
        CustomViews.ScaleImageView ivDeclaracion;
        ImageView ivFirmaProfesional;
        TextView tvFirmaProfesional, tvPager;
        ImageButton btAnterior, btSiguiente;
        Button btFirmaProfesional, btEnviar;
        /// <summary>
        /// The pages are kept in server order. The list is empty until LoadData succeeds, so the
        /// pager buttons do nothing before then.
        /// </summary>
        List<Bitmap> listaImagenes = new List<Bitmap>();
        int imagenPos;
        /// <summary>
        /// Taken from the print response and sent back unchanged with the signature.
        /// </summary>
        string idDeclaracion;
        Bitmap firmaProfesionalBitmap;
        /// <summary>
        /// Set while a send is awaiting, so another tap on Enviar does not start a second request.
        /// </summary>
        bool bloqueado;

        public FragmentGuardarDeclResponsabilidad() : base("Declaración responsabilidad", true) { }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.fragment_guardar_decl_responsabilidad, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            context = Activity;
            ivDeclaracion = view.FindViewById<CustomViews.ScaleImageView>(Resource.Id.ivDeclaracion);
            ivFirmaProfesional = view.FindViewById<ImageView>(Resource.Id.ivFirmaProfesional);
            tvFirmaProfesional = view.FindViewById<TextView>(Resource.Id.tvFirmaProfesional);
            tvPager = view.FindViewById<TextView>(Resource.Id.tvPager);
            btAnterior = view.FindViewById<ImageButton>(Resource.Id.btAnterior);
            btSiguiente = view.FindViewById<ImageButton>(Resource.Id.btSiguiente);
            btFirmaProfesional = view.FindViewById<Button>(Resource.Id.btFirmaProfesional);
            btEnviar = view.FindViewById<Button>(Resource.Id.btEnviar);

            // MostrarPagina ignores out-of-range targets, so these handlers need no bounds check.
            btAnterior.Click += (s, e) => MostrarPagina(imagenPos - 1);
            btSiguiente.Click += (s, e) => MostrarPagina(imagenPos + 1);
            // Only the professional signs the declaration.
            btFirmaProfesional.Click += (s, e) =>
            {
                // The dialog reports the signature back through AgregarFirma.
                var fd = new FirmaDialogFragment(context, false);
                fd.Show(Activity.FragmentManager.BeginTransaction(), fd.Tag);
            };
            btEnviar.Click += async (s, e) =>
            {
                if (!bloqueado)
                {
                    bloqueado = true;
                    await EnviarDeclaracionFirmada();
                    bloqueado = false;
                }
            };

            // LoadData is not awaited, so the first page appears when the request returns.
            LoadData();
        }

        async Task LoadData()
        {
            progressBar.Visibility = ViewStates.Visible;
            var res = await Webservice.ImprimirDeclaracionResponsabilidad(User.getCurrent().login.Guid, adj.NumeroServicio, User.getCurrent().num_usuario);
            progressBar.Visibility = ViewStates.Invisible;
            if (res.Resultado != 0)
            {
                Util.showDialog(context, TagName, res.Descripcion);
                return;
            }
            idDeclaracion = res.IdDeclaracionResponsabilidad;
            // Each Base64 string is decoded into a bitmap; for example, three strings in Contenido
            // give pages 1 to 3.
            foreach (string pagina in res.Contenido)
            {
                byte[] ba = Convert.FromBase64String(pagina);
                listaImagenes.Add(BitmapFactory.DecodeByteArray(ba, 0, ba.Length));
            }
            // With no pages, MostrarPagina(0) returns at once and the pager stays empty.
            MostrarPagina(0);
        }

        void MostrarPagina(int pos)
        {
            if (pos < 0 || pos >= listaImagenes.Count) return;
            imagenPos = pos;
            ivDeclaracion.SetImageBitmap(listaImagenes[pos]);
            // Positions are zero-based, so pos 0 of three pages shows "Página 1 de 3".
            tvPager.Text = string.Format("Página {0} de {1}", pos + 1, listaImagenes.Count);
            // The arrows hide at the ends: the back arrow on the first page and the next arrow on
            // the last.
            btAnterior.Visibility = pos > 0 ? ViewStates.Visible : ViewStates.Invisible;
            btSiguiente.Visibility = pos < listaImagenes.Count - 1 ? ViewStates.Visible : ViewStates.Invisible;
        }

        /// <summary>
        /// Called back from the signature dialog, like the other signed documents.
        /// </summary>
        public void AgregarFirma(bool esCliente, Bitmap firma)
        {
            // A client signature is ignored; only the professional's signature is kept for
            // sending.
            if (esCliente) return;
            tvFirmaProfesional.Visibility = ViewStates.Gone;
            ivFirmaProfesional.SetImageBitmap(firma);
            firmaProfesionalBitmap = firma;
        }

        async Task EnviarDeclaracionFirmada()
        {
            if (firmaProfesionalBitmap == null)
            {
                Util.showDialog(context, TagName, "Debe introducir la firma del profesional.");
                return;
            }
            progressBar.Visibility = ViewStates.Visible;
            // Scaled like the professional's signature on the delivery note.
            var firma = Bitmap.CreateScaledBitmap(firmaProfesionalBitmap, 290, 90, false);
            // The signature is scaled to 290 by 90 pixels without filtering. It is sent as Base64
            // of the bytes that FragmentGuardarAlbaran.ImageToByte returns.
            var res = await Webservice.RecepcionDeclaracionResponsabilidadFirmada(User.getCurrent().login.Guid, adj.NumeroServicio, idDeclaracion,
                Base64.EncodeToString(FragmentGuardarAlbaran.ImageToByte(firma), Base64Flags.Default));
            progressBar.Visibility = ViewStates.Invisible;
            if (res.Resultado != 0)
            {
                Util.showDialog(context, TagName, res.Descripcion);
                return;
            }
            var ab = new AlertDialog.Builder(context);
            ab.SetTitle(TagName);
            ab.SetMessage("Se ha enviado correctamente la declaración de responsabilidad firmada");
            ab.SetCancelable(false);
            // The dialog can only be closed through this button, which navigates back to the
            // "Detalle servicio" screen.
            ab.SetPositiveButton("Ir a detalles del servicio", (s, ev) => NavigationCallback.VolverAEstadoAnterior("Detalle servicio", false));
            ab.Show();
        }
    }
}
