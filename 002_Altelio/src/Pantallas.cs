/*
 * Screen names as string constants. Fragments pass them to their base constructor and store them
 * in TagName, they are handed to NavigationCallback.IrAEstado and VolverAEstadoAnterior to move
 * between screens, and TagName also serves as dialog title, so the text is visible to the user.
 * Every value differs from every other, even where the wording is meant to read alike, which lets
 * a value stand for one screen.
 */
using System;
namespace Altelio
{
    /// <summary>
    /// Holds only constants; it is referenced by name and never needs an instance.
    /// </summary>
    public class Pantallas
    {
        // Screens
        public const String Inicio = "Inicio";
        /// <summary>
        /// Values may contain spaces and accented letters, as "Buzón" shows, since they are
        /// compared and displayed as plain text.
        /// </summary>
        public const String Lista_Servicios = "Lista servicios";
        public const String Plan_Calidad = "Plan Calidad";
        public const String Mapa_Servicios = "Mapa servicios";
        public const String Detalle_Servicio = "Detalle servicio";
        public const String Detalle_Servicio_Cerrado = "Detalle servicio cerrado";
        public const String Calendario = "Calendario";
        public const String Buzon = "Buzón";
        public const String CoberturasCondicionesDelServicio = "Coberturas condiciones del servicio";
        public const String GasesFluorados = "Gases Fluorados";
        /// <summary>
        /// GasesFluorados2 to 5 mark the further steps of the same form, told apart only by the
        /// trailing digit.
        /// </summary>
        public const String GasesFluorados2 = "Gases Fluorados 2";
        public const String GasesFluorados3 = "Gases Fluorados 3";
        public const String GasesFluorados4 = "Gases Fluorados 4";
        public const String GasesFluorados5 = "Gases Fluorados 5";
        public const String ParteVisita = "Parte Visita";
        public const String Reclamaciones = "Reclamaciones";
        public const String Gestion_Proveedores = "Gestión pedidos";
        public const String Lista_Servicios_Ofrecidos = "Servicios ofrecidos";
        public const String Confirmar_Visita = "Confirmar visita";
        public const String Cambio_Estado = "Cambio de estado";
        /// <summary>
        /// Sub-screens carry the parent screen's text as a prefix followed by a colon, as here with
        /// Cambio de estado.
        /// </summary>
        public const String Registrar_Pedido = "Cambio de estado: registro de pedidos";
        public const String Presupuesto_Cierre = "Presupuesto y cierre";
        public const String Renovacion_Aparatos = "Renovacion aparatos";
        public const String CrearPartida = "Crear partida";
        public const String Adjuntar_Ficheros = "Adjuntar ficheros";
        public const String Anular_Servicio = "Anular servicio";
        public const String Desasignar_Servicio = "Desasignar servicio";
        public const String Confirmar_Siniestro = "Confirmar siniestro";
        /// <summary>
        /// Confirmar_Siniestro2 to 4 differ from Confirmar_Siniestro only by one to three trailing
        /// dots, which keeps each value unique while the visible text reads almost the same.
        /// </summary>
        public const String Confirmar_Siniestro2 = "Confirmar siniestro..";
        public const String Confirmar_Siniestro3 = "Confirmar siniestro...";
        public const String Confirmar_Siniestro4 = "Confirmar siniestro....";
        public const String Confirmar_Siniestro_Consulta = "Confirmar siniestro: consulta";
        public const String Nueva_Apertura = "Nueva apertura";
        public const String Nueva_Apertura_servicio = "Nueva apertura: Abrir servicio";
        public const String Nueva_Apertura_Asistencia = "Nueva apertura: Abrir asistencia/mejora";
        public const String Pedidos_Servicio = "Pedidos servicio";
        /// <summary>
        /// The five Presupuesto y cierre sub-screens from here on share that prefix, matching
        /// Presupuesto_Cierre.
        /// </summary>
        public const String Rechazar_Partida = "Presupuesto y cierre: Rechazar partida";
        public const String Modifica_Partida = "Presupuesto y cierre: Modificar partida";
        public const String Ver_Partida = "Presupuesto y cierre: Ver partida";
        public const String Terminar_Servico = "Presupuesto y cierre: Terminar servicio";
        public const String Terminar_Servicio_Manitas = "Presupuesto y cierre: Selección trabajos realizados";
        public const String Factura_Servicio = "Factura del servicio";
        public const String Guardar_Albaran = "Guardar albarán";
        public const String Guardar_Hoja_Encargo = "Guardar hoja de encargo";
        public const String Guardar_Hoja_Encargo_Sin_Firma = "Guardar hoja de encargo sin firma";
        public const String Guardar_Presupuesto = "Guardar presupuesto";
        public const String Guardar_Presupuesto_Sin_Firma = "Guardar presupuesto sin firma";
        public const String Detalle_Reclamacion = "Detalle reclamación";
        public const String Sincronizacion = "Sincronización";
        public const String Alertas = "Alertas";
        public const String Lista_Perjudicados = "Información de perjudicados";
        public const String Editar_Perjudicado = "Editar información de perjudicado";
        public const String Nuevo_Perjudicado = "Agregar nuevo perjudicado";
        public const String Guardar_Presupuesto_Cristalero = "Guardar presupuesto cristalero";
        public const String Guardar_DNI_Cliente = "Guardar documento acreditativo";
        public const String Firmar_declaracion_responsabilidad = "Declaración responsabilidad";
        public const String Parte_revision = "Parte Revision";
        /// <summary>
        /// Parte_revision2 to 4 use the same trailing-dot scheme as Confirmar_Siniestro to stay
        /// distinct from Parte_revision.
        /// </summary>
        public const String Parte_revision2 = "Parte Revision..";
        public const String Parte_revision3 = "Parte Revision...";
        public const String Parte_revision4 = "Parte Revision....";
        public const String Imprimir_Parte_Revision = "Imprimir Parte de Revisión";
        public const String Fecha_Desde = "Fecha Desde";
        public const String Fecha_Hasta = "Fecha Hasta";
        /// <summary>
        /// These three have English names but Spanish values; comparisons and titles use the value,
        /// not the name.
        /// </summary>
        public const String Appointments = "Citas de Servicio";
        public const String Unconfirmed = "Sin Confirmar";
        public const String PteCitar = "Pendiente Citar";
    }
}
