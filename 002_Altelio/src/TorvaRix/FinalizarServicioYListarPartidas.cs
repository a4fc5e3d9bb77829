/*
 * Turns streamed XML events into response objects: one handler builds a FinalizarServicioResponse
 * from Servicio, GremioAbierto, FormaPago and MotivoIncumplimento entries, and the other builds a
 * ListarPartidasResponse whose Valoraciones holds baremos, partidas, ubicaciones and edit reasons.
 * Each handler expects startDocument first, because that call creates the response that
 * getResponse hands back. startElement creates an object and raises its flag, and elementValue
 * stores the latest text. endElement checks the flags in a fixed order to decide which object a
 * closing tag's text belongs to, then adds the object to a list on its own closing tag and lowers
 * the flag.
 */
using System.Collections.Generic;
using System.Linq;

using Altelio;

using Android.App;
using Android.Content;
using System;
using Newtonsoft.Json;

namespace TorvaRix
{
    /// <summary>
    /// State is carried in fields between calls: one current object for each kind of nested
    /// element, plus a flag that tells endElement a closing tag falls inside that element. Only
    /// startDocument resets anything, and it replaces just the response, so flags left raised by
    /// one document carry over if the handler is reused.
    /// </summary>
    public class FinalizarServicioHandler : DefaultHandler
    {
        /// <summary>
        /// Stays null until startDocument runs, so getResponse returns null before then.
        /// </summary>
        private FinalizarServicioResponse response;
        /// <summary>
        /// Raised by the opening FinalizarServicioResponse tag and lowered by its closing tag.
        /// While it is false, endElement ignores every tag, so content outside that root element is
        /// never recorded.
        /// </summary>
        private bool buffering = false;
        /// <summary>
        /// Holds the text of the most recent element. endElement reads it when the tag closes; it is
        /// cleared when an element starts, so a tag with no text event of its own reads an empty string.
        /// </summary>
        private string value;

        /// <summary>
        /// Created anew by every opening Servicio tag. Until the matching closing tag appends it to
        /// listaServiciosSiniestro, enServicio sends closing tags here ahead of every other branch.
        /// </summary>
        private Servicio servicio;
        private bool enServicio;
        /// <summary>
        /// Each object/flag pair from Icono through Nota is read only inside the Servicio branch of
        /// endElement. When the element's own closing tag arrives, the object or its text is added
        /// to a servicio list.
        /// </summary>
        private Icono icono;
        private bool enIcono;
        private string personaRelacionada;
        private bool enPersonaRelacionada;
        private Telefono telefono;
        private bool enTelefono;
        private MotivoAnulacion motivoAnulacion;
        private bool enMotivoAnulacion;
        private Operaciones operaciones;
        private bool enOperaciones;
        private string observacion;
        private bool enObservacion;
        private string nota;
        private bool enNota;
        private FranjaHoraria franjaHoraria;
        private bool enFranjaHoraria;
        private GremioAbierto gremioAbierto;
        private GremioAbierto gremioDisponible;
        /// <summary>
        /// While this flag is set, the Codigo, Literal and other child tags fill gremioAbierto
        /// instead of reaching the top-level fields.
        /// </summary>
        private bool enGremioAbierto;
        private bool enGremiosAbiertos;
        /// <summary>
        /// Decides which response list receives a finished GremioAbierto (see the closing
        /// GremioAbierto tag in endElement).
        /// </summary>
        private bool enGremiosDisponibles;
        /// <summary>
        /// Stays raised from an opening FormasPago tag until DescripcionFormaPago closes, not until
        /// FormasPago itself closes.
        /// </summary>
        private bool enListaFormasPago;
        private FormaPago formaPago;
        /// <summary>
        /// Works like enListaFormasPago, but is lowered by the closing
        /// DescripcionMotivoIncumplimiento tag.
        /// </summary>
        private bool enListaIncumplimientos;
        private MotivoIncumplimento motivoIncumplimento;
        /// <summary>
        /// Returns the object built so far. If the document stopped early, its lists hold only the
        /// entries whose closing tags had already arrived.
        /// </summary>
        public override AltelioResponse getResponse ()
        {
            return response;
        }

        /// <summary>
        /// Only the response is replaced. The flags, buffering and current objects keep whatever
        /// values an earlier parse left.
        /// </summary>
        public override void startDocument ()
        {
            response = new FinalizarServicioResponse ();
        }

