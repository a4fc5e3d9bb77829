/*
 * Data holder for a PDF document's id, Base64 content and path, each set to an empty string rather
 * than null when constructed.
 */
using System;

namespace Altelio.Modelo
{
    public class Contenido
    {
        public String idDocumentoPDF;
        public String base64Binary;
        public String rutaDocumento;

        public Contenido()
        {
            idDocumentoPDF = "";
            base64Binary = "";
            rutaDocumento = "";
        }

    }
}
