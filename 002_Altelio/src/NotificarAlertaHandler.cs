/*
 * Creates a NotificarAlertaResponse at document start and hands it back from getResponse. No
 * handler method assigns any of its fields, so Resultado and Descripcion keep the base defaults
 * whatever the XML holds.
 */
using System.Collections.Generic;
namespace Altelio{
public class NotificarAlertaHandler:DefaultHandler{
private NotificarAlertaResponse response;

		private bool buffering;
		
		private string value;
        
		/// <summary>
		/// Returns null until startDocument has run.
		/// </summary>
		public override AltelioResponse getResponse(){
			return response;
		}
        public override void startDocument(){
            response = new NotificarAlertaResponse();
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