        /// <summary>
        /// Routes on localName alone and does not read attributes. It does not check buffering, so
        /// objects are created and flags raised even for elements before the root opens. Tags not
        /// named here only matter to endElement.
        /// </summary>
        public override void startElement (string uri, string localName, string name, List<HandlerAttribute> attributes)
        {
            // Opens the window in which endElement records anything.
            if (localName.Equals("FinalizarServicioResponse")) {
                buffering = true;
            } else if (localName.Equals("GremioAbierto")) {
                // A fresh object per entry means the GremioAbierto already added to a list is not
                // altered by the next entry's fields.
                gremioAbierto = new GremioAbierto ();
                enGremioAbierto = true;
            } else if (localName.Equals("listaGremiosAbiertos"))
                enGremiosAbiertos = true;
            else if (localName.Equals("listaGremiosDisponibles"))
                enGremiosDisponibles = true;
            else if (localName.Equals ("FormasPago")) {
                // One FormaPago per FormasPago element, filled from CodifoFormaPago and
                // DescripcionFormaPago.
                enListaFormasPago = true;
                formaPago = new FormaPago ();
            } else if (localName.Equals("IncumplimientosSumasa"))
            {
                // One MotivoIncumplimento per IncumplimientosSumasa element, committed when
                // DescripcionMotivoIncumplimiento closes.
                enListaIncumplimientos = true;
                motivoIncumplimento = new MotivoIncumplimento();
            } else if (localName.Equals ("Servicio")) {
                // Replacing the reference leaves earlier services, already in
                // listaServiciosSiniestro, untouched.
                servicio = new Servicio ();
                enServicio = true;
            }
        }

        /// <summary>
        /// Keeps only the latest text event. Nothing resets it between elements, so a closing tag
        /// with no text of its own reads the text of whichever element last produced some.
        /// </summary>
        public override void elementValue (string value)
        {
            this.value = value;
        }

