/*
 * Collects TrabajoRealizadoGremio items into a ListarTrabajosManitasResponse. Each item starts at
 * its opening tag, takes idTrabajo and descripcion from the text of closing tags, and is appended
 * when its own tag closes. Resultado and Descripcion are read only outside an item, and nothing is
 * read outside the ListarTrabajosManitasResponse root.
 */
using System.Collections.Generic;
namespace Altelio{
public class ListarTrabajosManitasHandler:DefaultHandler{
private ListarTrabajosManitasResponse response;

		private bool buffering;
		
		private string value;
        
        private TrabajoRealizadoGremio trabajoRealizadoGremio;
        private bool enTrabajoRealizadoGremio=false;
		public override AltelioResponse getResponse(){
			return response;
		}

        public override void startDocument(){
            response = new ListarTrabajosManitasResponse();
        }
        public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes){
            if(localName.Equals("ListarTrabajosManitasResponse")){
				buffering = true;
            }  
            if(localName.Equals("TrabajoRealizadoGremio")){
                trabajoRealizadoGremio = new TrabajoRealizadoGremio();
                enTrabajoRealizadoGremio = true;
            }
        }
        public override void elementValue(string value){
            this.value = value;
        }
        public override void endElement(string uri, string localName, string name){
			if(buffering){
                if(enTrabajoRealizadoGremio){
                    if(localName.Equals("idTrabajo")){
                        trabajoRealizadoGremio.idTrabajo = value;
                    }else if(localName.Equals("descripcion")){
                        // Equals is case-sensitive, so lowercase descripcion fills the item while
                        // capitalised Descripcion outside an item fills the response.
                        trabajoRealizadoGremio.descripcion = value;
                    }else if(localName.Equals("TrabajoRealizadoGremio")){
                        // An item is kept only once its closing tag arrives.
                        response.TrabajosRealizadosGremios.Add(trabajoRealizadoGremio);
                        enTrabajoRealizadoGremio = false;
                    }
                }else{
                    if(localName.Equals("Resultado")){
                        // Empty or non-numeric text makes int.Parse throw FormatException.
                        response.Resultado =int.Parse(value);
                    }else if(localName.Equals("Descripcion")){
                        response.Descripcion = value;
                    }else if(localName.Equals("ListarTrabajosManitasResponse")){
                        buffering = false;
                    }
                }
                
			}
		}
}
}
