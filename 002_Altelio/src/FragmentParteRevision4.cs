/*
 * Edits the last page of a revision report, which holds four observation text fields and one
 * combustion-report photo, and sends it to a web service. OnResume copies the report kept in
 * User.getCurrent().DatosParteRevision into the views. Saving, finishing or going back first
 * copies the views back with guardarDatos, then serializes that shared report through
 * ParteRevisionWS. The save paths send action "0" and finishing sends "1". The photo button lets
 * the user pick the camera or the gallery, asking for runtime permissions first on API 23 and
 * above. OnActivityResult then scales, JPEG-encodes and base64-encodes the image for UploadFoto,
 * which stores the returned URL in urlFoto for the next guardarDatos.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

using Newtonsoft.Json;
using Altelio.Webservices;

using Environment = Android.OS.Environment;

namespace Altelio
{
    public class FragmentParteRevision4 : BaseServicioFragment
    {
        /// <summary>
        /// Filled with the service number and contInformeCombustion in TakeAPicture; for example,
        /// service "123" and counter 0 give "68_123_0".
        /// </summary>
        private const string FILE_NAME_FORMAT = "68_{0}_{1}";
        /// <summary>
        /// Copied into cod when the combustion button starts a photo.
        /// </summary>
        public const int CODIGO_FOTO_INFORME_COMBUSTION_REQUEST = 0;

        /// <summary>
        /// Request codes for RequestPermissions; OnRequestPermissionsResult uses them to recover
        /// both the source (camera or storage) and whether a video was asked for.
        /// </summary>
        private const int RequestCamaraFotoId = 0;
        private const int RequestCamaraVideoId = 1;
        private const int RequestStorageFotoId = 2;
        private const int RequestStorageVideoId = 3;
        readonly string[] PermissionsCamara =
        {
            Android.Manifest.Permission.Camera
        };
        /// <summary>
        /// Holds both the storage permissions used below API 33 and the media permissions used from
        /// API 33, and every check here accepts either group.
        /// </summary>
        readonly string[] PermissionsStorage =
        {
            Android.Manifest.Permission.ReadExternalStorage,
            Android.Manifest.Permission.WriteExternalStorage,
            Android.Manifest.Permission.ReadMediaImages,
            Android.Manifest.Permission.ReadMediaVideo,
        };
        /// <summary>
        /// Requested when neither camera nor storage counts as granted, so the user sees a single
        /// prompt.
        /// </summary>
        readonly string[] PermissionsCamaraStorage =
        {
            Android.Manifest.Permission.Camera,
            Android.Manifest.Permission.ReadExternalStorage,
            Android.Manifest.Permission.WriteExternalStorage,
            Android.Manifest.Permission.ReadMediaImages,
            Android.Manifest.Permission.ReadMediaVideo
        };

        TextView tvFotoLabel;
        EditText etObservacionesProfesional, etObservacionesCliente, etNumEmpresaInstaladorPR, etCategoriaPR;
        Button btGuardar, btFinalizar, btInformeCombustion;
        LinearLayout llVideoPeritacion;

        /// <summary>
        /// Set only in loadData from the shared report, and dereferenced by guardarDatos, so every
        /// save relies on loadData having run.
        /// </summary>
        ObservacionesParteRevision observacionesDatos;
        /// <summary>
        /// Comes from FotoParteRevision and is replaced by the URL a successful upload returns. It
        /// reaches the shared report only on the next guardarDatos.
        /// </summary>
        String urlFoto;

        /// <summary>
        /// Set in TakeAPicture before the chooser opens; UploadFoto uses it as the image name, both
        /// online and in the offline sync record.
        /// </summary>
        private string fotoNameFormat = "";
        /// <summary>
        /// Passed unchanged, together with tipo, to UploadImage and to insertarDataSinSincro.
        /// </summary>
        private string cuando = "3";
        private string tipo = "1";
        private int contInformeCombustion;
        private int cod = 0;

        /// <summary>
        /// The same title string is the state that OnActivityResult navigates to when it receives
        /// request code 9.
        /// </summary>
        public FragmentParteRevision4() : base("Parte Revision....", true)
        {
            this.TagName = "Parte Revision....";
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            StrictMode.SetVmPolicy(new StrictMode.VmPolicy.Builder().Build());
            base.OnActivityCreated(savedInstanceState);
            // Keeps this instance across configuration changes, so fields such as fotoNameFormat
            // and urlFoto survive while the camera activity is in front.
            RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.parte_revision_4, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            actividad = this.Activity;
            iniciarControles(view);
        }

        public override void OnResume()
        {
            base.OnResume();
            // When the user's Navegando flag is set, the views are not reloaded from the shared
            // report and keep their current contents.
            if (!User.getCurrent().Navegando)
            {
                Util.showMemoryLog(this.Tag);
                loadData();
            }
            // Attached here and detached in OnPause so that each visible period has exactly one
            // handler; without the removal, every resume would add another and one tap would open
            // several dialogs.
            this.btInformeCombustion.Click += TakeAPicture;
        }

        public override void OnPause()
        {
            base.OnPause();
            this.btInformeCombustion.Click -= TakeAPicture;
        }

        public override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // A cancelled camera or picker returns here without decoding anything, so a file the
            // camera never wrote is not read.
            if (Result.Canceled.Equals(resultCode))
                return;
            // Neither start call in this class uses code 9, which both use 0; a result with code 9
            // navigates back to this state instead of being treated as an image.
            if (requestCode == 9)
            {
                NavigationCallback.IrAEstado("Parte Revision....", true, false);
                return;
            }
            // A gallery pick returns a content URI in data.Data. A camera capture with ExtraOutput
            // leaves it empty, so the else branch reads App._file. If a picked URI cannot be
            // decoded, nothing is uploaded.
            Android.Net.Uri uri = data == null ? null : data.Data;

            if (uri != null)
            {
                var galleryBitmap = Android.Provider.MediaStore.Images.Media.GetBitmap(Activity.ContentResolver, uri);
                if (galleryBitmap != null)
                {
                    float ratio = 0;
                    Bitmap cogido;

                    // The ratio is the larger of width/1000 and height/1000, so the longer side
                    // becomes 1000 px and the aspect ratio is kept. For example, 4000x3000 gives
                    // ratio 4 and 1000x750, and 1200x800 gives ratio 1.2 and 1000x667 after
                    // Convert.ToInt32 rounds 666.67.
                    if (galleryBitmap.Width > 1000 || galleryBitmap.Height > 1000)
                    {
                        ratio = galleryBitmap.Width / 1000f;

                        var aux = galleryBitmap.Height / 1000f;

                        if (aux > ratio) ratio = aux;

                        cogido = Bitmap.CreateScaledBitmap(galleryBitmap, Convert.ToInt32(galleryBitmap.Width / ratio), Convert.ToInt32(galleryBitmap.Height / ratio), false);
                        // Only the original is recycled, and only after the scaled copy exists; in
                        // the else branch the same bitmap is still needed for upload.
                        galleryBitmap.Recycle();
                    }
                    else
                    {
                        cogido = galleryBitmap;
                    }

                    // Compression and the upload run off the UI thread. The progress bar is
                    // switched through RunOnUiThread because views may only be touched from the UI
                    // thread. A failure is logged, and the bar is hidden either way.
                    Task.Run(async () => {
                        Activity.RunOnUiThread(() => { this.pbar.Visibility = ViewStates.Visible; });
                        try
                        {
                            MemoryStream ms = new MemoryStream();
                            // Constantes.QUALITY_IMAGE is the JPEG quality passed to Compress,
                            // which takes values from 0 to 100.
                            cogido.Compress(Bitmap.CompressFormat.Jpeg, Constantes.QUALITY_IMAGE, ms);
                            byte[] b = ms.ToArray();
                            string base64String = Convert.ToBase64String(b, 0, b.Length);
                            await UploadFoto(base64String);
                        }
                        catch (Exception ex)
                        {
                            Android.Util.Log.Debug(Tag, ex.StackTrace);
                        }

                        Activity.RunOnUiThread(() => { this.pbar.Visibility = ViewStates.Invisible; });
                    });
                    return;
                }
            }
            else
            {
                Bitmap cogido;
                // App._file was set by abrirCamara just before the capture intent started, and the
                // camera wrote the photo to that path.
                var imageFile = Android.Net.Uri.FromFile(App._file);
                var galleryBitmap = Android.Provider.MediaStore.Images.Media.GetBitmap(Activity.ContentResolver, imageFile);
                // Same scaling rule as the gallery branch: the longer side is capped at 1000 px.
                if (galleryBitmap.Width > 1000 || galleryBitmap.Height > 1000)
                {
                    var ratio = galleryBitmap.Width / 1000f;

                    var aux = galleryBitmap.Height / 1000f;

                    if (aux > ratio) ratio = aux;

                    cogido = Bitmap.CreateScaledBitmap(galleryBitmap, Convert.ToInt32(galleryBitmap.Width / ratio), Convert.ToInt32(galleryBitmap.Height / ratio), false);
                    galleryBitmap.Recycle();
                }
                else
                {
                    cogido = galleryBitmap;
                }

                // Same background encode-and-upload sequence as the gallery branch.
                Task.Run(async () => {
                    Activity.RunOnUiThread(() => { this.pbar.Visibility = ViewStates.Visible; });
                    try
                    {
                        MemoryStream ms = new MemoryStream();
                        cogido.Compress(Bitmap.CompressFormat.Jpeg, Constantes.QUALITY_IMAGE, ms);
                        byte[] b = ms.ToArray();
                        string base64String = Convert.ToBase64String(b, 0, b.Length);
                        await UploadFoto(base64String);
                    }
                    catch (Exception ex)
                    {
                        Android.Util.Log.Debug(Tag, ex.StackTrace);
                    }
                    Activity.RunOnUiThread(() => { this.pbar.Visibility = ViewStates.Invisible; });
                });
            }
        }

        /// <summary>
        /// Leaves the screen only when guardarYVolver returns true, meaning the save produced no
        /// message; otherwise the user stays on this page.
        /// </summary>
        public override async void backFragment()
        {
            if (await guardarYVolver())
                base.backFragment();
        }

        void iniciarControles(View view)
        {
            btFinalizar = view.FindViewById<Button>(Resource.Id.btFinalizar);
            btGuardar = view.FindViewById<Button>(Resource.Id.btGuardar);
            btInformeCombustion = view.FindViewById<Button>(Resource.Id.btInformeCombustion);
            tvFotoLabel = view.FindViewById<TextView>(Resource.Id.tvFotoLabel);
            etObservacionesProfesional = view.FindViewById<EditText>(Resource.Id.etObservacionesProfesional);
            etObservacionesCliente = view.FindViewById<EditText>(Resource.Id.etObservacionesCliente);
            etNumEmpresaInstaladorPR = view.FindViewById<EditText>(Resource.Id.etNumEmpresaInstaladorPR);
            etCategoriaPR = view.FindViewById<EditText>(Resource.Id.etCategoriaPR);

            llVideoPeritacion = view.FindViewById<LinearLayout>(Resource.Id.llVideoPeritacion);
            // The video-appraisal section is shown only when the selected service has
            // EsVideoPerito equal to 1.
            llVideoPeritacion.Visibility = User.getCurrent().selected_Servicio.EsVideoPerito.Equals(1) ? ViewStates.Visible : ViewStates.Gone;

            // Finishing is offered only when the repair state is 2; in any other state only saving
            // is possible.
            if (detalleServicio.EstadoReparacion != 2)
            {
                btFinalizar.Visibility = ViewStates.Gone;
            }

            // Handlers are attached once per created view. The async methods' tasks are discarded,
            // so each one catches its own exceptions.
            btFinalizar.Click += delegate
            {
                finalizarParteRevision();
            };

            btGuardar.Click += delegate
            {
                guardarYContinuar();
            };
        }

        /// <summary>
        /// Model-to-view copy, the inverse of guardarDatos.
        /// </summary>
        void rellenarDatosVista()
        {
            this.etObservacionesProfesional.Text = observacionesDatos.ObservacionesProfesional;
            this.etObservacionesCliente.Text = observacionesDatos.ObservacionesCliente;
            this.etNumEmpresaInstaladorPR.Text = observacionesDatos.NumEmpresaInstaladora;
            this.etCategoriaPR.Text = observacionesDatos.Categoria;
        }

        /// <summary>
        /// Must run before every web call, because parseToParteRevisionWS reads
        /// User.getCurrent().DatosParteRevision and not the views. Any text typed since the last
        /// call would otherwise not be sent.
        /// </summary>
        void guardarDatos()
        {
            observacionesDatos.ObservacionesProfesional = this.etObservacionesProfesional.Text;
            observacionesDatos.ObservacionesCliente = this.etObservacionesCliente.Text;
            observacionesDatos.NumEmpresaInstaladora = this.etNumEmpresaInstaladorPR.Text;
            observacionesDatos.Categoria = this.etCategoriaPR.Text;

            User.getCurrent().DatosParteRevision.ObservacioneParteRevision = observacionesDatos;
            User.getCurrent().DatosParteRevision.FotoParteRevision = urlFoto;
        }

        /// <summary>
        /// The handler is attached only to btInformeCombustion here. The current text is saved
        /// first so it is kept while the camera or picker activity is in front.
        /// </summary>
        private void TakeAPicture(object sender, EventArgs e)
        {
            if ((((Button)sender).Id == Resource.Id.btInformeCombustion))
            {
                guardarDatos();
                fotoNameFormat = string.Format(FILE_NAME_FORMAT, detalleServicio.NumeroServicio, contInformeCombustion);
                cod = CODIGO_FOTO_INFORME_COMBUSTION_REQUEST;
            }

            // The positive button opens the camera and the neutral button opens the document
            // picker; both pass false, so a photo is requested.
            var builderSingle = new AlertDialog.Builder(this.actividad);
            builderSingle.SetTitle(this.actividad.GetString(Resource.String.seleccionar_imagen_message));

            builderSingle.SetPositiveButton(this.actividad.GetString(Resource.String.ae_fragment_activity_position_camara), (s, ev) =>
            {
                if (!IsThereAnAppToTakePictures())
                {
                    Toast.MakeText(actividad, actividad.GetString(Resource.String.ae_fragment_activity_position_notfoto), ToastLength.Short).Show();
                    return;
                }
                // Below API 23, permissions are granted at install time, so the camera opens
                // without a runtime request.
                if ((int)Android.OS.Build.VERSION.SdkInt < 23) abrirCamara(false);
                else getPermisosCamaraAsync(false);
            });

            builderSingle.SetNeutralButton(this.actividad.GetString(Resource.String.ae_fragment_activity_position_documento), (s, ev) =>
            {
                if ((int)Android.OS.Build.VERSION.SdkInt < 23) seleccionarFileStorage(false);
                else getPermisosStorageAsync(false);
            });
            builderSingle.Create().Show();
        }

        /// <summary>
        /// Queries activities that handle ACTION_IMAGE_CAPTURE; MatchDefaultOnly limits the query
        /// to those that StartActivityForResult could resolve. An empty or null list means there is
        /// no camera app.
        /// </summary>
        private bool IsThereAnAppToTakePictures()
        {
            var intent = new Intent(MediaStore.ActionImageCapture);
            IList<Android.Content.PM.ResolveInfo> availableActivities = this.actividad.PackageManager.QueryIntentActivities(intent, Android.Content.PM.PackageInfoFlags.MatchDefaultOnly);
            return availableActivities != null && availableActivities.Count > 0;
        }

        /// <summary>
        /// Contains no await, so it completes synchronously. Because &amp;&amp; binds tighter than
        /// ||, storage counts as granted with ReadExternalStorage alone, or with both media
        /// permissions; for example, on API 33 with ReadExternalStorage denied but both media
        /// permissions granted, storage is true.
        /// </summary>
        async Task getPermisosCamaraAsync(bool video)
        {
            bool camera = Android.Support.V4.Content.ContextCompat.CheckSelfPermission(this.Context, Android.Manifest.Permission.Camera) == Android.Content.PM.Permission.Granted;
            bool storage = Android.Support.V4.Content.ContextCompat.CheckSelfPermission(this.Context, Android.Manifest.Permission.ReadExternalStorage) == Android.Content.PM.Permission.Granted ||
                           Android.Support.V4.Content.ContextCompat.CheckSelfPermission(this.Context, Android.Manifest.Permission.ReadMediaImages) == Android.Content.PM.Permission.Granted && Android.Support.V4.Content.ContextCompat.CheckSelfPermission(this.Context, Android.Manifest.Permission.ReadMediaVideo) == Android.Content.PM.Permission.Granted;

            if (camera && storage)
            {
                abrirCamara(video);
            }
            else
            {
                string[] requestedPermissions = null;
                // Asks only for what is missing: all five permissions, only the camera, or only
                // the storage list.
                if (!camera && !storage)
                {
                    requestedPermissions = PermissionsCamaraStorage;
                }
                else if (!camera)
                {
                    requestedPermissions = PermissionsCamara;
                }
                else
                {
                    requestedPermissions = PermissionsStorage;
                }

                // The answer comes back through OnRequestPermissionsResult, and the request code
                // carries the video flag.
                RequestPermissions(requestedPermissions, video ? RequestCamaraVideoId : RequestCamaraFotoId);
            }
        }

        /// <summary>
        /// Same storage test as getPermisosCamaraAsync; if the test fails, the chosen request code
        /// records photo or video.
        /// </summary>
        async Task getPermisosStorageAsync(bool video)
        {
            if (Android.Support.V4.Content.ContextCompat.CheckSelfPermission(this.Context, Android.Manifest.Permission.ReadExternalStorage) == Android.Content.PM.Permission.Granted ||
                 Android.Support.V4.Content.ContextCompat.CheckSelfPermission(this.Context, Android.Manifest.Permission.ReadMediaImages) == Android.Content.PM.Permission.Granted && Android.Support.V4.Content.ContextCompat.CheckSelfPermission(this.Context, Android.Manifest.Permission.ReadMediaVideo) == Android.Content.PM.Permission.Granted)
            {
                seleccionarFileStorage(video);
            }
            else
            {
                if (video)
                {
                    RequestPermissions(PermissionsStorage, RequestStorageVideoId);
                }
                else
                {
                    RequestPermissions(PermissionsStorage, RequestStorageFotoId);
                }
            }
        }

        /// <summary>
        /// The camera branch ignores grantResults and checks the permissions again. Below API 33 it
        /// needs Camera, ReadExternalStorage and WriteExternalStorage, which is more than the
        /// storage test in getPermisosCamaraAsync requires; from API 33 it needs Camera and both
        /// media permissions.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [Android.Runtime.GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            switch (requestCode)
            {
                case RequestCamaraFotoId:
                case RequestCamaraVideoId:
                    bool conceder = false;
                    if ((int)Android.OS.Build.VERSION.SdkInt < 33)
                    {
                        if (ContextCompat.CheckSelfPermission(this.Activity, Android.Manifest.Permission.Camera) == Android.Content.PM.Permission.Granted &&
                           ContextCompat.CheckSelfPermission(this.Activity, Android.Manifest.Permission.ReadExternalStorage) == Android.Content.PM.Permission.Granted &&
                           ContextCompat.CheckSelfPermission(this.Activity, Android.Manifest.Permission.WriteExternalStorage) == Android.Content.PM.Permission.Granted)
                            conceder = true;
                    }
                    else
                    {
                        if (ContextCompat.CheckSelfPermission(this.Activity, Android.Manifest.Permission.Camera) == Android.Content.PM.Permission.Granted &&
                       ContextCompat.CheckSelfPermission(this.Activity, Android.Manifest.Permission.ReadMediaImages) == Android.Content.PM.Permission.Granted &&
                       ContextCompat.CheckSelfPermission(this.Activity, Android.Manifest.Permission.ReadMediaVideo) == Android.Content.PM.Permission.Granted)
                            conceder = true;
                    }

                    if (conceder) abrirCamara(requestCode == RequestCamaraVideoId);
                    else Util.showDialog(Context, GetString(Resource.String.dialog_permiso_denegados_title), GetString(Resource.String.dialog_permiso_denegados_message_camara));
                    break;
                case RequestStorageFotoId:
                case RequestStorageVideoId:
                    // The indexes assume the PermissionsStorage order: 0 is ReadExternalStorage, 2
                    // is ReadMediaImages and 3 is ReadMediaVideo. Reordering that array changes
                    // what this check means. The literal 3 equals RequestStorageVideoId. An
                    // interrupted request gives no results.
                    if (grantResults.Length > 0 && (grantResults[0] == Android.Content.PM.Permission.Granted || grantResults[2] == Android.Content.PM.Permission.Granted && grantResults[3] == Android.Content.PM.Permission.Granted)) seleccionarFileStorage(requestCode == 3);
                    else Util.showDialog(Context, GetString(Resource.String.dialog_permiso_denegados_title), GetString(Resource.String.dialog_permiso_denegados_message_storage));
                    break;
            }
        }

        /// <summary>
        /// For video, the extras cap the recording at 10 seconds and select low quality (0). For a
        /// photo, a new file in App._dir receives the full-size image through ExtraOutput.
        /// </summary>
        void abrirCamara(bool video)
        {
            Intent intent;
            if (video)
            {
                intent = new Intent(MediaStore.ActionVideoCapture);
                intent.PutExtra(MediaStore.ExtraDurationLimit, 10);
                intent.PutExtra(MediaStore.ExtraVideoQuality, 0);
            }
            else
            {
                CreateDirectoryForPictures();

                // Naming the file after DateTime.Now.Ticks, in 100 ns units, gives each capture
                // its own file, and App._file keeps the path for OnActivityResult.
                App._file = new Java.IO.File(App._dir, string.Format("captura_{0}.jpg", System.DateTime.Now.Ticks));

                intent = new Intent(Android.Provider.MediaStore.ActionImageCapture);
                intent.PutExtra(Android.Provider.MediaStore.ExtraOutput, Android.Net.Uri.FromFile(App._file));
            }
            // Both the camera and the picker use request code 0; OnActivityResult tells them apart
            // by whether data.Data is set.
            StartActivityForResult(intent, 0);
        }

        /// <summary>
        /// ACTION_PICK filtered by MIME type; the chosen item's content URI arrives in data.Data.
        /// </summary>
        void seleccionarFileStorage(bool video)
        {
            Intent intent;
            if (video)
            {
                intent = new Intent(Intent.ActionPick);
                intent.SetType("video/*");
            }
            else
            {
                intent = new Intent(Intent.ActionPick);
                intent.SetType("image/*");
            }
            StartActivityForResult(intent, 0);
        }

        /// <summary>
        /// Shown for any other origin after a successful finish. When TieneAnomalias trims to "1",
        /// the positive button, labeled with the string resource named no, sends "1", and the
        /// negative button, labeled si, sends "0". Otherwise the report is reported closed and
        /// navigation returns to the closed-service detail.
        /// </summary>
        void finalizarProcedenciaPrimerServicio(GuardarParteRevisionResponse res)
        {
            var builderSingle = new AlertDialog.Builder(this.Activity);
            builderSingle.SetTitle(this.TagName);

            if ((!String.IsNullOrEmpty(res.TieneAnomalias)) && res.TieneAnomalias.Trim().Equals("1"))
            {
                builderSingle.SetMessage(actividad.GetString(Resource.String.parteRevision_msg_anomalias));
                builderSingle.SetPositiveButton(actividad.GetString(Resource.String.no), async (sender, e) =>
                {
                    await enviarRespuestaReparacionInSitu("1");
                });
                builderSingle.SetNegativeButton(actividad.GetString(Resource.String.si), async (sender, e) =>
                {
                    await enviarRespuestaReparacionInSitu("0");
                });
            }
            else
            {
                builderSingle.SetMessage(actividad.GetString(Resource.String.parteRevision_msg_cerrado));
                builderSingle.SetPositiveButton(this.actividad.GetString(Resource.String.ae_fragment_activity_position_cancelar), (s, e) =>
                {
                    NavigationCallback.VolverAEstadoAnterior("Detalle servicio cerrado", false);
                });
            }

            builderSingle.Show();
        }

        /// <summary>
        /// Shows the sent-form message, and its button returns to the closed-service detail.
        /// </summary>
        void finalizarProcedenciaSegundoServicio()
        {
            var builderSingle = new AlertDialog.Builder(this.Activity);
            builderSingle.SetTitle(this.TagName);
            builderSingle.SetMessage(actividad.GetString(Resource.String.correo_form_enviado));

            builderSingle.SetPositiveButton(this.actividad.GetString(Resource.String.ae_fragment_activity_position_cancelar), (s, e) =>
            {
                NavigationCallback.VolverAEstadoAnterior("Detalle servicio cerrado", false);
            });

            builderSingle.Show();
        }

        /// <summary>
        /// Same dialog content and navigation as finalizarProcedenciaSegundoServicio.
        /// </summary>
        void finalizarProcedenciaTercerServicio()
        {
            var builderSingle = new AlertDialog.Builder(this.Activity);
            builderSingle.SetTitle(this.TagName);
            builderSingle.SetMessage(actividad.GetString(Resource.String.correo_form_enviado));

            builderSingle.SetPositiveButton(this.actividad.GetString(Resource.String.ae_fragment_activity_position_cancelar), (s, e) =>
            {
                NavigationCallback.VolverAEstadoAnterior("Detalle servicio cerrado", false);
            });

            builderSingle.Show();
        }

        #region Tareas asincronas
        /// <summary>
        /// Contains no await and runs synchronously on the UI thread from OnResume. If the shared
        /// report is missing, the exception is logged and the views keep their contents; the
        /// progress bar is hidden in both cases.
        /// </summary>
        async Task loadData()
        {
            try
            {
                this.pbar.Visibility = ViewStates.Visible;
                observacionesDatos = User.getCurrent().DatosParteRevision.ObservacioneParteRevision;
                urlFoto = User.getCurrent().DatosParteRevision.FotoParteRevision;
                this.rellenarDatosVista();
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("Error", ex.StackTrace);
            }

            this.Activity.RunOnUiThread(() =>
            {
                this.pbar.Visibility = ViewStates.Gone;
            });
        }

        /// <summary>
        /// bloquedo blocks a second tap while a save is in progress; a blocked tap only hides the
        /// progress bar. The flag is cleared after the result dialog and also in the catch, so a
        /// failure does not leave saving locked.
        /// </summary>
        async Task guardarYContinuar()
        {
            try
            {
                this.pbar.Visibility = ViewStates.Visible;
                if (!bloquedo)
                {
                    bloquedo = true;
                    guardarDatos();
                    // An empty result means success; any other text, whether a server description
                    // or the local error string, is shown as is.
                    string guardadoOK = await guardarParteRevisionWS(urlFoto, "0");

                    if (String.IsNullOrEmpty(guardadoOK))
                    {
                        Util.showDialog(actividad, TagName, actividad.GetString(Resource.String.correo_form_guardado));
                    }
                    else
                    {
                        Util.showDialog(actividad, TagName, guardadoOK);
                    }
                    bloquedo = false;
                }
                else
                    this.pbar.Visibility = ViewStates.Gone;

            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("Error", ex.StackTrace);
                bloquedo = false;
            }
            this.Activity.RunOnUiThread(() =>
            {
                this.pbar.Visibility = ViewStates.Gone;
            });
        }

        /// <summary>
        /// Returns true when no message came back. Unlike guardarYContinuar, it does not use
        /// bloquedo.
        /// </summary>
        public async Task<bool> guardarYVolver()
        {
            string guardarWSOK = String.Empty;
            try
            {
                this.pbar.Visibility = ViewStates.Visible;
                guardarDatos();
                guardarWSOK = await guardarParteRevisionWS(urlFoto, "0");
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("Error", ex.StackTrace);
            }

            this.Activity.RunOnUiThread(() =>
            {
                this.pbar.Visibility = ViewStates.Gone;
            });
            return String.IsNullOrEmpty(guardarWSOK);
        }

        /// <summary>
        /// Sends action "1". On success, origin codes ending in 002 use the second dialog and codes
        /// ending in 003 use the third; any other value, including null, goes to
        /// finalizarProcedenciaPrimerServicio with the response.
        /// </summary>
        async Task finalizarParteRevision()
        {
            this.pbar.Visibility = ViewStates.Visible;
            try
            {
                guardarDatos();
                var parteRevisionSend = new ParteRevisionWS();
                parteRevisionSend.parseToParteRevisionWS(User.getCurrent().DatosParteRevision, "ý");
                var res = await Altelio.Webservices.Webservice.guardarParteRevision(User.getCurrent().login.Guid, detalleServicio.NumeroServicio, parteRevisionSend, "1");
                // A Resultado of 0 means success; any other value shows the server's Descripcion.
                if (res.Resultado == 0)
                {
                    this.pbar.Visibility = ViewStates.Invisible;
                    switch (detalleServicio.IdProcedencia)
                    {
                        case "561002":
                            finalizarProcedenciaSegundoServicio();
                            break;
                        case "561003":
                            finalizarProcedenciaTercerServicio();
                            break;
                        case "581002":
                            finalizarProcedenciaSegundoServicio();
                            break;
                        case "581003":
                            finalizarProcedenciaTercerServicio();
                            break;
                        case "591002":
                            finalizarProcedenciaSegundoServicio();
                            break;
                        case "591003":
                            finalizarProcedenciaTercerServicio();
                            break;
                        default:
                            finalizarProcedenciaPrimerServicio(res);
                            break;
                    }
                }
                else
                {
                    Util.showDialog(actividad, TagName, res.Descripcion);
                }
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("Error finalizarParteRevision", ex.StackTrace);
            }

            this.Activity.RunOnUiThread(() =>
            {
                this.pbar.Visibility = ViewStates.Gone;
            });
        }

        /// <summary>
        /// Sends the in-situ answer to crearAsistencia. On success, "1" selects the message with
        /// assistance and any other value the one without; both are formatted with
        /// NumeroAsistencia, and closing returns to the closed-service detail.
        /// </summary>
        async Task enviarRespuestaReparacionInSitu(string esInsitu)
        {
            try
            {
                this.pbar.Visibility = ViewStates.Visible;

                var resCrearAsistencia = await Altelio.Webservices.Webservice.crearAsistencia(User.getCurrent().login.Guid, detalleServicio.NumeroServicio, esInsitu);
                if (resCrearAsistencia.Resultado == 0)
                {

                    var builderSingle = new AlertDialog.Builder(this.Activity);
                    builderSingle.SetTitle(this.TagName);
                    if (esInsitu.Equals("1"))
                    {
                        builderSingle.SetMessage(string.Format(actividad.GetString(Resource.String.parteRevision_msg_success_asistencia), resCrearAsistencia.NumeroAsistencia));
                    }
                    else
                    {
                        builderSingle.SetMessage(String.Format(actividad.GetString(Resource.String.parteRevision_msg_success_sin_asistencia), resCrearAsistencia.NumeroAsistencia));
                    }

                    builderSingle.SetPositiveButton(this.actividad.GetString(Resource.String.ae_fragment_activity_position_cancelar), (s, e) =>
                    {
                        NavigationCallback.VolverAEstadoAnterior("Detalle servicio cerrado", false);
                    });

                    builderSingle.Show();
                }
                else
                {
                    Util.showDialog(actividad, TagName, resCrearAsistencia.Descripcion);
                }
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("Error", ex.StackTrace);
            }

            this.Activity.RunOnUiThread(() =>
            {
                this.pbar.Visibility = ViewStates.Gone;
            });
        }

        /// <summary>
        /// Runs on the thread started in OnActivityResult, so every dialog is posted through
        /// RunOnUiThread. The photo uploads right away only on Wi-Fi; on any other connection state
        /// the user can upload anyway or store it for later sync.
        /// </summary>
        async Task UploadFoto(string base64String)
        {
            try
            {
                string ext = "jpg";
                var conn = ConnectivityChangeReceiver.status_connection;
                if (conn == ConexionType.WIFI)
                {

                    var res = await Altelio.Webservices.Webservice.UploadImage(base64String, User.getCurrent().login.Guid, detalleServicio.NumeroServicio, fotoNameFormat, "0", "0", cuando, tipo, ext, "");
                    this.Activity.RunOnUiThread(() =>
                    {
                        var dialogMsg = res.Descripcion;

                        // On success, urlFoto changes only when the server returns a non-empty
                        // URL; an empty one keeps the previous photo.
                        if (res.Resultado == 0)
                        {
                            dialogMsg = actividad.GetString(Resource.String.ifc_uploadimage_ok);
                            urlFoto = String.IsNullOrEmpty(res.URLImagen) ? urlFoto : res.URLImagen;
                        }
                        Util.showDialog(actividad, TagName, dialogMsg);
                    });
                }
                else
                {
                    this.Activity.RunOnUiThread(() =>
                    {
                        var builderSingle = new AlertDialog.Builder(actividad);
                        builderSingle.SetTitle(actividad.GetString(Resource.String.accept));

                        builderSingle.SetMessage(actividad.GetString(Resource.String.correo_form_no_red));

                        // This retry runs on the UI thread from the dialog; any exception shows
                        // the network-error dialog instead of being rethrown.
                        builderSingle.SetPositiveButton(actividad.GetString(Resource.String.accept), async (s, ev) =>
                        {
                            try
                            {
                                var res = await Altelio.Webservices.Webservice.UploadImage(base64String, User.getCurrent().login.Guid, detalleServicio.NumeroServicio, fotoNameFormat, "0", "0", cuando, tipo, ext, "");
                                var dialogMsg = res.Descripcion;

                                if (res.Resultado == 0)
                                {
                                    dialogMsg = actividad.GetString(Resource.String.ifc_uploadimage_ok);
                                    urlFoto = String.IsNullOrEmpty(res.URLImagen) ? urlFoto : res.URLImagen;
                                }

                                Util.showDialog(actividad, TagName, dialogMsg);
                            }
                            catch (Exception)
                            {
                                Util.showDialog(actividad, TagName, actividad.GetString(Resource.String.correo_form_error_red));
                            }
                        });

                        // Stores the base64 image, its name and metadata, and the service's origin
                        // for later sync. No confirmation is shown and urlFoto stays unchanged.
                        builderSingle.SetNeutralButton(actividad.GetString(Resource.String.ae_fragment_activity_position_guardar_servicio), (s, ev) =>
                        {
                            Sincronizacion.insertarDataSinSincro(User.getCurrent().login.Guid, detalleServicio.NumeroServicio,
                                "0", "0", fotoNameFormat, cuando,
                                tipo, ext, base64String, detalleServicio.IdProcedencia, "");
                        });
                        builderSingle.Create().Show();
                    });
                }
            }
            catch (Exception)
            {
                // Any exception from the Wi-Fi upload or from building the dialog ends here and
                // shows the network-error message.
                this.Activity.RunOnUiThread(() =>
                {
                    Util.showDialog(actividad, TagName, actividad.GetString(Resource.String.correo_form_error_red));
                });
            }
        }

        /// <summary>
        /// Returns an empty string on success. A non-zero Resultado, or any non-empty Descripcion
        /// even with Resultado 0, returns Descripcion; an exception returns the localized
        /// valoracion_error. For example, Resultado 1 with a null Descripcion returns null, which
        /// the callers' IsNullOrEmpty tests treat as success.
        /// </summary>
        async Task<String> guardarParteRevisionWS(String fotoBase64, String tipoAccion)
        {
            var guardarOK = String.Empty;
            try
            {
                var parteRevisionSend = new ParteRevisionWS();
                parteRevisionSend.parseToParteRevisionWS(User.getCurrent().DatosParteRevision, "ý");
                var res = await Altelio.Webservices.Webservice.guardarParteRevision(User.getCurrent().login.Guid, detalleServicio.NumeroServicio, parteRevisionSend, tipoAccion);
                if (res.Resultado != 0 || !String.IsNullOrEmpty(res.Descripcion))
                {
                    guardarOK = res.Descripcion;
                }

            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("Error", ex.StackTrace);
                guardarOK = GetString(Resource.String.valoracion_error);
            }

            return guardarOK;
        }

        #endregion
    }
}
