/*
 * Reply data: the assigned Electrodomestico entries and the LstTipoServicios catalogue items, each
 * in closing-tag order.
 */
using System.Collections.Generic;

namespace Altelio
{
	public class ListarElectrodomesticosResponse : AltelioResponse
	{
		public List<Electrodomestico> LstElectrodomesticosAsignados = new List<Electrodomestico>();

		public List<LstElectrodomesticosPosiblesItem> LstElectrodomesticosPosibles = new List<LstElectrodomesticosPosiblesItem>();
	}
}
