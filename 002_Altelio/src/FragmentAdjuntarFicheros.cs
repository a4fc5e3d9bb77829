/*
 * Lets a user browse and attach photos, videos and documents for the current user's selected
 * service, inside a tabbed fragment. On first start, LoadData asks the web service for the
 * service's multimedia and sorts it by type code into five lists. AsignarData then binds the
 * counts, the category spinner and the preview handlers, and the spinner drives MostrarFoto or
 * MostrarVideo over the chosen list. Each attach button first stores an upload context in fields:
 * file name, request kind, cuando, tipo, and the video and DNI flags. A dialog then leads through
 * permission checks to the camera or a gallery picker, and OnActivityResult reads those fields
 * back, encodes the result and passes it to UploadFoto. Because the flow spans several callbacks,
 * a second button press before the result arrives replaces the stored context.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Altelio.Adapters;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace Altelio
{
    /// <summary>
    /// Most state lives in fields because the capture flow is split across dialog callbacks,
    /// permission results and activity results. RetainInstance keeps the instance across
    /// configuration changes, so these fields outlive the views that are rebuilt.
    /// </summary>
    public class FragmentAdjuntarFicheros : BaseServicioFragment, ITabMenuFragment
    {
        // Views
        TextView tvFotosAdjuntadas;
        TextView tvVideosAdjuntados;
        TextView lblAdjuntarDocHojaEncargo;
        TextView lblAdjuntarDocPresupuesto;
        TextView lblDeclaracionResponsabilidad;
        Button btAntesReparacion;
        Button btDuranteReparacion;
        Button btDespuesReparacion;
        Button btAdjuntarVideo;
        Button btAdjuntarDocumento;
        Button btAdjuntarDocHojaEncargo;
        Button btAdjuntarDocPresupuesto;
        Button btDeclaracionResponsabilidad;
        Spinner spCategoria { get; set; }
        ImageButton btSiguiente;
        ImageButton btAnterior;
        ImageView ivImagen;
        VideoView ivVideo;
        ProgressBar progressCarga;
        View sobreVideo;
        LinearLayout llVideoPertiacion;
        /// <summary>
        /// Created only by LoadData after a successful listing. Each list keeps the server's order,
        /// which is the order the Anterior and Siguiente buttons walk.
        /// </summary>
        List<Multimedia> fotosDurante { get; set; }
        List<Multimedia> fotosAntes { get; set; }
        List<Multimedia> fotosDespues { get; set; }
        List<Multimedia> documentosServicio { get; set; }
        List<Multimedia> videosServicio { get; set; }

        //Data
        bool _dataLoaded;
        /// <summary>
        /// Captured when the fragment is constructed, from the user returned by User.getCurrent().
        /// </summary>
        User _user { get; set; }
        Servicio _servicio { get; set; }

        //Solicitar permisos a partir de android 6
        readonly string[] PermissionsCamara = { Manifest.Permission.Camera };
        /// <summary>
        /// Holds both the older storage permissions and the media permissions, so one request
        /// covers devices on either side of the API 33 split. OnRequestPermissionsResult reads the
        /// storage results by index in this order.
        /// </summary>
        readonly string[] PermissionsStorage = { Manifest.Permission.ReadExternalStorage, Manifest.Permission.WriteExternalStorage, Manifest.Permission.ReadMediaImages, Manifest.Permission.ReadMediaVideo };
        /// <summary>
        /// Requested when neither camera nor storage access is held.
        /// </summary>
        readonly string[] PermissionsCamaraStorage = { Manifest.Permission.Camera, Manifest.Permission.ReadExternalStorage, Manifest.Permission.WriteExternalStorage, Manifest.Permission.ReadMediaImages, Manifest.Permission.ReadMediaVideo };

        //Permisos camara
        const int RequestCamaraFotoId = 0;
        const int RequestCamaraVideoId = 1;
        //Permisos storage
        const int RequestStorageFotoId = 2;
        const int RequestStorageVideoId = 3;

        /// <summary>
        /// Spinner positions follow this order: 0 to 2 are photo stages, 3 is videos, 4 is
        /// documents. MostrarFoto and the navigation handlers rely on position 3 meaning video.
        /// </summary>
        List<string> categorias = new List<string>() { "Antes de la reparación", "Durante la reparación", "Después de la reparación", "Videos", "Documentos" };

        bool cargando;
        public const string tipoObjetoFoto = "PHOTO", tipoObjetoVideo = "VIDEO";
        public const string codigoAntes = "95", codigoDurante = "96", codigoDespues = "97";

        /// <summary>
        /// Counts shown in the two text views, only ever increased, and only by LoadData. fotos
        /// also counts documents, while videos counts only type 38 entries.
        /// </summary>
        int videos;
        int fotos;
        private int selectedCategory;
        /// <summary>
        /// Index into the selected category's list. It is reset to 0 on each spinner change and
        /// moved by Anterior and Siguiente, whose visibility keeps it between 0 and Count-1.
        /// </summary>
        private int selectedImage;
        /// <summary>
        /// The item currently previewed. Its acceso value is handed to ImageActivity or
        /// VideoActivity when the preview is tapped.
        /// </summary>
        private Multimedia selectedMultimedia;

        //Evita fallo en la primera llamada
        private int _spCategoriaAux;
        /// <summary>
        /// The bitmap on screen. MostrarFoto recycles it before loading the next one, and the image
        /// click opens the viewer only while it is set.
        /// </summary>
        Android.Graphics.Bitmap imageBitmap;

        /// <summary>
        /// Name patterns indexed by button. {0} is the service number, {1} a counter, and index 7
        /// takes a third value. For example, index 1 with service 123 and counter 0 gives
        /// "36_123_0". The first five prefixes are the same TipoObjeto codes that LoadData sorts
        /// on.
        /// </summary>
        List<string> fileNamesFormat = new List<string>()
        {
            "35_{0}_{1}", //Antes
            "36_{0}_{1}", //Durante
            "37_{0}_{1}", //Despues
            "38_{0}_{1}", //Video Reparacion
            "39_{0}_{1}", //Documentos
            "55_{0}_{1}", // hojaEncargo
            "56_{0}_{1}", // ppto
            "65_{0}_{1}_{2}", //DNI
        };

        /// <summary>
        /// Per-kind counters that keep names distinct within this fragment instance. They start at
        /// 0 for each instance.
        /// </summary>
        int contDocus = 0;
        int contAntes = 0;
        int contDespues = 0;
        int contDurante = 0;
        int contVideos = 0;

        //CODIGOS REQUEST
        public const int CODIGO_FOTO_ANTES_REQUEST = 0;
        public const int CODIGO_FOTO_DURANTE_REQUEST = 1;
        public const int CODIGO_FOTO_DESPUES_REQUEST = 2;
        public const int CODIGO_FOTO_DOCUMENTO_REQUEST = 3;
        public const int CODGIDO_VIDEO_REQUEST = 4;
        public const int CODGIDO_FOTO_DOCUMENTO_HOJAENCARGO_REQUEST = 5;
        public const int CODGIDO_FOTO_DOCUMENTO_PRESUPUESTO_REQUEST = 6;
        public const int CODGIDO_FOTO_DNI_REQUEST = 7;

        /// <summary>
        /// Upload context set by takeAPicture or takeAPictureDNI and read later by OnActivityResult
        /// and UploadFoto. cuando and tipo are sent to the server exactly as set.
        /// </summary>
        int cod;
        bool isVideo;
        bool isDNI;
        string fotoNameFormat = "";
        String cuando;
        String tipo;

        /// <summary>
        /// Reads the current user and its selected service once, at construction. TagName is also
        /// used as the title of the dialogs this fragment shows.
        /// </summary>
        public FragmentAdjuntarFicheros() : base("Adjuntar ficheros", true)
        {
            _user = User.getCurrent();
            _servicio = _user.selected_Servicio;
            TagName = "Adjuntar ficheros";
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            StrictMode.SetVmPolicy(new StrictMode.VmPolicy.Builder().Build());
            base.OnActivityCreated(savedInstanceState);

            // Create your fragment here
            RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // adl holds the host activity and is the context for dialogs, adapters and intents. It
            // is assigned again in OnViewCreated.
            adl = Activity;
            // Use this to return your custom view for this Fragment
            return inflater.Inflate(Resource.Layout.fragment_adjuntar_ficheros, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            adl = Activity;

            tvFotosAdjuntadas = view.FindViewById<TextView>(Resource.Id.tvFotosAdjuntadas);
            tvVideosAdjuntados = view.FindViewById<TextView>(Resource.Id.tvVideosAdjuntados);

            btAntesReparacion = view.FindViewById<Button>(Resource.Id.btAntesReparacion);
            btDuranteReparacion = view.FindViewById<Button>(Resource.Id.btDuranteReparacion);
            btDespuesReparacion = view.FindViewById<Button>(Resource.Id.btDespuesReparacion);
            btAdjuntarVideo = view.FindViewById<Button>(Resource.Id.btAdjuntarVideo);
            btAdjuntarDocumento = view.FindViewById<Button>(Resource.Id.btAdjuntarDocumento);
            btAdjuntarDocHojaEncargo = view.FindViewById<Button>(Resource.Id.btAdjuntarDocHojaEncargo);
            btAdjuntarDocPresupuesto = view.FindViewById<Button>(Resource.Id.btAdjuntarDocPresupuesto);
            btDeclaracionResponsabilidad = view.FindViewById<Button>(Resource.Id.btDeclaracionResponsabilidad);
            lblAdjuntarDocPresupuesto = view.FindViewById<TextView>(Resource.Id.lblAdjuntarDocPresupuesto);
            lblAdjuntarDocHojaEncargo = view.FindViewById<TextView>(Resource.Id.lblAdjuntarDocHojaEncargo);
            lblDeclaracionResponsabilidad = view.FindViewById<TextView>(Resource.Id.lblDeclaracionResponsabilidad);
            spCategoria = view.FindViewById<Spinner>(Resource.Id.spCategoria);
            ivImagen = view.FindViewById<ImageView>(Resource.Id.ivImagen);
            ivVideo = view.FindViewById<VideoView>(Resource.Id.ivVideo);
            btAnterior = view.FindViewById<ImageButton>(Resource.Id.btAnterior);
            btSiguiente = view.FindViewById<ImageButton>(Resource.Id.btSiguiente);
            sobreVideo = view.FindViewById<View>(Resource.Id.sobreVideo);
            progressCarga = view.FindViewById<ProgressBar>(Resource.Id.progressCarga);

            //Estado inicial
            ivVideo.Visibility = ViewStates.Invisible;
            ivImagen.Visibility = ViewStates.Invisible;
            // The arrows are shown only by MostrarFoto and MostrarVideo, depending on the current
            // position in the list.
            btSiguiente.Visibility = ViewStates.Invisible;
            btAnterior.Visibility = ViewStates.Invisible;
            // The work order and budget controls start hidden and are shown by the check below
            // only when all three values match.
            btAdjuntarDocHojaEncargo.Visibility = ViewStates.Gone;
            btAdjuntarDocPresupuesto.Visibility = ViewStates.Gone;
            lblAdjuntarDocHojaEncargo.Visibility = ViewStates.Gone;
            lblAdjuntarDocPresupuesto.Visibility = ViewStates.Gone;

            llVideoPertiacion = view.FindViewById<LinearLayout>(Resource.Id.llVideoPertiacion);
            // Visible only when EsVideoPerito equals 1. The value is read through
            // User.getCurrent() here rather than from _servicio.
            llVideoPertiacion.Visibility = User.getCurrent().selected_Servicio.EsVideoPerito.Equals(1) ? ViewStates.Visible : ViewStates.Gone;

            // Each value is compared as a string with "1". Any mismatch leaves the work order and
            // budget controls hidden.
            if (adj.IdTipoServicio.Equals("1") && adj.ProcedenciaIvaReducidoHojaEncargo.Equals("1") && adj.TipoClienteIvaReducido.Equals("1"))
            {
                btAdjuntarDocHojaEncargo.Visibility = ViewStates.Visible;
                btAdjuntarDocPresupuesto.Visibility = ViewStates.Visible;
                lblAdjuntarDocHojaEncargo.Visibility = ViewStates.Visible;
                lblAdjuntarDocPresupuesto.Visibility = ViewStates.Visible;
            }

            // Only the exact string "0" hides the declaration controls; any other value leaves
            // them visible.
            if (adj.DeclaracionResponsabilidad.Equals("0"))
            {
                btDeclaracionResponsabilidad.Visibility = ViewStates.Gone;
                lblDeclaracionResponsabilidad.Visibility = ViewStates.Gone;
            }

            // Views recreated on a retained instance need the already loaded data bound again.
            if (_dataLoaded)
            {
                AsignarData();
            }
        }
        /// <summary>
        /// Removal works because delegate equality compares target and method, so a new
        /// EventHandler wrapping takeAPicture matches the one added in OnResume. This pairing keeps
        /// one subscription per button for each resume.
        /// </summary>
        public override void OnPause()
        {
            base.OnPause();
            //Eventos deben liberarse siempre
            btAdjuntarDocumento.Click -= new EventHandler(takeAPicture);
            btDespuesReparacion.Click -= new EventHandler(takeAPicture);
            btDuranteReparacion.Click -= new EventHandler(takeAPicture);
            btAntesReparacion.Click -= new EventHandler(takeAPicture);
            btAdjuntarVideo.Click -= new EventHandler(takeAPicture);
            btAdjuntarDocPresupuesto.Click -= new EventHandler(takeAPicture);
            btAdjuntarDocHojaEncargo.Click -= new EventHandler(takeAPicture);
            spCategoria.ItemSelected -= SpinnerItemSelected;
            btDeclaracionResponsabilidad.Click -= new EventHandler(takeAPictureDNI);
        }

        /// <summary>
        /// All seven attach buttons share takeAPicture, which tells them apart by view Id. The
        /// spinner handler is attached only while cargando is false.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            btAdjuntarDocumento.Click += new EventHandler(takeAPicture);
            btDespuesReparacion.Click += new EventHandler(takeAPicture);
            btDuranteReparacion.Click += new EventHandler(takeAPicture);
            btAntesReparacion.Click += new EventHandler(takeAPicture);
            btAdjuntarVideo.Click += new EventHandler(takeAPicture);
            btAdjuntarDocPresupuesto.Click += new EventHandler(takeAPicture);
            btAdjuntarDocHojaEncargo.Click += new EventHandler(takeAPicture);

            btDeclaracionResponsabilidad.Click += new EventHandler(takeAPictureDNI);

            if (!cargando)
            {
                spCategoria.ItemSelected += SpinnerItemSelected;
            }
        }

        /// <summary>
        /// An async void override, so Android does not wait for it. adk is made visible during the
        /// load and invisible afterwards. The ContinueWith continuation runs even if LoadData
        /// faulted, so AsignarData is posted to the UI thread either way, and an exception while
        /// posting is swallowed. _dataLoaded becomes true after the first attempt whatever its
        /// outcome, so later starts skip the load, and OnViewCreated uses the flag to rebind.
        /// </summary>
        public async override void OnStart()
        {
            base.OnStart();
            if (!_dataLoaded)
            {
                adk.Visibility = ViewStates.Visible;
                await LoadData().ContinueWith((task) =>
                {
                    try
                    {
                        Activity.RunOnUiThread(AsignarData);
                    }
                    catch (Exception e)
                    {

                    }
                });
                adk.Visibility = ViewStates.Invisible;
            }

            _dataLoaded = true;
        }

        /// <summary>
        /// Fetches the listing for adj.NumeroServicio using the logged-in user's Guid. On Resultado
        /// 0 it sorts entries by TipoObjeto into new lists, ignoring codes outside 35 to 39. fotos
        /// and videos are added to, not reset.
        /// </summary>
        private async Task LoadData()
        {
            var listarResponse = await Webservices.Webservice.ListarMultimedia(User.getCurrent().login.Guid, adj.NumeroServicio);
            if (listarResponse.Resultado == 0)
            {
                var documentos = listarResponse.LstMultimedia;

                // Fresh lists replace any earlier ones, so the previews reflect only this listing.
                fotosAntes = new List<Multimedia>();
                fotosDespues = new List<Multimedia>();
                fotosDurante = new List<Multimedia>();
                documentosServicio = new List<Multimedia>();
                videosServicio = new List<Multimedia>();

                foreach (Multimedia doc in documentos)
                {
                    switch (doc.TipoObjeto)
                    {
                        case "35":
                            fotosAntes.Add(doc);
                            fotos++;
                            break;
                        case "36":
                            fotosDurante.Add(doc);
                            fotos++;
                            break;
                        case "37":
                            fotosDespues.Add(doc);
                            fotos++;
                            break;
                        case "38":
                            videosServicio.Add(doc);
                            videos++;
                            break;
                        case "39":
                            documentosServicio.Add(doc);
                            fotos++;
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                // On a non-zero Resultado the lists are not created, and the server's Descripcion
                // is shown in a dialog.
                Activity.RunOnUiThread(() =>
                {
                    Util.showDialog(adl, TagName, listarResponse.Descripcion);
                });
            }

        }

        /// <summary>
        /// The spinner selection is set to adapter.Count, the index of the hint entry, so no real
        /// category starts selected. The navigation and preview handlers are attached here once
        /// for each view, because this runs after the first load and when the views are recreated.
        /// </summary>
        private void AsignarData()
        {
            tvFotosAdjuntadas.Text = String.Format("{0}", fotos);
            tvVideosAdjuntados.Text = String.Format("{0}", videos);
            //Combobox
            SimpleSpinnerAdapter categoriaSpinnerAdapter = new SimpleSpinnerAdapter(adl, categorias, "Seleccione una categoria");
            spCategoria.Adapter = categoriaSpinnerAdapter;
            spCategoria.SetSelection(categoriaSpinnerAdapter.Count);

            //Eventos
            btAnterior.Click += async (a, b) =>
            {
                selectedImage--;
                if (selectedCategory == 3)
                {
                    await MostrarVideo();
                }
                else
                {
                    await MostrarFoto();
                }

            };

            // The mirror of Anterior. MostrarFoto and MostrarVideo only show Siguiente while more
            // items follow, which keeps the index in range.
            btSiguiente.Click += async (a, b) =>
            {
                selectedImage++;
                if (selectedCategory == 3)
                {
                    await MostrarVideo();
                }
                else
                {
                    await MostrarFoto();
                }
            };

            // Passes selectedMultimedia.acceso under the key "bitmap", not the bitmap itself. The
            // viewer opens only once a bitmap has loaded.
            ivImagen.Click += (a, b) =>
            {
                Intent intent = new Intent(adl, typeof(ImageActivity));
                MemoryStream stream = new MemoryStream();
                if (imageBitmap != null)
                {
                    intent.PutExtra("bitmap", selectedMultimedia.acceso);
                    StartActivity(intent);
                }
            };
            // sobreVideo lies over the video and catches taps, which are ignored while the video
            // view is hidden. Playback is stopped before VideoActivity opens with the same acceso
            // path.
            sobreVideo.Click += (a, b) =>
            {
                if (ivVideo.Visibility.Equals(ViewStates.Invisible))
                {
                    return;
                }
                if (ivVideo.IsPlaying)
                {
                    ivVideo.StopPlayback();
                }
                Intent intent = new Intent(adl, typeof(VideoActivity));
                intent.PutExtra("url", selectedMultimedia.acceso);
                StartActivity(intent);
            };
        }

        /// <summary>
        /// e.Position indexes categorias. Both previews are hidden and the index is reset before
        /// the chosen list is shown. The Mostrar calls are not awaited, so the handler returns
        /// while the image is still downloading.
        /// </summary>
        private void SpinnerItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (_spCategoriaAux > 0)
            {
                ivImagen.Visibility = ViewStates.Invisible;
                ivVideo.Visibility = ViewStates.Invisible;

                selectedCategory = e.Position;
                selectedImage = 0;

                if (selectedCategory == 3)
                {
                    MostrarVideo();
                }
                else
                {
                    MostrarFoto();
                }

            }
            _spCategoriaAux++;
        }

        /// <summary>
        /// Maps selectedCategory to its list; position 3 and any unmapped position leave it null,
        /// and nothing is shown. For a non-empty list it downloads the item at selectedImage while
        /// progressCarga is visible, then sets the arrows. Anterior shows when the index is above
        /// 0, and Siguiente when more items follow. For example, with 3 items, index 1 shows both
        /// arrows and index 2 shows only Anterior.
        /// </summary>
        private async Task MostrarFoto()
        {
            btAnterior.Visibility = ViewStates.Invisible;
            btSiguiente.Visibility = ViewStates.Invisible;
            //Categoria is photo
            List<Multimedia> multimedias = null;
            switch (selectedCategory)
            {
                case 0:
                    multimedias = fotosAntes;
                    break;
                case 1:
                    multimedias = fotosDurante;
                    break;
                case 2:
                    multimedias = fotosDespues;
                    break;
                case 4:
                    multimedias = documentosServicio;
                    break;
                default:
                    break;
            }
            if (multimedias != null)
            {
                if (multimedias.Count > 0)
                {
                    //Liberar memoria de la imagen anterior
                    if (imageBitmap != null)
                    {
                        // The bitmap is recycled only if it isn't already, and the field is then
                        // cleared, so the image click does nothing while the next one loads.
                        if (!imageBitmap.IsRecycled)
                        {
                            imageBitmap.Recycle();
                            imageBitmap = null;
                        }
                    }
                    selectedMultimedia = multimedias[selectedImage];
                    ivImagen.Visibility = ViewStates.Visible;
                    // Clears the previous picture while the next one downloads.
                    ivImagen.SetImageResource(Android.Resource.Color.Transparent);
                    imageBitmap = multimedias[selectedImage].imageBitmap;
                    progressCarga.Visibility = ViewStates.Visible;
                    imageBitmap = await GetImageBitmapFromUrl(multimedias[selectedImage].acceso);
                    progressCarga.Visibility = ViewStates.Invisible;
                    // A null from GetImageBitmapFromUrl means the download failed, was empty or
                    // could not be decoded. The view is then hidden instead of keeping a stale
                    // picture.
                    if (imageBitmap == null)
                    {
                        ivImagen.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        ivImagen.SetImageBitmap(imageBitmap);
                    }
                    if (selectedImage > 0)
                    {
                        btAnterior.Visibility = ViewStates.Visible;
                    }
                    if (multimedias.Count - 1 > selectedImage)
                    {
                        btSiguiente.Visibility = ViewStates.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Plays the video at selectedImage straight from its acceso path through VideoView, then
        /// sets the arrows as MostrarFoto does. The local list named videos hides the count field
        /// of the same name inside this method.
        /// </summary>
        private async Task MostrarVideo()
        {

            btAnterior.Visibility = ViewStates.Invisible;
            btSiguiente.Visibility = ViewStates.Invisible;
            List<Multimedia> videos = videosServicio;
            if (videos.Count > 0)
            {
                selectedMultimedia = videos[selectedImage];
                ivVideo.Visibility = ViewStates.Visible;
                ivVideo.SetVideoPath(videos[selectedImage].acceso);
                ivVideo.Start();
                if (selectedImage > 0)
                {
                    btAnterior.Visibility = ViewStates.Visible;
                }
                if (videos.Count - 1 > selectedImage)
                {
                    btSiguiente.Visibility = ViewStates.Visible;
                }
            }
        }

        /// <summary>
        /// Downloads the whole body with WebClient and decodes it with BitmapFactory. Returns null
        /// for an empty body, for bytes BitmapFactory can't decode, and for any exception such as a
        /// network error. It is static and touches no fields.
        /// </summary>
        public static async Task<Android.Graphics.Bitmap> GetImageBitmapFromUrl(string url)
        {
            Android.Graphics.Bitmap imageBitmap = null;

            try
            {
                using (var webClient = new WebClient())
                {
                    var imageBytes = await webClient.DownloadDataTaskAsync(url);
                    if (imageBytes != null && imageBytes.Length > 0)
                    {
                        imageBitmap = Android.Graphics.BitmapFactory.DecodeByteArray(imageBytes, 0, imageBytes.Length);
                    }
                }
            }
            catch (Exception e)
            {

                return null;
            }

            return imageBitmap;
        }

        #region CAMARA

        /// <summary>
        /// First step of the capture flow. From the button Id it sets the name, request kind,
        /// cuando, tipo and isVideo and advances a counter, then offers camera or gallery. Every
        /// later step reads these fields. An Id that matches no case leaves the previous values in
        /// place, and isDNI is cleared first in every case.
        /// </summary>
        private void takeAPicture(object sender, EventArgs eventArgs)
        {
            isDNI = false;
            switch (((Button)sender).Id)
            {
                case Resource.Id.btAdjuntarDocumento:
                    // For example, service 123 with contDocus 2 gives "39_123_2".
                    fotoNameFormat = string.Format(fileNamesFormat[4], adj.NumeroServicio, contDocus);
                    contDocus++;
                    cod = CODIGO_FOTO_DOCUMENTO_REQUEST;
                    isVideo = false;
                    cuando = "0";
                    tipo = "3";
                    break;
                case Resource.Id.btDuranteReparacion:
                    fotoNameFormat = string.Format(fileNamesFormat[1], adj.NumeroServicio, contDurante);
                    contDurante++;
                    cod = CODIGO_FOTO_DURANTE_REQUEST;
                    isVideo = false;
                    cuando = "1";
                    tipo = "1";
                    break;
                case Resource.Id.btDespuesReparacion:
                    fotoNameFormat = string.Format(fileNamesFormat[2], adj.NumeroServicio, contDespues);
                    contDespues++;
                    cod = CODIGO_FOTO_DESPUES_REQUEST;
                    isVideo = false;
                    cuando = "2";
                    tipo = "1";
                    break;
                case Resource.Id.btAntesReparacion:
                    fotoNameFormat = string.Format(fileNamesFormat[0], adj.NumeroServicio, contAntes);
                    contAntes++;
                    cod = CODIGO_FOTO_ANTES_REQUEST;
                    isVideo = false;
                    cuando = "0";
                    tipo = "1";
                    break;
                case Resource.Id.btAdjuntarVideo:
                    fotoNameFormat = string.Format(fileNamesFormat[3], adj.NumeroServicio, contAntes);
                    contAntes++;
                    cod = CODGIDO_VIDEO_REQUEST;
                    isVideo = true;
                    cuando = "0";
                    tipo = "2";
                    break;
                case Resource.Id.btAdjuntarDocHojaEncargo:
                    fotoNameFormat = string.Format(fileNamesFormat[5], adj.NumeroServicio, contAntes);
                    contAntes++;
                    cod = CODGIDO_FOTO_DOCUMENTO_HOJAENCARGO_REQUEST;
                    isVideo = false;
                    cuando = "0";
                    tipo = "4";
                    break;
                case Resource.Id.btAdjuntarDocPresupuesto:
                    fotoNameFormat = string.Format(fileNamesFormat[6], adj.NumeroServicio, contAntes);
                    contAntes++;
                    cod = CODGIDO_FOTO_DOCUMENTO_PRESUPUESTO_REQUEST;
                    isVideo = false;
                    cuando = "0";
                    tipo = "5";
                    break;
                default:
                    break;
            }

            var alert = new Android.App.AlertDialog.Builder(adl);
            alert.SetTitle("Capturar imagen");

            // The dialog lambdas read the isVideo field when tapped, so the value set above
            // decides both the labels and the action.
            if (!isVideo)
            {
                alert.SetPositiveButton("Hacer foto", (s, ev) =>
                {
                    if (!IsThereAnAppToTakePictures())
                    {
                        Toast.MakeText(adl, "El dispositivo no dispone de cámara", ToastLength.Short).Show();
                        return;
                    }
                    // Before API 23, permissions are granted at install and the camera opens at
                    // once. From 23 on, they are checked and requested at run time.
                    if ((int)Build.VERSION.SdkInt < 23)
                    {
                        abrirCamara(isVideo);
                        return;
                    }
                    else
                    {
                        getPermisosCamaraAsync(isVideo);
                        return;
                    }
                });
                alert.SetNeutralButton("Seleccionar foto desde la memoria", (s, ev) =>
                {
                    if ((int)Build.VERSION.SdkInt < 23)
                    {
                        seleccionarFileStorage(isVideo);
                        return;
                    }
                    else
                    {
                        getPermisosStorageAsync(isVideo);
                        return;
                    }
                });
            }
            else
            {
                alert.SetPositiveButton("Grabar video", (s, ev) =>
                {
                    // The video option is guarded by the same image-capture check as photos.
                    if (!IsThereAnAppToTakePictures())
                    {
                        Toast.MakeText(adl, "El dispositivo no dispone de cámara", ToastLength.Short).Show();
                        return;
                    }
                    if ((int)Build.VERSION.SdkInt < 23)
                    {
                        abrirCamara(isVideo);
                        return;
                    }
                    else
                    {
                        getPermisosCamaraAsync(isVideo);
                        return;
                    }
                });
                alert.SetNeutralButton("Seleccionar video desde la memoria", (s, ev) =>
                {
                    if ((int)Build.VERSION.SdkInt < 23)
                    {
                        seleccionarFileStorage(isVideo);
                        return;
                    }
                    else
                    {
                        getPermisosStorageAsync(isVideo);
                        return;
                    }
                });
            }
            var dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Works like takeAPicture but for the declaration. isDNI makes UploadFoto send at once
        /// without the WiFi prompt, and the name also carries DateTime.Now.Ticks. The third choice
        /// skips capture entirely: it calls OnActivityResult directly with code 9, Ok and no data,
        /// which navigates to the declaration state.
        /// </summary>
        private void takeAPictureDNI(object sender, EventArgs eventArgs)
        {
            isDNI = true;
            switch (((Button)sender).Id)
            {
                case Resource.Id.btDeclaracionResponsabilidad:
                    fotoNameFormat = string.Format(fileNamesFormat[7], adj.NumeroServicio, contAntes, DateTime.Now.Ticks);
                    contAntes++;
                    cod = CODGIDO_FOTO_DNI_REQUEST;
                    isVideo = false;
                    cuando = "0";
                    tipo = "6";
                    break;
                default:
                    break;
            }

            var alert = new Android.App.AlertDialog.Builder(adl);
            alert.SetTitle("Capturar imagen");

            alert.SetPositiveButton("Hacer foto", (s, ev) =>
            {
                if (!IsThereAnAppToTakePictures())
                {
                    Toast.MakeText(adl, "El dispositivo no dispone de cámara", ToastLength.Short).Show();
                    return;
                }
                if ((int)Build.VERSION.SdkInt < 23)
                {
                    // false is passed directly because the declaration is always a photo.
                    abrirCamara(false);
                    return;
                }
                else
                {
                    getPermisosCamaraAsync(false);
                    return;
                }
            });
            alert.SetNeutralButton("Seleccionar foto desde la memoria", (s, ev) =>
            {
                if ((int)Build.VERSION.SdkInt < 23)
                {
                    seleccionarFileStorage(false);
                    return;
                }
                else
                {
                    getPermisosStorageAsync(false);
                    return;
                }
            });

            alert.SetNegativeButton("Firmar Declaración", (s, ev) =>
            {
                OnActivityResult(9, Result.Ok, null);
            });

            var dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Looks for activities that answer ACTION_IMAGE_CAPTURE with the default category. A null
        /// or empty result counts as no camera app.
        /// </summary>
        private bool IsThereAnAppToTakePictures()
        {
            Intent intent = new Intent(MediaStore.ActionImageCapture);

            var availableActivities = adl.PackageManager.QueryIntentActivities(intent, PackageInfoFlags.MatchDefaultOnly);
            return availableActivities != null && availableActivities.Count > 0;
        }

        /// <summary>
        /// Storage counts as held when ReadExternalStorage is granted, or when both media
        /// permissions are; &amp;&amp; binds tighter than ||. With camera and storage held, the
        /// camera opens directly. Otherwise only the missing group is requested, under code 1 for
        /// video and 0 for photo. There is no await, so the method runs synchronously despite its
        /// async signature.
        /// </summary>
        async Task getPermisosCamaraAsync(bool video)
        {
            var havePermissionCamara = Android.Support.V4.Content.ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.Camera) == Android.Content.PM.Permission.Granted;
            var havePermissionStorage = Android.Support.V4.Content.ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.ReadExternalStorage) == Android.Content.PM.Permission.Granted ||
                        Android.Support.V4.Content.ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.ReadMediaImages) == Android.Content.PM.Permission.Granted && Android.Support.V4.Content.ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.ReadMediaVideo) == Android.Content.PM.Permission.Granted;

            if (havePermissionCamara && havePermissionStorage)
            {
                abrirCamara(video);
            }
            else
            {
                string[] permisosRequest;
                if (!havePermissionCamara && !havePermissionStorage)
                {
                    permisosRequest = PermissionsCamaraStorage;
                }
                else if (!havePermissionCamara)
                {
                    permisosRequest = PermissionsCamara;
                }
                else
                {
                    permisosRequest = PermissionsStorage;
                }

                //Si es video -> 1 
                //Si es foto -> 0
                RequestPermissions(permisosRequest, video ? RequestCamaraVideoId : RequestCamaraFotoId);
            }
        }

        /// <summary>
        /// Uses the same storage test as getPermisosCamaraAsync and opens the picker at once when
        /// it passes. Otherwise it requests the whole PermissionsStorage set.
        /// </summary>
        async Task getPermisosStorageAsync(bool video)
        {
            if (Android.Support.V4.Content.ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.ReadExternalStorage) == Android.Content.PM.Permission.Granted ||
                Android.Support.V4.Content.ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.ReadMediaImages) == Android.Content.PM.Permission.Granted && Android.Support.V4.Content.ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.ReadMediaVideo) == Android.Content.PM.Permission.Granted)
            {

                seleccionarFileStorage(video);
            }
            else
            {
                //Si es video -> 3 
                //Si es foto -> 2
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
        /// The camera codes ignore grantResults and recheck the current state. Below API 33 they
        /// need camera plus read and write storage, and from 33 on they need camera plus both media
        /// permissions. All three must be granted, or a dialog explains the refusal. The storage
        /// codes read grantResults by position instead.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            switch (requestCode)
            {
                case RequestCamaraFotoId:
                case RequestCamaraVideoId:
                    var havePermissionCamara = false;
                    if ((int)Build.VERSION.SdkInt < 33)
                    {
                        havePermissionCamara = Android.Support.V4.Content.ContextCompat.CheckSelfPermission(this.Activity, Android.Manifest.Permission.Camera) == Android.Content.PM.Permission.Granted
                        && Android.Support.V4.Content.ContextCompat.CheckSelfPermission(this.Activity, Android.Manifest.Permission.ReadExternalStorage) == Android.Content.PM.Permission.Granted
                        && Android.Support.V4.Content.ContextCompat.CheckSelfPermission(this.Activity, Android.Manifest.Permission.WriteExternalStorage) == Android.Content.PM.Permission.Granted;
                    }
                    else
                    {
                        havePermissionCamara = Android.Support.V4.Content.ContextCompat.CheckSelfPermission(this.Activity, Android.Manifest.Permission.Camera) == Android.Content.PM.Permission.Granted
                        && Android.Support.V4.Content.ContextCompat.CheckSelfPermission(this.Activity, Android.Manifest.Permission.ReadMediaImages) == Android.Content.PM.Permission.Granted
                        && Android.Support.V4.Content.ContextCompat.CheckSelfPermission(this.Activity, Android.Manifest.Permission.ReadMediaVideo) == Android.Content.PM.Permission.Granted;
                    }
                    if (havePermissionCamara)
                    {
                        //Si el permiso es para grabar un video requestCode es 1
                        abrirCamara(requestCode == RequestCamaraVideoId);
                    }
                    else
                    {
                        Util.showDialog(Context, GetString(Resource.String.app_name), GetString(Resource.String.no_camera_permission));
                    }
                    break;
                case RequestStorageFotoId:
                case RequestStorageVideoId:
                    // The indexes assume the PermissionsStorage order: 0 ReadExternalStorage, 2
                    // ReadMediaImages, 3 ReadMediaVideo. Reordering that array changes this test.
                    // An interrupted request gives no results.
                    if (grantResults.Length > 0 && (grantResults[0] == Android.Content.PM.Permission.Granted || (grantResults[2] == Android.Content.PM.Permission.Granted && grantResults[3] == Android.Content.PM.Permission.Granted)))
                    {
                        //Si el permiso es para grabar un video requestCode es 3
                        seleccionarFileStorage(requestCode == RequestStorageVideoId);
                    }
                    else
                    {
                        Util.showDialog(Context, GetString(Resource.String.app_name), GetString(Resource.String.no_access_picture_permission));
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// For a photo, it creates a new file captura_&lt;ticks&gt;.jpg in App._dir and keeps it in
        /// App._file so OnActivityResult can read it back. A video capture gets no output path, and
        /// its result carries the recording's URI. Both are launched with request code 0.
        /// </summary>
        private void abrirCamara(bool video)
        {
            Intent cameraIntent;
            if (!video)
            {
                // seteamos el directorio donde querra almacenar la foto
                CreateDirectoryForPictures();

                App._file = new Java.IO.File(App._dir, string.Format("captura_{0}.jpg", DateTime.Now.Ticks));

                //Intent para abrir
                cameraIntent = new Intent(MediaStore.ActionImageCapture);
                cameraIntent.PutExtra(MediaStore.ExtraOutput, Android.Net.Uri.FromFile(App._file));
            }
            else
            {
                cameraIntent = new Intent(MediaStore.ActionVideoCapture);
                // limitar tamaño y calidad para evitar fallos
                cameraIntent.PutExtra(MediaStore.ExtraDurationLimit, 10);
                // ExtraDurationLimit is in seconds, and quality 0 asks for low quality.
                cameraIntent.PutExtra(MediaStore.ExtraVideoQuality, 0);
            }
            StartActivityForResult(cameraIntent, 0);
        }

        /// <summary>
        /// Opens an ACTION_PICK chooser filtered by MIME type. The chosen item's content URI
        /// returns in OnActivityResult's data, under request code 0 as for the camera.
        /// </summary>
        private void seleccionarFileStorage(bool video)
        {
            Intent myIntent;
            if (video)
            {
                myIntent = new Intent(Intent.ActionPick);
                myIntent.SetType("video/*");
            }
            else
            {
                myIntent = new Intent(Intent.ActionPick);
                myIntent.SetType("image/*");
            }
            StartActivityForResult(myIntent, 0);
        }


        /// <summary>
        /// Every capture and pick arrives with code 0, so the branch is chosen from state. isVideo
        /// is tested first; then a URI in the result means a gallery pick, and no URI means a
        /// camera photo written to App._file. Cancelled results return before anything is read, and
        /// code 9 comes only from the declaration dialog.
        /// </summary>
        public override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (resultCode == Result.Canceled)
            {
                return;
            }
            if (requestCode == 9)
            {
                NavigationCallback.IrAEstado("Declaración responsabilidad", true, false);
                return;
            }

            //seleccionar desde la memoria del dispositivo
            Android.Net.Uri seleccionadoStorageUri = data?.Data;
            if (isVideo)
            {
                adk.Visibility = ViewStates.Visible;
                try
                {
                    // getRealPathFromURI returns an empty path on failure, which makes
                    // ReadAllBytes throw and leads to the error dialog below. The whole video is
                    // held in memory and Base64-encoded, which grows it by about a third.
                    var videoBytes = File.ReadAllBytes(getRealPathFromURI(seleccionadoStorageUri));
                    string base64String = Convert.ToBase64String(videoBytes, 0, videoBytes.Length);
                    // The upload runs off the UI thread, and visibility changes are posted back
                    // because views must be touched on the UI thread.
                    Task.Run(async () =>
                    {
                        Activity.RunOnUiThread(() => { adk.Visibility = ViewStates.Visible; });
                        await UploadFoto(base64String);
                        Activity.RunOnUiThread(() => { adk.Visibility = ViewStates.Invisible; });
                    });
                }
                catch (Exception)
                {
                    Activity.RunOnUiThread(() =>
                    {
                        adk.Visibility = ViewStates.Invisible;
                        Util.showDialog(adl, TagName, "Ha ocurrido un error durante la captura de video");
                    });
                }
            }
            else if (seleccionadoStorageUri != null)
            {
                var bitmap = MediaStore.Images.Media.GetBitmap(Activity.ContentResolver, seleccionadoStorageUri);
                if (bitmap != null)
                {
                    Android.Graphics.Bitmap x;
                    // Scales so the longer side becomes 1000 while keeping the aspect ratio: Ratio
                    // is the larger of width/1000 and height/1000. For example, 4000x3000 gives
                    // W=4, H=3, Ratio=4 and a 1000x750 result, while 1200x2500 gives Ratio 2.5 and
                    // 480x1000. Images within 1000 on both sides are used as they are.
                    if (bitmap.Width > 1000 || bitmap.Height > 1000)
                    {
                        float Ratio;
                        float W = bitmap.Width / (float)1000;
                        float H = bitmap.Height / (float)1000;

                        Ratio = W;

                        if (H > Ratio)
                        {
                            Ratio = H;
                        }

                        x = Android.Graphics.Bitmap.CreateScaledBitmap(bitmap, Convert.ToInt32(bitmap.Width / Ratio), Convert.ToInt32(bitmap.Height / Ratio), false);
                        // The original is recycled once the scaled copy exists. In the other
                        // branch x is the same object, so it is kept.
                        bitmap.Recycle();
                    }
                    else
                    {
                        x = bitmap;
                    }
                    Task.Run(async () =>
                    {
                        Activity.RunOnUiThread(() => { adk.Visibility = ViewStates.Visible; });

                        MemoryStream stream = new MemoryStream();
                        // Encoded as JPEG at quality 100, then as Base64 for the web service.
                        x.Compress(Android.Graphics.Bitmap.CompressFormat.Jpeg, 100, stream);
                        var bitmapData = stream.ToArray();
                        string base64String = Convert.ToBase64String(bitmapData, 0, bitmapData.Length);

                        await UploadFoto(base64String);
                        Activity.RunOnUiThread(() => { adk.Visibility = ViewStates.Invisible; });
                    });
                }
            }
            else
            {
                //Hacer foto
                Android.Net.Uri photoUri = Android.Net.Uri.FromFile(App._file);
                // Reads back the file the camera wrote to App._file. It is scaled by the same rule
                // as the gallery branch.
                var bitmap2 = MediaStore.Images.Media.GetBitmap(Activity.ContentResolver, photoUri);

                Android.Graphics.Bitmap newXs;
                if (bitmap2.Width > 1000 || bitmap2.Height > 1000)
                {
                    float Ratio;
                    float W = bitmap2.Width / (float)1000;
                    float H = bitmap2.Height / (float)1000;

                    Ratio = W;

                    if (H > Ratio)
                    {
                        Ratio = H;
                    }

                    newXs = Android.Graphics.Bitmap.CreateScaledBitmap(bitmap2, Convert.ToInt32(bitmap2.Width / Ratio), Convert.ToInt32(bitmap2.Height / Ratio), false);
                    bitmap2.Recycle();
                }
                else
                {
                    newXs = bitmap2;
                }

                Task.Run(async () =>
                {
                    Activity.RunOnUiThread(() => { adk.Visibility = ViewStates.Visible; });

                    var stream = new MemoryStream();
                    newXs.Compress(Android.Graphics.Bitmap.CompressFormat.Jpeg, 100, stream);
                    var bitmapData = stream.ToArray();
                    string base64String = Convert.ToBase64String(bitmapData, 0, bitmapData.Length);

                    await UploadFoto(base64String);
                    Activity.RunOnUiThread(() => { adk.Visibility = ViewStates.Invisible; });
                });
            }
        }

        /// <summary>
        /// Asks the content resolver for the "_data" column of the URI's first row and returns it
        /// as a file system path. Any failure, such as a null cursor, a missing column or an empty
        /// result, gives an empty string. The cursor is closed whenever one was returned.
        /// </summary>
        public String getRealPathFromURI(Android.Net.Uri contentUri)
        {
            Android.Database.ICursor cursor = null;
            try
            {
                string[] proj = { "_data" };

                cursor = adl.ContentResolver.Query(contentUri, proj, null, null, null);
                int column_index = cursor.GetColumnIndexOrThrow("_data");
                cursor.MoveToFirst();

                return cursor.GetString(column_index);
            }
            catch (Exception)
            {
                return string.Empty;
            }
            finally
            {
                if (cursor != null)
                    cursor.Close();
            }
        }
        /// <summary>
        /// The extension follows isVideo: mp4 or jpeg. On WiFi, and always for a declaration photo,
        /// it sends at once and shows the server's answer. Otherwise it asks whether to send anyway
        /// with the same arguments or to store the Base64 data through Sincronizacion for later. It
        /// reads fotoNameFormat, cuando, tipo and isVideo at call time, so the context from the
        /// latest button press is the one used.
        /// </summary>
        private async Task UploadFoto(string base64String)
        {
            try
            {
                var ext = "jpeg";

                if (isVideo)
                {
                    ext = "mp4";
                }
                if (ConnectivityChangeReceiver.status_connection == ConexionType.WIFI || isDNI)
                {
                    var respuesta = await Webservices.Webservice.UploadImage(base64String, User.getCurrent().login.Guid, adj.NumeroServicio, fotoNameFormat, "0", "0", cuando, tipo, ext, adj.IdPerceptor);
                    Activity.RunOnUiThread(() =>
                    {
                        // Resultado 0 means success; any other value shows the server's
                        // Descripcion.
                        Util.showDialog(adl, TagName, respuesta.Resultado == 0 ? "El archivo se ha subido correctamente. Será procesado en breves momentos." : respuesta.Descripcion);
                    });
                }
                else
                {
                    Activity.RunOnUiThread(() =>
                    {
                        var alert = new Android.App.AlertDialog.Builder(adl);
                        alert.SetTitle("Enviar archivo");
                        alert.SetMessage("En estos momentos no se encuentra conectado a una red Wifi, por lo que recomendamos que almacene el archivo para su posterior sincronización. Sin embargo, si lo desea puede proceder a enviar el archivo.");
                        // This handler runs on the UI thread from the dialog, so it shows its
                        // result without posting and catches its own upload errors.
                        alert.SetPositiveButton("Enviar archivo", async (s, ev) =>
                        {
                            try
                            {
                                var respuesta = await Webservices.Webservice.UploadImage(base64String, User.getCurrent().login.Guid, adj.NumeroServicio, fotoNameFormat, "0", "0", cuando, tipo, ext, adj.IdPerceptor);
                                Util.showDialog(adl, TagName, respuesta.Resultado == 0 ? "El archivo se ha subido correctamente. Será procesado en breves momentos." : respuesta.Descripcion);
                            }
                            catch (Exception)
                            {
                                Util.showDialog(adl, TagName, "Se ha producido un error subiendo el archivo");
                            }
                        });


                        alert.SetNeutralButton("Almacenar para posterior sincronización", (s, ev) =>
                        {
                            // Stores the same name, cuando, tipo, extension and data, in a
                            // different argument order than UploadImage, plus adj.IdProcedencia.
                            Sincronizacion.insertarDataSinSincro(User.getCurrent().login.Guid, adj.NumeroServicio, "0", "0", fotoNameFormat, cuando, tipo, ext, base64String, adj.IdProcedencia, adj.IdPerceptor);
                        });

                        var dialog = alert.Create();
                        dialog.Show();


                    });


                }
            }
            catch (Exception e)
            {
                // Catches failures of the direct send and of building the dialog. Errors from the
                // dialog's send button are handled inside that handler.
                Activity.RunOnUiThread(() =>
                {
                    Util.showDialog(adl, TagName, "Se ha producido un error subiendo el archivo");
                });
            }
        }
        #endregion
    }
}
