/*
 * Creates a fresh IncluirMultimediaResponse at the start of each document and returns it from
 * getResponse. endElement copies no element text into it, so the caller gets only the values the
 * response object starts with.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
	public class IncluirMultimediaHandler : DefaultHandler
	{
		private IncluirMultimediaResponse response;
		private bool buffering;
		private string value;
		public override AltelioResponse getResponse()
		{
			return response;
		}
		public override void startDocument()
		{
			response = new IncluirMultimediaResponse();
		}
		public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes)
		{
			if (localName.Equals(""))
			{
				buffering = true;
			}
		}
		public override void elementValue(string value)
		{
			this.value = value;
		}
		public override void endElement(string uri, string localName, string name)
		{
			if (buffering && localName.Equals(""))
			{
				buffering = false;
			}
		}
	}
}
