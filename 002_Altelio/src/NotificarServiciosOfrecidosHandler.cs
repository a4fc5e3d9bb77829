/*
 * Creates a NotificarServiciosOfrecidosResponse when the document starts and returns it from
 * getResponse. None of its fields is ever assigned here, so the base Resultado and Descripcion
 * defaults are what callers see.
 */
using System.Collections.Generic;
namespace Altelio{
public class NotificarServiciosOfrecidosHandler:DefaultHandler{
private NotificarServiciosOfrecidosResponse response;

		private bool buffering;
		
		private string value;
        
		/// <summary>
		/// Null if called before startDocument.
		/// </summary>
		public override AltelioResponse getResponse(){
			return response;
		}
        public override void startDocument(){
            response = new NotificarServiciosOfrecidosResponse();
        }
        public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes){
            if(localName.Equals("")){
				buffering = true;
            }
        }
        public override void elementValue(string value){
            this.value = value;
        }
        public override void endElement(string uri, string localName, string name){
			if(buffering){
                if(localName.Equals("")){
                    buffering = false;
                }
			}
		}
}
}