        /// <summary>
        /// The first matching flag wins, in this order: Servicio, GremioAbierto, FormasPago,
        /// IncumplimientosSumasa, then the top-level fields. The same tag name therefore means
        /// different things by context. For example, Descripcion inside a Servicio with no nested
        /// flag raised matches no servicio field and is dropped, while at top level it sets
        /// response.Descripcion.
        /// </summary>
        public override void endElement (string uri, string localName, string name)
        {
            if (buffering) {
                // While a Servicio is open, every closing tag goes through this branch, including
                // ones such as Resultado that would otherwise set response fields.
                if (enServicio) {
                    // Each nested branch writes its child tags into its current object. On the
                    // element's own closing tag it appends the object to the matching servicio
                    // list and lowers its flag, which hands later tags back to the plain servicio
                    // fields.
                    if (enIcono) {
                        if (localName.Equals ("Codigo")) {
                            // int.Parse throws FormatException on empty or non-numeric text and
                            // ArgumentNullException on null. Nothing here catches either, so one
                            // bad number ends the parse with an exception out of endElement.
                            icono.Codigo = int.Parse (value);
                        } else if (localName.Equals ("Descripcion")) {
                            icono.Descripcion = value;
                        } else if (localName.Equals ("Icono")) {
                            servicio.lstIconos.Add (icono);
                            enIcono = false;
                        }
                    } else if (enPersonaRelacionada) {
                        if (localName.Equals ("PersonaRelacionada")) {
                            // Elements that carry a single text become list entries directly. The
                            // string field only holds the last one added.
                            personaRelacionada = value;
                            servicio.ListaPersonasRelacionadas.Add (personaRelacionada);
                            enPersonaRelacionada = false;
                        }
                    } else if (enTelefono) {
                        if (localName.Equals ("NumeroTelefono")) {
                            telefono.numeroTelefono = value;
                        } else if (localName.Equals ("PersonaDeContacto")) {
                            telefono.personaDeContacto = value;
                        } else if (localName.Equals ("HoraContactoIntervalo1")) {
                            telefono.HoraContactoIntervalo1 = value;
                        } else if (localName.Equals ("HoraContactoIntervalo2")) {
                            telefono.HoraContactoIntervalo2 = value;
                        } else if (localName.Equals ("Telefono")) {
                            servicio.ListaTelefonos.Add (telefono);
                            enTelefono = false;
                        }
                    } else if (enMotivoAnulacion) {
                        if (localName.Equals ("CodigoMotivoAnulacion")) {
                            motivoAnulacion.CodigoMotivoAnulacion = value;
                        } else if (localName.Equals ("LiteralMotivoAnulacion")) {
                            motivoAnulacion.LiteralMotivoAnulacion = value;
                        } else if (localName.Equals ("MotivoAnulacion")) {
                            servicio.ListaMotivosAnulacion.Add (motivoAnulacion);
                            enMotivoAnulacion = false;
                        }
                    } else if (enOperaciones) {
                        if (localName.Equals ("CodigoOperacion")) {
                            operaciones.CodigoOperacion = int.Parse (value);
                        } else if (localName.Equals ("LiteralOperacion")) {
                            operaciones.LiteralOperacion = value;
                        } else if (localName.Equals ("Operaciones")) {
                            servicio.ListaDeOperaciones.Add (operaciones);
                            enOperaciones = false;
                        }
                    } else if (enObservacion) {
                        if (localName.Equals ("Observacion")) {
                            observacion = value;
                            servicio.ListaObservaciones.Add (observacion);
                            enObservacion = false;
                        }
                    } else if (enNota) {
                        if (localName.Equals("Nota")) {
                            nota = value;
                            servicio.Notas.Add (nota);
                            enNota = false;
                        }
                    } else {
                        // Plain Servicio fields. Strings are copied as received, while
                        // EstadoReparacion, Urgente, NumeroFotosHechas, NumFotosTotal,
                        // NumeroVideosHechos, NumVideosTotal and TamanioMaximoVideo go through
                        // int.Parse with no empty check.
                        if (localName.Equals ("NumeroServicio"))
                            servicio.NumeroServicio = value;
                        else if (localName.Equals ("Gremio"))
                            servicio.Gremio = value;
                        else if (localName.Equals ("TipoServicio"))
                            servicio.TipoServicio = value;
                        else if (localName.Equals ("Direccion"))
                            servicio.Direccion = value;
                        else if (localName.Equals ("Estado"))
                            servicio.Estado = value;
                        else if (localName.Equals ("EstadoReparacion"))
                            servicio.EstadoReparacion = int.Parse (value);
                        else if (localName.Equals ("FechaCaducidad"))
                            servicio.FechaCaducidad = (value);
                        else if (localName.Equals ("Dias_Curso"))
                            servicio.Dias_Curso = value;
                        else if (localName.Equals ("FechaProxCita"))
                            servicio.FechaProxCita = value;
                        else if (localName.Equals ("FechaAsignacion"))
                            servicio.FechaAsignacion = value;
                        else if (localName.Equals ("NombreCliente"))
                            servicio.NombreCliente = value;
                        else if (localName.Equals ("Cia"))
                            servicio.Cia = value;
                        else if (localName.Equals ("Poliza"))
                            servicio.Poliza = value;
                        else if (localName.Equals ("Urgente"))
                            servicio.Urgente = int.Parse (value);
                        else if (localName.Equals ("NumeroFotosHechas"))
                            servicio.NumeroFotosHechas = int.Parse (value);
                        else if (localName.Equals ("NumFotosTotal"))
                            servicio.NumFotosTotal = int.Parse (value);
                        else if (localName.Equals ("NumeroVideosHechos")) {
                            servicio.NumeroVideosHechos = int.Parse(value);
                        }
                            else if (localName.Equals ("NumVideosTotal"))
                        {
                            servicio.NumVideosTotal = int.Parse(value);
                        }
                            else if (localName.Equals ("AyudaGrupo"))
                            servicio.AyudaGrupo = value;
                        else if (localName.Equals ("AyudaCausa"))
                            servicio.AyudaCausa = value;
                        else if (localName.Equals ("AyudaGarantia"))
                            servicio.AyudaGarantia = value;
                        else if (localName.Equals ("Dni_cliente"))
                            servicio.Dni_cliente = value;
                        else if (localName.Equals ("IdTipoServicio"))
                            servicio.IdTipoServicio = value;
                        else if (localName.Equals ("TelefonoAlbaran"))
                            servicio.TelefonoAlbaran = value;
                        else if (localName.Equals ("TamanioMaximoVideo"))
                            servicio.TamanioMaximoVideo = int.Parse (value);
                        else if (localName.Equals ("Iva"))
                            servicio.Iva = value;
                        else if (localName.Equals ("FormaPago"))
                            servicio.FormaPago = value;
                        else if (localName.Equals ("InfoAdicionalPago"))
                            servicio.InfoAdicionalPago = value;
                            else if (localName.Equals ("ControlFormaPago"))
                            servicio.ControlFormaPago = value;
                        else if (localName.Equals ("SiniestroConfirmado"))
                            servicio.SiniestroConfirmado = value;
                                else if (localName.Equals ("UltimoDelSiniestro")) {
                            servicio.UltimoDelSiniestro = value;
                        }else if (localName.Equals("IDColorSemaforo")) {
                            // Parses only text with no decimal mark. For example, "7" gives 7,
                            // while null, "", "2.5" or "2,5" are skipped and the field keeps its
                            // earlier value. Other non-digit text such as "abc" still reaches
                            // int.Parse and throws.
                            if(value != null && !value.Equals(string.Empty) && !value.Contains(".") && !value.Contains(","))
                                servicio.IDColorSemaforo = int.Parse(value);
                        }else if (localName.Equals ("DesColorSemaforo"))
                            servicio.DesColorSemaforo = value;
                                else if (localName.Equals ("Servicio")) {
                            // Closing the Servicio commits it in document order and sends later
                            // tags back to the other branches.
                            response.listaServiciosSiniestro.Add (servicio);
                            enServicio = false;
                        }
                    }
                } else if (enGremioAbierto) {
                    // All GremioAbierto fields are kept as raw strings; none are parsed.
                    if (localName.Equals ("Codigo"))
                        gremioAbierto.Codigo = value;
                    else if (localName.Equals ("Literal"))
                        gremioAbierto.Literal = value;
                    else if (localName.Equals ("Comentario"))
                        gremioAbierto.Comentario = value;
                    else if (localName.Equals ("Activo"))
                        gremioAbierto.Activo = value;
                    else if (localName.Equals ("Nuevo"))
                        gremioAbierto.Nuevo = value;
                    else if (localName.Equals ("FechaParaCuando")) {
                        gremioAbierto.FechaParaCuando = value;
                    } else if (localName.Equals ("HoraFranja"))                         
                        gremioAbierto.HoraFranja = value;
                    else if (localName.Equals ("GremioAbierto")) {
                        // Only enGremiosDisponibles is consulted. An entry inside
                        // listaGremiosDisponibles goes to listaGremiosDisponibles. Any other
                        // entry, including one outside both lists, is marked esAntiguo and added
                        // to listaGremiosAbiertos.
                        if (enGremiosDisponibles)
                            response.listaGremiosDisponibles.Add (gremioAbierto);
                        else {
                            gremioAbierto.esAntiguo = true;
                            response.listaGremiosAbiertos.Add (gremioAbierto);
                        }

                        // Lowering the flag lets the closing list tag that follows reach the
                        // top-level branch, which also clears the list flags.
                        enGremioAbierto = false;
                    } else if (localName.Equals ("listaGremiosAbiertos"))
                        enGremiosAbiertos = false;
                    else if (localName.Equals ("listaGremiosDisponibles"))
                        enGremiosDisponibles = false;
                } else if (enListaFormasPago) {
                    // The tag name CodifoFormaPago is matched exactly as written, so a differently
                    // spelled tag is not recorded.
                    if (localName.Equals ("CodifoFormaPago")) {
                        formaPago.CodifoFormaPago = value;
                    } else if (localName.Equals ("DescripcionFormaPago")) {
                        formaPago.DescripcionFormaPago = value;
                        // The entry is committed here, so CodifoFormaPago must come before
                        // DescripcionFormaPago. Until this tag arrives, every other closing tag is
                        // routed into this branch and ignored.
                        enListaFormasPago = false;
                        response.listaFormasPago.Add (formaPago);
                    }
                }
                else if (enListaIncumplimientos)
                {
                    // Same ordering rule as FormasPago: the code tag must precede the description
                    // tag, which commits the entry.
                    if (localName.Equals("CodigoMotivoIncumplimiento"))
                    {
                        motivoIncumplimento.CodigoMotivoIncumplimiento = value;
                    }
                    else if (localName.Equals("DescripcionMotivoIncumplimiento"))
                    {
                        motivoIncumplimento.DescripcionMotivoIncumplimiento = value;
                        enListaIncumplimientos = false;
                        response.listaIncumplimientosSumasa.Add(motivoIncumplimento);
                    }
                }
                else {
                    // Top-level fields, reached only when no element flag is raised. Resultado
                    // uses int.Parse and throws on empty text. The closing
                    // FinalizarServicioResponse tag ends buffering, after which nothing more is
                    // recorded.
                    if (localName.Equals ("MensajeUsuario"))
                        response.MensajeUsuario = value;
                    else if (localName.Equals ("importeFranquicia"))
                        response.importeFranquicia = value;
                            else if (localName.Equals ("DesactivaComboGremio"))
                        response.DesactivaComboGremio = value;
                    else if (localName.Equals ("Resultado"))
                        response.Resultado = int.Parse (value);
                    else if (localName.Equals ("Descripcion"))
                        response.Descripcion = value;
                    else if (localName.Equals ("listaGremiosAbiertos"))
                        enGremiosAbiertos = false;
                    else if (localName.Equals ("listaGremiosDisponibles"))
                        enGremiosDisponibles = false;
                    else if (localName.Equals ("FinalizarServicioResponse"))
                        buffering = false;
                }
            }
        }
    }
    /// <summary>
    /// Every list is created with the object, so the handler can add to it without null checks and
    /// a document with no entries of a kind still yields an empty list.
    /// </summary>
    public class FinalizarServicioResponse : AltelioResponse{
        public string MensajeUsuario;
        public string importeFranquicia;
        /// <summary>
        /// This "0" is what the response keeps when the DesactivaComboGremio tag is absent.
        /// </summary>
        public string DesactivaComboGremio = "0";
        public List<FranjaHoraria> FranjasHorarias = new List<FranjaHoraria>();
        /// <summary>
        /// Receives each completed Servicio in the order the closing tags arrive.
        /// </summary>
        public List<Servicio> listaServiciosSiniestro = new List<Servicio> ();
        /// <summary>
        /// Also receives GremioAbierto entries found outside listaGremiosDisponibles, each with
        /// esAntiguo set.
        /// </summary>
        public List<GremioAbierto> listaGremiosAbiertos = new List<GremioAbierto> ();
        public List<GremioAbierto> listaGremiosDisponibles = new List<GremioAbierto> ();
        public List<FormaPago> listaFormasPago = new List<FormaPago>();
        public List<MotivoIncumplimento> listaIncumplimientosSumasa = new List<MotivoIncumplimento>();
    }

