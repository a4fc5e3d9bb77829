/*
 * Creates a RecepcionAlbaranFirmadoResponse at document start and returns it from getResponse. The
 * event methods never write to that object, so only the base Resultado and Descripcion defaults
 * reach the caller.
 */
using System.Collections.Generic;
namespace Altelio{
public class RecepcionAlbaranFirmadoHandler:DefaultHandler{
private RecepcionAlbaranFirmadoResponse response;

		private bool buffering;
		
		private string value;
        
		/// <summary>
		/// Returns null until startDocument has been called.
		/// </summary>
		public override AltelioResponse getResponse(){
			return response;
		}
        public override void startDocument(){
            response = new RecepcionAlbaranFirmadoResponse();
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
