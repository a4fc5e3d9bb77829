/*
 * Receives SAX callbacks for a perceptor-listing reply and fills a ListarPerceptoresGremioResponse
 * with assigned and available perceptors, a result code and a description. startDocument must run
 * first, because it creates the response that endElement writes into. startElement raises flags
 * for the reply element, each list and each Perceptores entry, elementValue keeps the latest text,
 * and endElement uses the flags to decide where that text goes. Nothing is recorded until the
 * element named by Tag opens.
 */
using System;
using System.Collections.Generic;
using Android.Util;
using Android.Locations;
using Altelio.Modelo;
using TorvaRix;

namespace Altelio.Webservices
{
	public class ListarPerceptoresGremioHandler : DefaultHandler
	{
        /// <summary>
        /// The only constructor overwrites this, so the element that starts and stops buffering is
        /// always the one the caller names.
        /// </summary>
        private readonly string Tag = "ListarPerceptoresGremioResponse";

        public ListarPerceptoresGremioHandler(string Tag)
        {
            this.Tag = Tag;
        }
		ListarPerceptoresGremioResponse response;
		bool buffering = false;
		string value;

		/// <summary>
		/// Set when a Perceptores element opens and cleared when its desPerceptor closes, which is
		/// also when the entry is added to a list.
		/// </summary>
		bool enPerceptor = false;
        Perceptor perceptor;

        bool enPerceptoresAsignados;
        List<Perceptor> perceptoresAsignados;

        bool enPerceptoresDisponibles;
        List<Perceptor> perceptoresDisponibles;

        public override AltelioResponse getResponse()
		{
			return response;
		}

		public override void startDocument()
		{
			response = new TorvaRix.ListarPerceptoresGremioResponse();
		}
        public override void startElement(String uri, String localName, String name, List<HandlerAttribute> attributes)
        {
            if (localName.Equals(Tag))
            {
                buffering = true;
            }
            else if (localName.Equals("ListaPerceptoresAsignados"))
            {
                enPerceptoresAsignados = true;
                perceptoresAsignados = new List<Perceptor>();
            }
            else if (localName.Equals("ListaPerceptoresDisponibles"))
            {
                // Opening the available list clears the assigned flag, so later entries go only to
                // the available list even if the assigned list's end tag never came.
                enPerceptoresAsignados = false;
                enPerceptoresDisponibles = true;
                perceptoresDisponibles = new List<Perceptor>();
            }
            else if (localName.Equals("Perceptores"))
            {
                enPerceptor = true;
                perceptor = new Perceptor();
            }
        }

        /// <summary>
        /// Holds only the last text value. endElement reads it, so a field without a text node
        /// reads "".
        /// </summary>
        public override void elementValue(String value)
        {
            this.value = value;
        }

        public override void endElement(String uri, String localName, String name)
        {
            if (buffering)
            {
                if (enPerceptoresAsignados)
                {
                    if (enPerceptor)
                    {
                        // The entry is added when desPerceptor closes. If idPerceptor closes first
                        // (id 7, then description A), both are stored. If desPerceptor closes
                        // first, the entry is added without an id, and the later idPerceptor is
                        // ignored because enPerceptor is already false.
                        if (localName.Equals("idPerceptor"))
                        {
                            perceptor.CodigoPerceptor = value;
                        }
                        else if (localName.Equals("desPerceptor"))
                        {
                            perceptor.DescripcionPerceptor = value;
                            response.ListaPerceptoresAsignados.Add(perceptor);
                            enPerceptor = false;
                        }
                    }
                    else if (localName.Equals("ListaPerceptoresAsignados"))
                    {
                        enPerceptoresAsignados = false;
                    }
                }
                // This is a separate if, not an else-if. The else below pairs only with this
                // check, so Resultado, Descripcion and the closing Tag are also matched while the
                // assigned-list flag is set.
                if (enPerceptoresDisponibles)
                {
                    if (enPerceptor)
                    {
                        if (localName.Equals("idPerceptor"))
                        {
                            perceptor.CodigoPerceptor = value;
                        }
                        else if (localName.Equals("desPerceptor"))
                        {
                            perceptor.DescripcionPerceptor = value;
                            response.ListaPerceptoresDisponibles.Add(perceptor);
                            enPerceptor = false;
                        }
                    }
                    else if (localName.Equals("ListaPerceptoresDisponibles"))
                    {
                        enPerceptoresDisponibles = false;
                    }

                }
                else
                {
                    if (localName.Equals("Resultado"))
                    {
                        // int.Parse throws when the stored text is not a whole number, and nothing
                        // here catches it.
                        response.Resultado = int.Parse(value);
                    }
                    else if (localName.Equals("Descripcion"))
                    {
                        response.Descripcion = value;
                    }
                    else if (localName.Equals(Tag))
                    {
                        // After the Tag element closes, every later end tag is ignored.
                        buffering = false;
                    }
                }
                
            }
        }
    }
}
