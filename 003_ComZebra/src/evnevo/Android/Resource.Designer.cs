#pragma warning disable 1591

namespace evnevo.Android {
	
	
	public partial class Resource {
	}
}
#pragma warning restore 1591
