/*
 * Builds a ListarElectrodomesticosResponse from a reply with two parts. The first holds assigned
 * Electrodomestico entries with flat fields. The second is a catalogue tree: each LstTipoServicios
 * holds ElementoTiposervicio entries, each of those holds ElementoTipo entries, and each
 * ElementoTipo holds ElementoMarca and ElementoAntiguedad entries. startElement creates the object
 * for each of these and sets its flag. endElement picks the deepest open level from the flags and
 * writes Codigo, Literal and similar text there. On that level's closing tag it adds the finished
 * object to its parent's list and clears the flag.
 */
using System;
using System.Collections.Generic;

namespace Altelio
{
	public class ListarElectrodomesticosHandler : DefaultHandler
	{
		private ListarElectrodomesticosResponse response;
		private bool buffering;
		private string value;
		private Electrodomestico electrodomestico;
		private bool enElectrodomestico;
		private LstElectrodomesticosPosiblesItem lstElectrodomesticosPosiblesItem;
		private bool enLstElectrodomesticosPosiblesItem;
		private TipoServicio tipoServicio;
		private bool enTipoServicio;
		private TipoElectrodomestico tipoElectrodomestico;
		private bool enTipoElectrodomestico;
		private MarcaElectrodomestico marcaElectrodomestico;
		private bool enMarcaElectrodomestico;
		private AntiguedadElectrodomestico antiguedadElectrodomestico;
		private bool enAntiguedadElectrodomestico;
		private readonly string Tag = "ListarElectrodomesticosResponse";
		/// <summary>
		/// The constructor argument replaces the default outer element name.
		/// </summary>
		public ListarElectrodomesticosHandler(string Tag)
		{
			this.Tag = Tag;
		}
		public override AltelioResponse getResponse()
		{
			return response;
		}
		public override void startDocument()
		{
			response = new ListarElectrodomesticosResponse();
		}
		public override void startElement(string uri, string localName, string name, List<HandlerAttribute> attributes)
		{
			if (localName.Equals(Tag))
			{
				buffering = true;
				return;
			}
			if (localName.Equals("Electrodomestico"))
			{
				electrodomestico = new Electrodomestico();
				enElectrodomestico = true;
				return;
			}
			// The same LstTipoServicios tag opens a catalogue item here and closes it in
			// endElement, so each occurrence yields one LstElectrodomesticosPosiblesItem.
			if (localName.Equals("LstTipoServicios"))
			{
				lstElectrodomesticosPosiblesItem = new LstElectrodomesticosPosiblesItem();
				enLstElectrodomesticosPosiblesItem = true;
				return;
			}
			if (localName.Equals("ElementoTiposervicio"))
			{
				tipoServicio = new TipoServicio();
				enTipoServicio = true;
				return;
			}
			if (localName.Equals("ElementoTipo"))
			{
				tipoElectrodomestico = new TipoElectrodomestico();
				enTipoElectrodomestico = true;
				return;
			}
			if (localName.Equals("ElementoMarca"))
			{
				marcaElectrodomestico = new MarcaElectrodomestico();
				enMarcaElectrodomestico = true;
				return;
			}
			if (localName.Equals("ElementoAntiguedad"))
			{
				antiguedadElectrodomestico = new AntiguedadElectrodomestico();
				enAntiguedadElectrodomestico = true;
			}
		}
		public override void elementValue(string value)
		{
			this.value = value;
		}
		public override void endElement(string uri, string localName, string name)
		{
			if (buffering)
			{
				// An open Electrodomestico is handled before the catalogue, so its field tags
				// never reach the catalogue objects. Any closing tag not matched in this branch is
				// ignored.
				if (enElectrodomestico)
				{
					if (localName.Equals("Tipo"))
					{
						electrodomestico.Tipo = value;
						return;
					}
					if (localName.Equals("Marca"))
					{
						electrodomestico.Marca = value;
						return;
					}
					if (localName.Equals("Antiguedad"))
					{
						electrodomestico.Antiguedad = value;
						return;
					}
					if (localName.Equals("ComprobarAntiguedad"))
					{
						electrodomestico.ComprobarAntiguedad = value;
						return;
					}
					if (localName.Equals("CodigoTipoServicio"))
					{
						electrodomestico.CodigoTipoServicio = value;
						return;
					}
					if (localName.Equals("CodigoTipo"))
					{
						electrodomestico.CodigoTipo = value;
						return;
					}
					if (localName.Equals("CodigoMarca"))
					{
						electrodomestico.CodigoMarca = value;
						return;
					}
					if (localName.Equals("CodigoAntiguedad"))
					{
						electrodomestico.CodigoAntiguedad = value;
						return;
					}
					// The entry joins LstElectrodomesticosAsignados only when its own tag closes,
					// after all its fields are set.
					if (localName.Equals("Electrodomestico"))
					{
						response.LstElectrodomesticosAsignados.Add(electrodomestico);
						enElectrodomestico = false;
						return;
					}
				}
				else if (enLstElectrodomesticosPosiblesItem)
				{
					if (enTipoServicio)
					{
						if (enTipoElectrodomestico)
						{
							// Inside an ElementoTipo, an open ElementoMarca is checked before an
							// open ElementoAntiguedad. Only when neither is open do Codigo and
							// Literal belong to the tipo itself.
							if (enMarcaElectrodomestico)
							{
								if (localName.Equals("Codigo"))
								{
									marcaElectrodomestico.Codigo = value;
									return;
								}
								if (localName.Equals("Literal"))
								{
									marcaElectrodomestico.Literal = value;
									return;
								}
								if (localName.Equals("ComprobarAntiguedad"))
								{
									marcaElectrodomestico.ComprobarAntiguedad = value;
									return;
								}
								if (localName.Equals("ElementoMarca"))
								{
									// Example: two ElementoMarca children give LstMarcasPosibles
									// two entries, in document order.
									tipoElectrodomestico.LstMarcasPosibles.Add(marcaElectrodomestico);
									enMarcaElectrodomestico = false;
									return;
								}
							}
							else if (enAntiguedadElectrodomestico)
							{
								if (localName.Equals("Codigo"))
								{
									antiguedadElectrodomestico.Codigo = value;
									return;
								}
								if (localName.Equals("Literal"))
								{
									antiguedadElectrodomestico.Literal = value;
									return;
								}
								if (localName.Equals("ElementoAntiguedad"))
								{
									tipoElectrodomestico.LstAntiguedadPosible.Add(antiguedadElectrodomestico);
									enAntiguedadElectrodomestico = false;
									return;
								}
							}
							else
							{
								if (localName.Equals("Codigo"))
								{
									tipoElectrodomestico.Codigo = value;
									return;
								}
								if (localName.Equals("Literal"))
								{
									tipoElectrodomestico.Literal = value;
									return;
								}
								// Closing ElementoTipo adds the tipo, with its LstMarcasPosibles
								// and LstAntiguedadPosible already filled, to its
								// ElementoTiposervicio.
								if (localName.Equals("ElementoTipo"))
								{
									tipoServicio.LstTiposElectrodomesticos.Add(tipoElectrodomestico);
									enTipoElectrodomestico = false;
									return;
								}
							}
						}
						else
						{
							// With no ElementoTipo open, Codigo and Literal belong to the
							// ElementoTiposervicio itself.
							if (localName.Equals("Codigo"))
							{
								tipoServicio.Codigo = value;
								return;
							}
							if (localName.Equals("Literal"))
							{
								tipoServicio.Literal = value;
								return;
							}
							if (localName.Equals("ElementoTiposervicio"))
							{
								lstElectrodomesticosPosiblesItem.LstTipoServicios.Add(tipoServicio);
								enTipoServicio = false;
								return;
							}
						}
					}
					else if (localName.Equals("LstTipoServicios"))
					{
						response.LstElectrodomesticosPosibles.Add(lstElectrodomesticosPosiblesItem);
						enLstElectrodomesticosPosiblesItem = false;
						return;
					}
				}
				else
				{
					// Outside both parts, the reply-level Resultado and Descripcion are read, and
					// the closing outer tag stops buffering.
					if (localName.Equals("Resultado"))
					{
						response.Resultado = int.Parse(value);
						return;
					}
					if (localName.Equals("Descripcion"))
					{
						response.Descripcion = value;
						return;
					}
					if (localName.Equals(Tag))
					{
						buffering = false;
					}
				}
			}
		}
	}
}