    /// <summary>
    /// Starts with an empty list, so lstPerjudicados is non-null unless it is reassigned.
    /// </summary>
    public class GuardarPerjudicadosResponse : AltelioResponse {
        public List<Perjudicado> lstPerjudicados = new List<Perjudicado> ();						
    }

    /// <summary>
    /// Uses the same flag-and-current-object scheme as FinalizarServicioHandler. All nested objects
    /// feed a single Valoraciones, which reaches the response only when its closing tag arrives.
    /// </summary>
    public class ListarPartidasHandler : DefaultHandler
    {
        private ListarPartidasResponse response;
        private bool buffering = false;
        private string value;
        /// <summary>
        /// The root element name that opens and closes buffering. Passing it in lets one handler
        /// read responses whose root tag differs.
        /// </summary>
        private readonly string Tag;

        /// <summary>
        /// Created by the opening Valoraciones tag. Every nested list is filled on this object, so
        /// child elements must appear inside a Valoraciones.
        /// </summary>
        private Valoraciones valoraciones;
        private bool enValoraciones;
        private BaremoDisponible baremoDisponible;
        private bool enBaremoDisponible;
        private AccionesPartidas accionesPartida;
        private bool enAccionesPartidas;
        private Partida partida;
        private bool enPartida;
        private Ubicacion ubicacion;
        private bool enUbicacion;
        private PisoDanado pisoDanado;
        private bool enPisoDanado;
        private MotivosEdicion motivosEdicion;
        private bool enMotivosEdicion;
        /// <summary>
        /// Fully qualified as Altelio.Modelo.Categoria.
        /// </summary>
        private Altelio.Modelo.Categoria categoria;
        private bool enCategoria;

