/*
 * Reads a MostrarHojaEncargoResponse. Under the root, each closing Contenido, Resultado,
 * Descripcion or IdPresupuesto tag copies the last text into the response, at any nesting depth.
 */
using System.Collections.Generic;
namespace Altelio{
public class MostrarHojaEncargoHandler:DefaultHandler{
private MostrarHojaEncargoResponse response;

		private bool buffering;
        private bool enBase64Binary = false;
		private string value;
        public string idPrespuesto;
        public string contenido;
		public override AltelioResponse getResponse(){
			return response;
		}

        public override void startDocument(){
            response = new MostrarHojaEncargoResponse();
        }
        public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes){
            if(localName.Equals("MostrarHojaEncargoResponse")){
				// Reading starts only at this root, so matching tags before it change nothing.
				buffering = true;
            }
        }
        public override void elementValue(string value){
            this.value = value;
        }
        public override void endElement(string uri, string localName, string name){
			if(buffering){
                if(localName.Equals("Contenido")){
                    // Each Contenido element adds its own list entry in document order, so two
                    // chunks stay two strings rather than one joined value.
                    this.response.contenido.Add(value);
                }else if(localName.Equals("Resultado")){
                    // Empty or non-numeric text makes int.Parse throw FormatException.
                    this.response.Resultado =int.Parse(value);
                }else if(localName.Equals("Descripcion")){
                    this.response.Descripcion = value;
                }else if(localName.Equals("IdPresupuesto")){
                    this.response.idPrespuesto = value;
                }else if(localName.Equals("MostrarHojaEncargoResponse")){
                    buffering = false;
                }
			}
		}
}
}
