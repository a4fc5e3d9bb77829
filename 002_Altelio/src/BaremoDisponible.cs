namespace Altelio
{
	/// <summary>
	/// A price-list entry that can be added to a budget.
	/// </summary>
	public class BaremoDisponible
	{
		public string CodigoBaremo;
		public string LiteralBaremo;
		public string ImporteBaremo;
		public string Categoria;
		public string LogicaCalculo;
		public int TipologiaBaremo;
		public int PosicionLista;
	}
}
