/*
 * Fills a MotivoRetrasoResponse from its root element. CodigoMotivo and DescripcionMotivo go into
 * the response's single motivo, and Resultado and Descripcion go into the base fields.
 */
using System.Collections.Generic;
namespace Altelio{
public class MotivoRetrasoHandler:DefaultHandler{
private MotivoRetrasoResponse response;

		private bool buffering;
		
		private string value;
        
		public override AltelioResponse getResponse(){
			return response;
		}
        public override void startDocument(){
            response = new MotivoRetrasoResponse();
        }
        public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes){
            if(localName.Equals("MotivoRetrasoResponse")){
				buffering = true;
            }
        }
        public override void elementValue(string value){
            this.value = value;
        }
        public override void endElement(string uri, string localName, string name){
			if(buffering){
                if(localName.Equals("CodigoMotivo")){
                    // The response constructor already created motivo, so no null check is needed;
                    // a second CodigoMotivo overwrites the first.
                    response.motivo.CodigoMotivo =value;
                }else if(localName.Equals("DescripcionMotivo")){
                    response.motivo.DescripcionMotivo = value;
                }else if(localName.Equals("Resultado")){
                    // Empty or non-numeric text makes int.Parse throw FormatException.
                    response.Resultado =int.Parse(value);
                }else if(localName.Equals("Descripcion")){
                    response.Descripcion = value;
                }else if(localName.Equals("MotivoRetrasoResponse")){
                    buffering = false;
                }
                
			}
		}
}
}
