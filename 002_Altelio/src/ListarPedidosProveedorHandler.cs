/*
 * Turns a streamed XML reply into a ListarPedidosProveedorResponse. startDocument creates the
 * response, startElement opens the reply element named by Tag or starts a new Proveedor on each
 * LProveedor, elementValue stores the latest text, and endElement copies that text into the
 * current Proveedor or into the response. Each Proveedor joins LstProveedor only when its
 * LProveedor end tag arrives. Nothing is copied unless the Tag element has opened first.
 * getResponse returns whatever has been built so far, so the result is complete only after the Tag
 * end tag.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
    public class ListarPedidosProveedorHandler : DefaultHandler
    {
        /// <summary>
        /// Created fresh by startDocument, so a handler reused for a second document starts again
        /// with an empty list. getResponse returns null before startDocument has run.
        /// </summary>
        private ListarPedidosProveedorResponse response;
        private Boolean buffering = false;
        private string value;
        /// <summary>
        /// Local name of the element that wraps the reply: its start turns buffering on and its end
        /// turns it off. It is a public field, so it can be changed after construction.
        /// </summary>
        public string Tag;
        private Proveedor proveedor;
        /// <summary>
        /// True between an LProveedor start tag and its end tag. While it is set, endElement sends
        /// field tags to proveedor instead of to the response.
        /// </summary>
        private Boolean enProveedor = false;


        public ListarPedidosProveedorHandler(string Tag) //constructor
        {
            this.Tag = Tag;
        }

        public override AltelioResponse getResponse()
        {
            return response;
        }

        public override void startDocument()
        {
            response = new ListarPedidosProveedorResponse();
        }

        public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes)
        {
            if (localName.Equals(Tag))
            {
                buffering = true;
            }
            else if (localName.Equals("LProveedor"))
            {
                // A new object for each LProveedor, so one record's fields never carry into the
                // next record.
                proveedor = new Proveedor();
                enProveedor = true;
            }

        }

        /// <summary>
        /// Only the latest text is kept; an element with no text of its own closes holding "".
        /// </summary>
        public override void elementValue(string value)
        {
            this.value = value;

        }

        public override void endElement(string uri, string localName, string name)
        {
            if (buffering)
            {
                // Inside a record, any tag not listed below, including Resultado and Descripcion,
                // is ignored rather than written to the response.
                if (enProveedor)
                {
                    if (localName.Equals("numeroServicio"))
                    {
                        proveedor.numeroServicio = value;
                    }
                    else if (localName.Equals("linea"))
                    {
                        proveedor.linea = value;
                    }
                    else if (localName.Equals("Estado"))
                    {
                        proveedor.Estado = value;
                    }
                    else if (localName.Equals("fechaPrevista"))
                    {
                        proveedor.fechaPrevista = value;
                    }
                    else if (localName.Equals("nombProveedor"))
                    {
                        proveedor.nombProveedor = value;
                    }
                    else if (localName.Equals("tipoMaterial"))
                    {
                        proveedor.tipoMaterial = value;
                    }
                    else if (localName.Equals("telefono"))
                    {
                        proveedor.telefono = value;
                    }
                    else if (localName.Equals("Pedido"))
                    {
                        proveedor.Pedido = value;
                    }
                    else if (localName.Equals("Marca"))
                    {
                        proveedor.Marca = value;
                    }
                    else if (localName.Equals("Modelo"))
                    {
                        proveedor.Modelo = value;
                    }
                    else if (localName.Equals("Color"))
                    {
                        proveedor.Color = value;
                    }
                    else if (localName.Equals("Observaciones"))
                    {
                        proveedor.Observaciones = value;
                    }
                    else if (localName.Equals("LProveedor"))
                    {
                        // The record is stored only at its closing tag, so a record cut off before
                        // that tag never reaches the list.
                        response.LstProveedor.Add(proveedor);
                        enProveedor = false;
                    }



                }
                else if (localName.Equals("Resultado"))
                {
                    // An empty Resultado keeps the default from AltelioResponse; non-numeric text
                    // throws FormatException.
                    if (!value.Equals(string.Empty))
                    {
                        response.Resultado = Int32.Parse(value);
                    }
                }
                else if (localName.Equals("Descripcion"))
                {
                    response.Descripcion = value;
                }
                else if (localName.Equals(Tag)) //he llegado al final de la respuesta del servidor
                {
                    buffering = false;
                }
            }
        }
    }

    public class ListarPedidosProveedorResponse : AltelioResponse
    {
        public List<Proveedor> LstProveedor = new List<Proveedor>();

    }

}