        /// <summary>
        /// Tag is compared with Equals, so a null Tag makes the first startElement call throw.
        /// </summary>
        public ListarPartidasHandler (string Tag)
        {
            this.Tag = Tag;
        }
        public override AltelioResponse getResponse ()
        {
            return response;
        }

        public override void startDocument ()
        {
            response = new ListarPartidasResponse ();
        }

        /// <summary>
        /// Tag is checked first, so a Tag equal to one of the element names below would start
        /// buffering instead of creating that object. Buffering is not checked here.
        /// </summary>
        public override void startElement (string uri, string localName, string name, List<HandlerAttribute> attributes)
        {
            if (localName.Equals (Tag))
                buffering = true;
            else if(localName.Equals ("Valoraciones"))
            {
                valoraciones = new Valoraciones ();
                enValoraciones = true;
            }
            else if (localName.Equals ("BaremoDisponible"))
            {
                baremoDisponible = new BaremoDisponible ();
                enBaremoDisponible = true;
            }
            else if (localName.Equals ("AccionesPartidas"))
            {
                accionesPartida = new AccionesPartidas ();
                enAccionesPartidas = true;
            }
            else if (localName.Equals ("Partida"))
            {
                partida = new Partida ();
                enPartida = true;
            }
            else if (localName.Equals ("Ubicacion"))
            {
                ubicacion = new Ubicacion ();
                enUbicacion = true;
            }
            else if (localName.Equals ("PisoDanado"))
            {
                pisoDanado = new PisoDanado ();
                enPisoDanado = true;
            }
            else if (localName.Equals ("MotivosEdicion"))
            {
                motivosEdicion = new MotivosEdicion ();
                enMotivosEdicion = true;
            } else if (localName.Equals ("Categoria"))
            {
                categoria = new Altelio.Modelo.Categoria ();
                enCategoria = true;
            }
        }

