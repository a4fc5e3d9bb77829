using System.Text.RegularExpressions;

namespace Altelio
{
	/// <summary>
	/// Checks the control character of a Spanish NIF (DNI), NIE or CIF.
	/// </summary>
	public static class NumeroNif
	{
		private const string LetrasDni = "TRWAGMYFPDXBNJZSQVHLCKE";
		private const string LetrasCif = "JABCDEFGHI";

		public static ValidacionDniResponse CompruebaNif(string documento)
		{
			string nif = documento.ToUpperInvariant().Replace("-", "").Replace(" ", "");
			bool correcto = false;
			if (Regex.IsMatch(nif, @"^[XYZ]?\d{7,8}[A-Z]$"))
			{
				// NIE: X, Y and Z stand for 0, 1 and 2, then the DNI rule applies.
				int nie = "XYZ".IndexOf(nif[0]);
				string numero = nie >= 0 ? nie + nif.Substring(1, nif.Length - 2) : nif.Substring(0, nif.Length - 1);
				correcto = numero.Length == 8 && LetrasDni[int.Parse(numero) % 23] == nif[nif.Length - 1];
			}
			else if (Regex.IsMatch(nif, @"^[ABCDEFGHJNPQRSUVW]\d{7}[0-9A-J]$"))
			{
				int suma = 0;
				for (int i = 1; i <= 7; i++)
				{
					int d = nif[i] - '0';
					suma += i % 2 == 0 ? d : d * 2 / 10 + d * 2 % 10;
				}
				int control = (10 - suma % 10) % 10;
				char c = nif[8];
				if ("NPQRSW".IndexOf(nif[0]) >= 0)
					correcto = c == LetrasCif[control];
				else if ("ABEH".IndexOf(nif[0]) >= 0)
					correcto = c == '0' + control;
				else
					correcto = c == '0' + control || c == LetrasCif[control];
			}
			return new ValidacionDniResponse { EsCorrecto = correcto };
		}
	}
}
