using Android.Graphics;

namespace Altelio
{
	/// <summary>
	/// A photo, video or document attached to a service.
	/// </summary>
	public class Multimedia
	{
		public string referencia;
		public string descripcion;
		public string fecha;
		public string forma;
		public string acceso;
		public string TipoObjeto;
		public string MomentoReparacion;
		public Bitmap imageBitmap;
	}
}
