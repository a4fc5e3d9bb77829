using System.Collections.Generic;

namespace Altelio
{
	/// <summary>
	/// Descripción breve de DefaultHandler.
	/// </summary>
	public abstract class DefaultHandler
	{
		/// <summary>
		/// Raw reply text, left for the caller to fill.
		/// </summary>
		public string responseText;
		protected WebserviceFault WebserviceFault = new WebserviceFault();

		/// <summary>
		/// Se encarga de construir el objeto response.
		/// </summary>
		/// <returns>El objeto response.</returns>
		public abstract AltelioResponse getResponse();

		/// <summary>
		/// Eventos del parseo.
		/// </summary>
		public abstract void startDocument();
		public abstract void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes);
		/// <summary>
		/// Receives element text; the subclasses keep only the latest value.
		/// </summary>
		public abstract void elementValue(string value);
		public abstract void endElement(string uri, string localName, string name);
	}
}
