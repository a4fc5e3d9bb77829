namespace Altelio
{
	/// <summary>
	/// Descripción breve de HandlerAttribute.
	/// </summary>
	public class HandlerAttribute
	{
		public string name = "";
		public string value = "";

		public HandlerAttribute(string name, string value)
		{
			this.name  = name;
			this.value = value;
		}
	}
}
