using System;
using Android.Gms.Maps;

namespace Altelio
{
	/// <summary>
	/// Map callback that raises MapReady with the map once it can be used.
	/// </summary>
	public class MyOnMapReady : Java.Lang.Object, IOnMapReadyCallback
	{
		public event EventHandler<GoogleMap> MapReady;

		public void OnMapReady(GoogleMap googleMap)
		{
			MapReady?.Invoke(this, googleMap);
		}
	}
}