        /// <summary>
        /// Holds only the last text event; see FinalizarServicioHandler.elementValue for how stale
        /// text is read.
        /// </summary>
        public override void elementValue (string value)
        {
            this.value = value;
        }

        /// <summary>
        /// Nested flags are checked in this order: BaremoDisponible, AccionesPartidas, Partida,
        /// Ubicacion, PisoDanado, MotivosEdicion, Categoria. Nested elements are only examined
        /// while Valoraciones is open.
        /// </summary>
        public override void endElement (string uri, string localName, string name)
        {
            if (buffering) {
                if (enValoraciones) {
                    // Checked first, so tags shared with Partida (CodigoBaremo, LiteralBaremo,
                    // ImporteBaremo) fill the baremo while one is open.
                    if (enBaremoDisponible) {
                        if (localName.Equals ("PosicionLista")) {
                            // An empty value skips parsing and leaves PosicionLista unchanged. A
                            // null value, which happens when no text event has yet occurred,
                            // throws on the Equals call.
                            if (!value.Equals (string.Empty))
                                baremoDisponible.PosicionLista = int.Parse (value);
                        } else if (localName.Equals ("CodigoBaremo"))
                            baremoDisponible.CodigoBaremo = value;
                        else if (localName.Equals ("LiteralBaremo"))
                            baremoDisponible.LiteralBaremo = value;
                        else if (localName.Equals ("ImporteBaremo"))
                            baremoDisponible.ImporteBaremo = value;
                        else if (localName.Equals ("TipologiaBaremo")) {
                            if (!value.Equals (string.Empty))
                                baremoDisponible.TipologiaBaremo = int.Parse (value);
                        } else if (localName.Equals ("LogicaCalculo"))
                            baremoDisponible.LogicaCalculo = value;
                        else if (localName.Equals ("Categoria")) {
                            // startElement treats a Categoria child as a new category and raises
                            // enCategoria. Lowering the flag here undoes that, so the tag's text
                            // becomes the baremo's Categoria string rather than a
                            // Valoraciones.Categorias entry.
                            baremoDisponible.Categoria = value;
                            enCategoria = false;
                        } else if (localName.Equals ("BaremoDisponible")) {
                            // Commits the baremo to ListaBaremosDisponibles in document order.
                            valoraciones.ListaBaremosDisponibles.Add (baremoDisponible);
                            enBaremoDisponible = false;
                        }
                            
                    } else if (enAccionesPartidas) {
                        if (localName.Equals ("CodigoAccion")) {
                            if (!value.Equals (string.Empty))
                                accionesPartida.CodigoAccion = int.Parse (value);
                        } else if (localName.Equals ("LiteralAccion"))
                            accionesPartida.LiteralAccion = value;
                        else if (localName.Equals ("AccionesPartidas")) {
                            // CodigoAccion is parsed only when non-empty. The action is committed
                            // on its closing tag.
                            valoraciones.ListaAccionesPartidas.Add (accionesPartida);
                            enAccionesPartidas = false;
                        }
                    } else if (enPartida) {
                        // Numeric fields are parsed only when their text is non-empty. Amounts,
                        // sizes and other values are kept as strings.
                        if (localName.Equals ("NumeroPartida")) {
                            if (!value.Equals (string.Empty))
                                partida.NumeroPartida = int.Parse (value);
                        } else if (localName.Equals ("PartidaModificable")) {
                            if (!value.Equals (String.Empty))
                                partida.PartidaModificable = int.Parse (value);
                        } else if (localName.Equals ("CodigoBaremo"))
                            partida.CodigoBaremo = value;
                        else if (localName.Equals ("LiteralBaremo"))
                            partida.LiteralBaremo = value;
                        else if (localName.Equals ("PorcentajeDificultad")) {
                            if (!value.Equals (String.Empty))
                                partida.PorcentajeDificultad = int.Parse (value);
                        } else if (localName.Equals ("UnidadesHoras"))
                            partida.UnidadesHoras = value;
                        else if (localName.Equals ("AltoCm"))
                            partida.AltoCm = value;
                        else if (localName.Equals ("AnchoCm"))
                            partida.AnchoCm = value;
                        else if (localName.Equals ("ImporteBaremo"))
                            partida.ImporteBaremo = value;
                        else if (localName.Equals ("ImporteCalculado"))
                            partida.ImporteCalculado = value;
                        else if (localName.Equals ("ImporteManual"))
                            partida.ImporteManual = value;
                        else if (localName.Equals ("CodEstadoPartida"))
                            partida.CodEstadoPartida = value;
                        else if (localName.Equals ("LiteralEstadoPartida"))
                            partida.LiteralEstadoPartida = value;
                        else if (localName.Equals ("DescripcionPartida"))
                            partida.DescripcionPartida = value;
                        else if (localName.Equals ("CodigoUbicacion")) {
                            if (!value.Equals (String.Empty))
                                partida.CodigoUbicacion = int.Parse (value);
                        } else if (localName.Equals ("LiteralUbicacion"))
                            partida.LiteralUbicacion = value;
                        else if (localName.Equals ("PisoDanado")) {
                            // A PisoDanado child of a Partida raises enPisoDanado in startElement.
                            // Lowering it here makes the text become partida.PisoDanado instead of
                            // a ListaPisoDanados entry.
                            partida.PisoDanado = value;
                            enPisoDanado = false;
                        }
                        else if (localName.Equals ("LiteralPisoDanado"))
                            partida.LiteralPisoDanado = value;
                        else if (localName.Equals ("DescripcionDificultad"))
                            partida.DescripcionDificultad = value;
                        else if (localName.Equals ("AccionPartida"))
                            partida.AccionPartida = value;
                        else if (localName.Equals ("MotivoEdicion"))
                            partida.MotivoEdicion = value;
                        else if (localName.Equals ("DesMotivoEdicion"))
                            partida.DesMotivoEdicion = value;
                        else if (localName.Equals ("EsEdicion")) {
                            if (!value.Equals (string.Empty))
                                partida.EsEdicion = int.Parse (value);
                        } else if (localName.Equals ("Partida")) {
                            // Commits the partida to ListaPartidas and returns later tags to the
                            // other branches.
                            valoraciones.ListaPartidas.Add (partida);
                            enPartida = false;
                        }
                    } else if (enUbicacion) {
                        // Ubicacion's LiteralUbicacion only lands here when no Partida is open,
                        // because the Partida branch is checked first.
                        if (localName.Equals ("CodUbicacion")) {
                            if (!value.Equals (string.Empty))
                                ubicacion.CodUbicacion = int.Parse (value);
                        } else if (localName.Equals ("LiteralUbicacion"))
                            ubicacion.LiteralUbicacion = value;
                        else if (localName.Equals ("Ubicacion")) {
                            valoraciones.ListaUbicaciones.Add (ubicacion);
                            enUbicacion = false;
                        }
                    } else if (enPisoDanado) {
                        // Only reached for PisoDanado elements outside a Partida.
                        if (localName.Equals ("CodigoPisoDanado")) {
                            if (!value.Equals (string.Empty))
                                pisoDanado.CodigoPisoDanado = int.Parse (value);
                        } else if (localName.Equals ("LiteralPisoDanado"))
                            pisoDanado.LiteralPisoDanado = value;
                        else if (localName.Equals ("PisoDanado")) {
                            valoraciones.ListaPisoDanados.Add (pisoDanado);
                            enPisoDanado = false;
                        }
                    } else if (enMotivosEdicion) {
                        // Id, Cia and Des are kept as strings. NecesitaTexto and TipoEdicion are
                        // parsed only when non-empty.
                        if (localName.Equals ("Id"))
                            motivosEdicion.Id = value;
                        else if (localName.Equals ("Cia"))
                            motivosEdicion.Cia = value;
                        else if (localName.Equals ("Des"))
                            motivosEdicion.Des = value;
                        else if (localName.Equals ("NecesitaTexto")) {
                            if (!value.Equals (string.Empty))
                                motivosEdicion.NecesitaTexto = int.Parse (value);
                        } else if (localName.Equals ("TipoEdicion")) {
                            if (!value.Equals (string.Empty))
                                motivosEdicion.TipoEdicion = int.Parse (value);
                        } else if (localName.Equals ("MotivosEdicion")) {
                            valoraciones.LstMotivosEdicion.Add (motivosEdicion);
                            enMotivosEdicion = false;
                        }
                    } else if (enCategoria) {
                        // Only reached for a Categoria that is not inside a BaremoDisponible.
                        if (localName.Equals ("IdentificadorCategoria")) {
                            categoria.IdentificadorCategoria = value;
                        } else if (localName.Equals ("LiteralCategoria")) {
                            categoria.LiteralCategoria = value;
                        } else if (localName.Equals ("Categoria")) {
                            valoraciones.Categorias.Add (categoria);
                            enCategoria = false;
                        }
                    } else {
                        // Tags directly under Valoraciones. Any other tag name at this level is
                        // ignored.
                        if (localName.Equals ("DescripcionError"))
                            valoraciones.DescripcionError = value;
                        else if (localName.Equals ("Valoraciones")) {
                            // Until this point response.valoraciones is null, so a document
                            // without a Valoraciones element leaves it null.
                            response.valoraciones = valoraciones;
                            enValoraciones = false;
                        }
                    }
                } else {
                    // EstaEnHistorico and EstaEnBuzon use bool.Parse, which accepts "true" or
                    // "false" in any letter case and throws FormatException on other text,
                    // including empty text. Resultado is parsed with no empty check, and the
                    // closing Tag ends buffering.
                    if (localName.Equals ("EstaEnHistorico"))
                        response.EstaEnHistorico = bool.Parse (value);
                    else if (localName.Equals ("AbreGremios")) {
                        // An empty AbreGremios leaves the int default, 0.
                        if (!value.Equals (string.Empty))
                            response.AbreGremios = int.Parse (value);
                    } else if (localName.Equals ("EstaEnBuzon"))
                        response.EstaEnBuzon = bool.Parse (value);
                    else if (localName.Equals ("MostrarCheckPresupuesto")) {
                        // These presentation and amount fields are copied as raw strings, with no
                        // parsing.
                        response.MostrarCheckPresupuesto = value;
                    } else if (localName.Equals ("EstadoCheck")) {
                        response.EstadoCheck = value;
                    } else if (localName.Equals ("IVAPorcentaje")) {
                        response.IVAPorcentaje = value;
                    } else if (localName.Equals ("IVACalculado")) {
                        response.IVACalculado = value;
                    } else if (localName.Equals ("BaseImponible")) {
                        response.BaseImponible = value;
                    } else if (localName.Equals ("MostrarBotonesAceptarPendiente")) {
                        response.MostrarBotonesAceptarPendiente = value;
                    } else if (localName.Equals ("MostrarPresupuestoAsistenciaBanco")) {
                        response.MostrarPresupuestoAsistenciaBanco = value;
                    } else if (localName.Equals ("EnvioPresupuestoAsistenciaACompañia")) {
                        response.EnvioPresupuestoAsistenciaACompañia = value;
                    } else if (localName.Equals ("Resultado"))
                        response.Resultado = int.Parse (value);
                    else if (localName.Equals ("Descripcion"))
                        response.Descripcion = value;
                    else if (localName.Equals (Tag))
                        buffering = false;
                }
            }
        }
    }

    /// <summary>
    /// Fields not set by the handler keep their defaults: false for the bools, 0 for AbreGremios
    /// and null for the strings and valoraciones.
    /// </summary>
    public class ListarPartidasResponse : AltelioResponse
    {
        public bool EstaEnHistorico;
        public int AbreGremios;
        public bool EstaEnBuzon;
        /// <summary>
        /// Assigned only when the closing Valoraciones tag is processed.
        /// </summary>
        public Valoraciones valoraciones;
        public string MostrarCheckPresupuesto;
        public string EstadoCheck;
        public string IVAPorcentaje;
        public string IVACalculado;
        public string BaseImponible;
        public string MostrarBotonesAceptarPendiente;
        public string MostrarPresupuestoAsistenciaBanco;
        public string EnvioPresupuestoAsistenciaACompañia;
    }

    /// <summary>
    /// Both Id and Descripcion are kept as strings, with no parsing.
    /// </summary>
    public class Garantia
    {
        public string Id;
        public string Descripcion;
    }
}
