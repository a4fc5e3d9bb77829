using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using System.IO;

namespace Altelio
{
	/// <summary>
	/// Turns an XmlReader pass over the stream into SAX-style calls on a DefaultHandler.
	/// </summary>
	public class SaxParser
	{

		private StringBuilder outPut;
		private XmlReader reader;
		private DefaultHandler handler;

		public SaxParser(Stream  input){
            // Created with default settings, so reading DTDs is not allowed and a document
            // containing one throws.
            reader = XmlReader.Create(input);
			outPut = new StringBuilder();
		}

        public void setHandler(DefaultHandler handler)
        {
            this.handler = handler;
        }
        
        /**
		 * Parses the xmlResponse and sends Sax events to the previously added
		 * handler.
		 */
        public async Task Parse()
        {
            // startDocument runs first so the handler has its response object before any element
            // event.
            handler.startDocument();
            // Nothing catches XmlException or FormatException from a handler, so the caller of
            // Parse receives them.
            while (reader.Read())
                {
                    XmlNodeType nType = reader.NodeType;

                    // Start element
                    if (nType == XmlNodeType.Element)
                    {

                    // The attributes must be read before IsEmptyElement is checked, because moving
                    // onto attributes leaves the reader on an attribute node.
                    List<HandlerAttribute> attributes1 = new List<HandlerAttribute>();
					string elementName = reader.LocalName;
                    string fullElementName = reader.Name;
                    string elementNamespace = reader.NamespaceURI;
					while (reader.MoveToNextAttribute()) // Read the attributes.
						{
						attributes1.Add(new HandlerAttribute(reader.Name, reader.Value));
						}
					reader.MoveToElement();
					handler.startElement(elementNamespace, elementName, fullElementName, attributes1);
					// Every element starts with empty text, so one without text, <X/> or <X></X>,
					// ends with "" rather than the previous element's text.
					handler.elementValue("");
					// A self-closing element has no EndElement node, so its end event is sent here.
					if (reader.IsEmptyElement)
						{ 
						// MoveToElement has put the reader back on the element, so these names
						// are the element's.
						handler.endElement(reader.NamespaceURI, reader.LocalName, reader.Name);
						}

					} 
					else if (nType == XmlNodeType.Text)
						{ // Element text
						handler.elementValue(reader.Value);
					}
                    else if(nType == XmlNodeType.ProcessingInstruction){
                        
                    }
					else if (nType == XmlNodeType.EndElement)
						{ // End element
						handler.endElement(reader.NamespaceURI, reader.LocalName, reader.Name);
						}
				}
                // outPut is never written to, so responseText is always an empty string.
                handler.responseText = outPut.ToString();
		}
	}
}
