using System.Collections.Generic;

namespace Altelio
{
	/// <summary>
	/// A trade opened on a service, to activate or add.
	/// </summary>
	public class GremioAbierto
	{
		public string Codigo;
		public string Literal;
		public string Activo;
		public string Nuevo;
		public bool esAntiguo;
		public string Comentario;
		public string FechaParaCuando;
		public string HoraFranja;
		public string AfectadosAltaServicio;
		public List<Perceptor> perceptores;
		public List<Perceptor> perceptoresAsignados;
		public List<Perceptor> perceptoresDisponibles;
	}
}
