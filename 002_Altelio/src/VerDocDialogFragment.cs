/*
 * Shows a document received as a list of Base64-encoded page images, one page at a time, with
 * previous/next arrows and a "Página n de m" label. The constructor keeps the strings,
 * OnCreateView decodes them into bitmaps and calls AsignarData to show the first page, and
 * ControlImagenesAlbaran moves through the rest. Only the close button dismisses the dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using TorvaRix;
using Microsoft.AppCenter.Crashes;
using Android;
using Android.Support.V4.Content;
using Altelio.CustomViews;
using Microsoft.AppCenter.Analytics;
using Altelio.Webservices;

namespace Altelio
{
    public class VerDocDialogFragment : DialogFragment
    {

        private Button btCerrar;
        private Context ctx;
        private ScaleImageView ivAlbaran;
        private ImageButton btAnterior, btSiguiente;
        private TextView tvPager;
        private List<Bitmap> listaImagenes;
        private string pagerFormat = "Página {0} de {1}";
        private int imagenPos;
        private List<string> albaranBase64StringList;

        public string Tag = "Dialog_Ver_Doc";

        /// <summary>
        /// Keeps the strings; decoding waits until the view is created, where a null list would
        /// throw.
        /// </summary>
        public VerDocDialogFragment(Context ctx, List<string> contenido)
        {
            this.ctx = ctx;
            this.albaranBase64StringList = contenido;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            View rootView = inflater.Inflate(Resource.Layout.layout_ver_doc_generico, container, true);

            btCerrar = rootView.FindViewById<Button>(Resource.Id.btCerrar);
            btCerrar.Click += ButtonDismissClick;

            ivAlbaran = rootView.FindViewById<ScaleImageView>(Resource.Id.ivAlbaran);
            btSiguiente = rootView.FindViewById<ImageButton>(Resource.Id.btSiguiente);
            btAnterior = rootView.FindViewById<ImageButton>(Resource.Id.btAnterior);
            tvPager = rootView.FindViewById<TextView>(Resource.Id.tvPager);

            if (listaImagenes == null)
            {
                listaImagenes = new List<Bitmap>();
            }
            // An invalid Base64 string throws FormatException here, before anything is shown.
            foreach (string albaranBase64String in albaranBase64StringList)
            {
                byte[] decodedString = Convert.FromBase64String(albaranBase64String);
                Bitmap decodedByte = BitmapFactory.DecodeByteArray(decodedString, 0, decodedString.Length);
                listaImagenes.Add(decodedByte);
            }
            
            AsignarData();          
            return rootView;
        }

        public override void OnResume()
        {
            // The size comes from the shared dialogsLayoutParams and is applied on every resume,
            // with a transparent background so only the layout draws.
            Dialog.Window.SetLayout(TorvaRixlication.dialogsLayoutParams.Width, TorvaRixlication.dialogsLayoutParams.Height);
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Android.Graphics.Color.Transparent));
            SetStyle(DialogFragmentStyle.NoFrame, Android.Resource.Style.Theme);
            // Not cancelable, so the back key and taps outside do not close it; btCerrar is the
            // only way out.
            Dialog.SetCancelable(false);
            base.OnResume();
        }

        private void ButtonDismissClick(object sender, EventArgs e)
        {
            Dismiss();
        }

        /// <summary>
        /// Detaches the close handler when the fragment is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                btCerrar.Click -= ButtonDismissClick;
            }
        }
        
        /// <summary>
        /// Returns Base64 text of the bitmap's PNG encoding produced by ImageToByte.
        /// </summary>
        private string BitmapToStringBase64(Bitmap image)
        {
            return Base64.EncodeToString(ImageToByte(image), Base64Flags.Default);
        }
        public static byte[] ImageToByte(Bitmap img)
        {
            byte[] byteArray = new byte[0];
            using (MemoryStream stream = new MemoryStream())
            {
                img.Compress(Bitmap.CompressFormat.Png, 100, stream);
                stream.Close();
                byteArray = stream.ToArray();
            }
            return byteArray;
        }

        /// <summary>
        /// With zero pages the pager and image stay as laid out. With one page the arrows become
        /// invisible but keep their space. With several pages both arrows are shown and wired to
        /// the pager.
        /// </summary>
        private void AsignarData()
        {
            if (listaImagenes.Count > 0)
            {
                tvPager.Visibility = ViewStates.Visible;
                tvPager.Text = string.Format(pagerFormat, "1", listaImagenes.Count);
                ivAlbaran.SetImageBitmap(listaImagenes[0]);
                if (listaImagenes.Count > 1)
                {
                    btAnterior.Visibility = ViewStates.Visible;
                    btSiguiente.Visibility = ViewStates.Visible;
                    btAnterior.Click += ControlImagenesAlbaran;
                    btSiguiente.Click += ControlImagenesAlbaran;
                }
                else
                {
                    btAnterior.Visibility = ViewStates.Invisible;
                    btSiguiente.Visibility = ViewStates.Invisible;
                }
            }
        }

        /// <summary>
        /// imagenPos stays within 0 to Count-1. With 2 pages, "next" from 0 shows "Página 2 de 2"
        /// and further "next" taps are ignored. Any sender other than btSiguiente moves back.
        /// </summary>
        private void ControlImagenesAlbaran(object sender, EventArgs e)
        {
            if ((ImageButton)sender == btSiguiente)
            {
                if (imagenPos < listaImagenes.Count - 1)
                {
                    ivAlbaran.SetImageBitmap(listaImagenes[++imagenPos]);
                    tvPager.Text = string.Format(pagerFormat, imagenPos + 1, listaImagenes.Count);
                }
            }
            else
            {
                if (imagenPos > 0)
                {
                    ivAlbaran.SetImageBitmap(listaImagenes[--imagenPos]);
                    tvPager.Text = string.Format(pagerFormat, imagenPos + 1, listaImagenes.Count);
                }
            }
        }
    }
}
