/*
 * Display titles under names that mostly match Pantallas, with shorter or different wording in
 * places. Unlike Pantallas, some constants here share a value, so a value does not identify a
 * single constant. Where a name exists in both classes the text may differ, so the two classes
 * can't be swapped without changing what is shown.
 */
using System;
namespace Altelio
{
    public class Titulos
    {
        // Screens
        public const String Inicio = "Inicio";
        public const String Lista_Servicios = "Lista servicios";
        public const String Mapa_Servicios = "Mapa servicios";
        public const String Detalle_Servicio = "Detalle servicio";
        public const String Detalle_Servicio_Cerrado = "Detalle servicio cerrado";
        public const String Calendario = "Calendario";
        /// <summary>
        /// Written without the accent that Pantallas.Buzon carries.
        /// </summary>
        public const String Buzon = "Buzon";
        public const String Reclamaciones = "Reclamaciones";
        public const String Gestion_Proveedores = "Gestión pedidos";
        public const String Lista_Servicios_Ofrecidos = "Servicios ofrecidos";
        /// <summary>
        /// Reads "Confirmar primera visita", longer than the Pantallas value for the same name.
        /// </summary>
        public const String Confirmar_Visita = "Confirmar primera visita";
        public const String Cambio_Estado = "Cambio de estado";
        public const String Presupuesto_Cierre = "Presupuesto y cierre";
        public const String CrearPartida = "Crear partida";
        public const String Adjuntar_Ficheros = "Adjuntar ficheros";
        public const String Anular_Servicio = "Anular servicio";
        public const String Desasignar_Servicio = "Desasignar servicio";
        public const String Confirmar_Siniestro = "Confirmar siniestro";
        /// <summary>
        /// Confirmar_Siniestro2 and 3 share their value with Confirmar_Siniestro, so all three show
        /// the same title.
        /// </summary>
        public const String Confirmar_Siniestro2 = "Confirmar siniestro";
        public const String Confirmar_Siniestro3 = "Confirmar siniestro";
        /// <summary>
        /// Adds "siniestro" after the colon, unlike the Pantallas value for this name.
        /// </summary>
        public const String Confirmar_Siniestro_Consulta = "Confirmar siniestro: consulta siniestro";
        public const String Nueva_Apertura = "Nueva apertura";
        public const String Nueva_Apertura_servicio = "Nueva apertura: Abrir servicio";
        public const String Nueva_Apertura_Asistencia = "Nueva apertura: Abrir asistencia/mejora";
        public const String Pedidos_Servicio = "Pedidos servicio";
        public const String Rechazar_Partida = "Presupuesto y cierre: Rechazar partida";
        public const String Modifica_Partida = "Presupuesto y cierre: Modificar partida";
        public const String Ver_Partida = "Presupuesto y cierre: Ver partida";
        public const String Terminar_Servico = "Presupuesto y cierre: Terminar servicio";
        public const String Terminar_Servicio_Manitas = "Presupuesto y cierre: Selección trabajos realizados";
        public const String Factura_Servicio = "Factura del servicio";
        public const String Guardar_Albaran = "Guardar albarán";
        public const String Guardar_Hoja_Encargo = "Guardar hoja de encargo";
        public const String Guardar_Presupuesto = "Guardar presupuesto";
        /// <summary>
        /// Same value as Guardar_Presupuesto, so both screens get an identical title.
        /// </summary>
        public const String Guardar_Presupuesto_Sin_Firma = "Guardar presupuesto";
        /// <summary>
        /// Reads "Guardar DNI Cliente" here, while Pantallas uses "Guardar documento acreditativo"
        /// for the same name.
        /// </summary>
        public const String Guardar_DNI_Cliente = "Guardar DNI Cliente";
        public const String Firmar_declaracion_responsabilidad = "Firmar declaración de responsabilidad";
    }
}
