/*
 * Reads Resultado and Descripcion from the NuevaAperturaServicioAsistenciaResponse element into a
 * response object created fresh at that element.
 */
using System.Collections.Generic;
namespace Altelio{
public class NuevaAperturaServicioAsistenciaHandler:DefaultHandler{
/// <summary>
/// Root element name, used for both the start and the end check.
/// </summary>
private readonly string tag = "NuevaAperturaServicioAsistenciaResponse";
private NuevaAperturaServicioAsistenciaResponse response;

		private bool buffering;
		
		private string value;
        
		public override AltelioResponse getResponse(){
			return response;
		}

        public override void startDocument(){
            response = new NuevaAperturaServicioAsistenciaResponse();
        }
        public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes){
            if(this.tag.Equals(localName)){
                // The root's start replaces the object from startDocument, so a second root
                // element would discard values read under the first.
                this.response = new NuevaAperturaServicioAsistenciaResponse();
				this.buffering = true;
            }
        }
        public override void elementValue(string value){
            this.value = value;
        }
        public override void endElement(string uri, string localName, string name){
			if(buffering){
                if(localName.Equals("Resultado")){
                    // Empty Resultado text is skipped, leaving the base default of -1 instead of
                    // throwing in int.Parse.
                    if(!value.Equals(string.Empty))
                    this.response.Resultado =int.Parse(value);
                }else if(localName.Equals("Descripcion")){
                    this.response.Descripcion = value;
                }else if(this.tag.Equals(localName)){
                    this.buffering = false;
                }
			}
		}
}
}
