/*
 * Abstract base for service fragments that, once their view exists, embed a click-to-call child
 * fragment and give it data from the current service record in adj. OnViewCreated picks an origin
 * code from the tag name and passes it to ClickToCallFragment.NewInstance, along with the host
 * activity as listener and this instance as data collector.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.OS;
using Android.Util;
using Android.Views;
using Altelio.Fragments.ClickToCall;


namespace Altelio
{
	public abstract class ClickToCallBaseServicioFragment : BaseServicioFragment, IDataInfoCollector
	{
		public List<double> GetCoordinates()
		{
			// Latitude is placed at index 0 and longitude at index 1.
			List<double> coordinates = new List<double>();
			coordinates.Add(adj.latitude);
			coordinates.Add(adj.longitude);

			return coordinates;
		}

		/// <summary>
		/// Contains no await, so the task completes at once with adj.Direccion.
		/// </summary>
		public async Task<string> GetAddress()
		{
			return adj.Direccion;
		}

		public bool IsUrgent()
		{
			return adj.Urgente == 1;
		}

		public string GetItemId()
		{
			return adj.NumeroServicio;
		}

		public string GetNumServicioAsociadoAReclamacion()
		{
			return adj.NumeroServicio;
		}

		public ClickToCallFragment C2CFragment { get; set; }

		protected ClickToCallBaseServicioFragment(string fragmentName, bool hasServicioInfoText) :
		base(fragmentName, hasServicioInfoText)
		{
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);

			int origin = (int)ClickToCallFragment.OriginType.OTHER;
			// Only the exact tag "Detalle servicio" selects DETALLE_SERVICIO; any other tag keeps
			// OTHER.
			if (TagName.Equals("Detalle servicio"))
			{
				origin = (int)ClickToCallFragment.OriginType.DETALLE_SERVICIO;
			}

			AddC2CFragment(origin);
		}

		private void AddC2CFragment(int origin)
		{
			try
			{
				var trans = FragmentManager.BeginTransaction();
				// The listener is null when the host activity is not a MainActivity.
				IClick2CallListener c2CListener = Activity as MainActivity;
				C2CFragment = ClickToCallFragment.NewInstance(Activity, origin, c2CListener, this);
				trans.Replace(Resource.Id.c2c_fragment_container, C2CFragment);
				trans.Commit();
			}
			catch (Exception)
			{
				// Any exception during the transaction is only logged, so the view stays without
				// the click-to-call fragment.
				Log.Error("ClickToCallBaseServicioFragment", "Error al mostrar C2CFragment, comprobar layout");
			}
		}
	}
}
