/*
 * Reads a MostrarPresupuestoEncargoResponse. Under the root, each closing Contenido, Resultado,
 * Descripcion or idPresupuestoEncargo tag copies the last text into the response, at any depth.
 */
using System.Collections.Generic;
namespace Altelio{
public class MostrarPresupuestoEncargoHandler:DefaultHandler{
private MostrarPresupuestoEncargoResponse response;

		private bool buffering;
        private bool enBase64Binary = false;
		private string value;
        public string idPrespuestoEncargo;
        public string contenido;
		public override AltelioResponse getResponse(){
			return response;
		}

        public override void startDocument(){
            response = new MostrarPresupuestoEncargoResponse();
        }
        public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes){
            if(localName.Equals("MostrarPresupuestoEncargoResponse")){
				buffering = true;
            }
        }
        public override void elementValue(string value){
            this.value = value;
        }
        public override void endElement(string uri, string localName, string name){
			if(buffering){
                if(localName.Equals("Contenido")){
                    // Each Contenido element becomes a separate list entry, kept in the order the
                    // elements close.
                    this.response.contenido.Add(value);
                }else if(localName.Equals("Resultado")){
                    // Empty or non-numeric text makes int.Parse throw FormatException.
                    this.response.Resultado =int.Parse(value);
                }else if(localName.Equals("Descripcion")){
                    this.response.Descripcion = value;
                }else if(localName.Equals("idPresupuestoEncargo")){
                    // Matching is case-sensitive, so only the lowercase idPresupuestoEncargo tag
                    // fills this field.
                    this.response.idPrespuestoEncargo = value;
                }else if(localName.Equals("MostrarPresupuestoEncargoResponse")){
                    buffering = false;
                }
			}
		}
}
}
