/*
 * Creates a NuevaAperturaGremioResponse at document start and returns it unchanged. The event
 * methods only track buffering and the last text, and never write to the response, so its base
 * defaults stay.
 */
using System.Collections.Generic;
namespace Altelio{
public class NuevaAperturaGremioHandler:DefaultHandler{
private NuevaAperturaGremioResponse response;

		private bool buffering;
		
		private string value;
        
		/// <summary>
		/// Null before startDocument runs.
		/// </summary>
		public override AltelioResponse getResponse(){
			return response;
		}
        public override void startDocument(){
            response = new NuevaAperturaGremioResponse();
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
