/*
 * Builds a ListarServiciosSiniestroResponse from the events SaxParser sends. startDocument creates
 * the response, and startElement raises flags and creates a ServicioSmall or Partida. elementValue
 * keeps the latest text, and endElement stores that text in whichever object the flags point at. A
 * service record opens at a Servicio element and is appended to ListaServicios when its
 * LstPartidas closes. Each partida is added to the current service when its LPartida closes. Tags
 * outside the root element named by Tag are ignored, and getResponse returns null until
 * startDocument has run.
 */
using System.Collections.Generic;
namespace Altelio{
public class ListarServiciosSiniestroHandler:DefaultHandler{
private ListarServiciosSiniestroResponse response;

		/// <summary>
		/// True only between the opening and closing root tag; endElement does nothing while it is
		/// false.
		/// </summary>
		private bool buffering;
		
		private string value;
    
        private ServicioSmall servicio;
        private bool enListaServicio=false;
        /// <summary>
        /// Set when a Servicio starts outside a partida and cleared when LstPartidas closes; while
        /// set, Resultado and Descripcion tags are not read.
        /// </summary>
        private bool enServicio = false;
        /// <summary>
        /// Set on LPartida start; cleared when LPartida closes, or earlier when a Partida tag
        /// closes with empty text.
        /// </summary>
        private bool enPartida = false;
        private Partida partida;
        int aux=0;
        private int contServ;
        private string Tag = "ListarServiciosSiniestroResponse";
        public ListarServiciosSiniestroHandler():base(){
            Tag = this.Tag;
        }

        public override AltelioResponse getResponse(){
            return response;
        }
        public override void startDocument(){
            response = new ListarServiciosSiniestroResponse();
        }
        public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes){
            if(localName.Equals(this.Tag)){
				buffering = true;
                
            }else if(localName.Equals("LstServicios")){
                enListaServicio=true;
                contServ=0;
                
            }else if(localName.Equals("Servicio")){                
                // A Servicio starting inside a partida keeps the current service instead of
                // starting a new one.
                if(!enPartida){
                    servicio = new ServicioSmall();
                    enServicio = true;
                }                 
            }else if(localName.Equals("LPartida")){
                // Each LPartida start creates a fresh Partida, replacing any earlier one that was
                // never added.
                partida = new Partida();
                enPartida = true;
            }
        } 
        public override void elementValue(string value){
            // Only the last text seen is kept; it is cleared when an element starts, so an end
            // tag of an element with no text reads an empty string.
            this.value = value;
        }
        public override void endElement(string uri, string localName, string name){
			if(buffering){
                if(enServicio){
                    if(localName.Equals("Servicio") && !enPartida){
                        // The closing "Servicio" tag gives the service number; a "Servicio"
                        // ending inside a partida does not land here.
                        servicio.NumServicio = value;
                    }else if(localName.Equals("Gremio")){
                        // Gremio and Situacion are tested before the partida branch, so they set
                        // the service's fields even when they close inside a partida.
                        servicio.Gremio = value;
                    }else if(localName.Equals("Situacion")){
                        servicio.Situacion = value;
                    }else if(enPartida){
                        if(localName.Equals("Partida")){
                            // An empty Partida ends partida mode at once, so later partida tags
                            // and the closing LPartida fall past this branch and that partida is
                            // never added to the service.
                            if(value.Equals(string.Empty)){
                                enPartida = false;
                            }else{
                              partida.partida = value;                              
                            }
                        }else if(localName.Equals("NumeroPartida")){
                            if(!value.Equals(string.Empty)){
                               // Numeric fields are parsed only when non-empty, so an empty tag
                               // keeps the Partida default; non-numeric text makes int.Parse throw
                               // FormatException out of Parse.
                               partida.NumeroPartida = int.Parse(value);
                            }
                        }else if(localName.Equals("Modificable")){
                                if(!value.Equals(string.Empty)){
                                    partida.PartidaModificable = int.Parse(value);
                                }
			   
                        }else if(localName.Equals("codigoBaremo")){
                            partida.CodigoBaremo = value;
                        }else if(localName.Equals("literalBaremo")){
                            partida.LiteralBaremo = value;
                        }else if(localName.Equals("porcentajeDificultad")){
                            if(!value.Equals(string.Empty)){
                                partida.PorcentajeDificultad = int.Parse(value);
                            }
			   
                        }else if(localName.Equals("unidadesHoras")){
                            partida.UnidadesHoras = value;
                        }else if(localName.Equals("alto")){
                            partida.AltoCm = value;
                        }else if(localName.Equals("ancho")){
                            partida.AnchoCm = value;
                        }else if(localName.Equals("importeBaremo")){
                            partida.ImporteBaremo = value;
                        }else if(localName.Equals("importeCalculado")){
                            partida.ImporteCalculado = value;
                        }else if(localName.Equals("importeManual")){
                            partida.ImporteManual = value;
                        }else if(localName.Equals("estado")){
                            partida.CodEstadoPartida = value;
                        }else if(localName.Equals("literalEstadoPartida")){
                            partida.LiteralEstadoPartida = value;
                        }else if(localName.Equals("descripcionPartida")){
                            partida.DescripcionPartida = value;
                        }else if(localName.Equals("codigoUbicacion")){
                            if(!value.Equals(string.Empty)){
                                partida.CodigoUbicacion = int.Parse(value);
                            }
			   
                        }else if(localName.Equals("literalUbicacion")){
                            partida.LiteralUbicacion = value;
                        }else if(localName.Equals("PisoDanado")){
                            partida.PisoDanado = value;
                        }else if(localName.Equals("literalPisoDanado")){
                            partida.LiteralPisoDanado = value;
                        }else if(localName.Equals("DescripcionDificultad")){
                            partida.DescripcionDificultad = value;
                        }else if(localName.Equals("accion")){
                            partida.AccionPartida = value;
                        }else if(localName.Equals("motivo")){
                            partida.MotivoEdicion = value;
                        }else if(localName.Equals("descripcion")){
                            partida.DesMotivoEdicion = value;
                        }else if(localName.Equals("esEdicion")){
                            if(!value.Equals(string.Empty)){
                                partida.EsEdicion = int.Parse(value);
                            }
			   
                        }else if(localName.Equals("LPartida")){
                            // A partida joins the current service only when its LPartida closes
                            // while partida mode is still on.
                            this.servicio.LstPartidas.Add(partida);
                            enPartida = false;
                        }
                        
                   }else if(localName.Equals("LstPartidas")){
                       // A service is appended when its LstPartidas closes, not at its Servicio
                       // tag. For example,
                       // <Servicio>12</Servicio><Gremio>G</Gremio><LstPartidas><LPartida>...</LPartida></LstPartidas>
                       // yields one ServicioSmall numbered "12" with one partida. A service with
                       // no LstPartidas is never appended.
                       enServicio = false;
                       response.ListaServicios.Add(servicio);
                   }
                }else{
                    if(localName.Equals("Resultado")){
                        // Read only outside a service; empty text makes int.Parse throw.
                        response.Resultado =int.Parse(value);
                    }else if(localName.Equals("Descripcion")){
                        response.Descripcion = value;
                    }else if(localName.Equals(this.Tag)){
                        // Closing the root stops buffering, so any later tags are ignored.
                        buffering = false;
                    }
                }
			}
		}
}
}
