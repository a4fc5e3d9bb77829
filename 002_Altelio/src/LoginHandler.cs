/*
 * Fills a LoginResponse from the LoginResponse element. At the top level it reads Guid,
 * NumeroMinutosCaducidad, VisualizaImporte, Resultado and Descripcion, and inside ElProfesional it
 * reads Nombre and Apellidos. Text arrives through elementValue and is assigned when each tag
 * closes, and nothing outside the root is read.
 */
using System.Collections.Generic;
namespace Altelio{
public class LoginHandler:DefaultHandler{
private LoginResponse response;
		
		private bool buffering;
		
		private string value;
        bool enElProfesional;
		public override AltelioResponse getResponse(){
			return response;
		}
        public override void startDocument(){
            response = new LoginResponse();
        }
        public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes){
            if(localName.Equals("LoginResponse")){
				buffering = true;
            }
            if(localName.Equals("ElProfesional")){
                enElProfesional=true;
                // The Profesional exists only once its element starts; a reply without
                // ElProfesional leaves the field null.
                response.ElProfesional = new Profesional();
            }            
        }
        public override void elementValue(string value){
            this.value = value;
        }
        public override void endElement(string uri, string localName, string name){
			if(buffering){
                // Inside ElProfesional only Nombre and Apellidos are read, so a Descripcion or
                // Resultado there is ignored.
                if(enElProfesional){
                    if(localName.Equals("Nombre")){
                        response.ElProfesional.Nombre = value;
                    }else if(localName.Equals("Apellidos")){
                        response.ElProfesional.Apellidos = value;
                    }else if(localName.Equals("ElProfesional")){
                        enElProfesional = false;
                    }
                }else{
                    if(localName.Equals("Guid")){
                        response.Guid =value;
                    }else if(localName.Equals("NumeroMinutosCaducidad")){
                        // Empty or non-numeric text makes int.Parse throw FormatException, which
                        // leaves the parse unfinished.
                        response.NumeroMinutosCaducidad = int.Parse(value);
                    }else if(localName.Equals("VisualizaImporte")){
                        response.VisualizaImporte = int.Parse(value);
                    }else if(localName.Equals("Resultado")){
                        response.Resultado =int.Parse(value);
                    }else if(localName.Equals("Descripcion")){
                        response.Descripcion = value;
                    }else if(localName.Equals("LoginResponse")){
                        buffering = false;
                    }
                }
			}
		}
}
}
