using System.Collections.Generic;

namespace Altelio
{
    /// <summary>
    /// Reply to the service list request; the list starts empty, so it is never null.
    /// </summary>
    public class ListarServiciosSiniestroResponse : AltelioResponse
    {
        public List<ServicioSmall> ListaServicios = new System.Collections.Generic.List<ServicioSmall>();
    }
}
