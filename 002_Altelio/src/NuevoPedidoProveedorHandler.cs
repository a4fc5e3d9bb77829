/*
 * Reads Descripcion and Resultado from the NuevoPedidoProveedorResponse element into the response
 * made at document start. Every other tag is ignored.
 */
using System.Collections.Generic;
namespace Altelio{
public class NuevoPedidoProveedorHandler:DefaultHandler{
    private readonly string tag = "NuevoPedidoProveedorResponse";

    private NuevoPedidoProveedorResponse response;

    private bool buffering;
    
    private string value;
    
    public override AltelioResponse getResponse(){
        return response;
    }

    public override void startDocument(){
        response = new NuevoPedidoProveedorResponse();
    }

    public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes){
        // Buffering starts at this root, so a Resultado or Descripcion before it is ignored.
        if(localName.Equals(this.tag)){
            buffering = true;
        }
    }

    public override void elementValue(string value){
        this.value = value;
    }
    public override void endElement(string uri, string localName, string name){
        if(buffering){
            if(localName.Equals("Descripcion")){
                this.response.Descripcion = value;
            }else if(localName.Equals("Resultado")){
                // Null or empty text is skipped, so Resultado keeps -1; other non-numeric text
                // still makes int.Parse throw.
                if(value!=null && ! value.Equals(string.Empty)){
                    this.response.Resultado =int.Parse(value);
                }
            }else if(localName.Equals(this.tag)){
                // Closing the root stops reading, so tags after it have no effect.
                buffering = false;
            }
        }
    }
}
}
