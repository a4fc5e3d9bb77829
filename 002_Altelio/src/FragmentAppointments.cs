/*
 * Lists the current service's appointments and sends every create, modify or complete action
 * through DialogManageAppointment. LoadData fetches the list with the session Guid and
 * adj.NumeroServicio. The new-appointment button and each row's buttons all call OnActionClicked,
 * which opens the dialog and reloads the list after a successful result. A successful create or
 * modify also sets FragmentDetalleServicio.CitaCreada and clears adj.NoCerrarPantallaCitas.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Altelio.DialogFragments;
using Altelio.Webservices;

namespace Altelio
{
	/// <summary>
	/// The appointments of the selected service. DialogManageAppointment creates (mode 1), modifies
	/// (2) or completes (3) one; once one is created or modified the client has an appointment, so
	/// the screen may be left again.
	/// </summary>
	public class FragmentAppointments : BaseServicioFragment, IAppointmentsListListener
	{
		ListView lvCitas;
		public DialogManageAppointment dialogFragment;

		public FragmentAppointments() : base("Citas de Servicio", true)
		{
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return inflater.Inflate(Resource.Layout.fragment_appointments, container, false);
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);
			// adl must be set before LoadData runs, because the adapter and the error dialog use
			// it.
			adl = Activity;
			lvCitas = view.FindViewById<ListView>(Resource.Id.lvCitas);
			view.FindViewById<Button>(Resource.Id.btNuevaCita).Click += (s, e) => OnActionClicked(1, null);
			// LoadData is not awaited, so the view is returned while the list is still loading.
			LoadData();
		}

		async Task LoadData()
		{
			adk.Visibility = ViewStates.Visible;
			var citas = await Webservice.ListarCitasDeServicio(User.getCurrent().login.Guid, adj.NumeroServicio);
			adk.Visibility = ViewStates.Invisible;
			// Resultado 0 means success; any other value shows the server's Descripcion instead of
			// a list.
			if (citas.Resultado == 0)
				lvCitas.Adapter = new ListarCitasAdapter(adl, citas.ListaCitas, this);
			else
				Util.showDialog(adl, TagName, citas.Descripcion);
		}

		public void OnActionClicked(int mode, Cita cita)
		{
			dialogFragment = new DialogManageAppointment(mode, cita, adj.Gremio);
			dialogFragment.Completion += async (s, e) =>
			{
				// The reference is dropped on every completion, so the next action always builds a
				// new dialog.
				dialogFragment = null;
				// Only result 1 counts as done; any other result leaves the flags and the list
				// untouched.
				if (e.result != 1)
					return;
				// Completing (mode 3) reloads the list but does not mark the client as having an
				// appointment.
				if (e.mode != 3)
				{
					FragmentDetalleServicio.CitaCreada = true;
					adj.NoCerrarPantallaCitas = false;
				}
				await LoadData();
			};
			dialogFragment.Show(Activity.FragmentManager.BeginTransaction(), "DialogManageAppointment");
		}
	}

	/// <summary>
	/// One row per appointment (date, slot, remarks) with its modify and complete actions.
	/// </summary>
	public class ListarCitasAdapter : BaseAdapter<Cita>
	{
		List<Cita> items;
		LayoutInflater layInf;
		IAppointmentsListListener listener;

		public ListarCitasAdapter(Context ctx, List<Cita> items, IAppointmentsListListener listener)
		{
			this.items = items;
			this.listener = listener;
			layInf = LayoutInflater.FromContext(ctx);
		}

		public override Cita this[int position] => items[position];

		public override int Count => items.Count;

		public override long GetItemId(int position) => position;

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			var cita = items[position];
			// A new row is inflated on every call instead of reusing convertView, so each row gets
			// its click handlers exactly once.
			var v = layInf.Inflate(Resource.Layout.item_cita, null);
			v.FindViewById<TextView>(Resource.Id.tvFechaCita).Text = cita.FechaCita;
			v.FindViewById<TextView>(Resource.Id.tvHoraCita).Text = cita.HoraCita;
			v.FindViewById<TextView>(Resource.Id.tvDescripcionCita).Text = cita.DescripcionCita;
			v.FindViewById<Button>(Resource.Id.btModificarCita).Click += (s, e) => listener.OnActionClicked(2, cita);
			v.FindViewById<Button>(Resource.Id.btCompletarCita).Click += (s, e) => listener.OnActionClicked(3, cita);
			return v;
		}
	}
}
