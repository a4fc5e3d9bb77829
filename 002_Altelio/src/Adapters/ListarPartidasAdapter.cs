/*
 * Shows a budget's partidas, one row each, with number, code, description, quantity, amount, state
 * and notes. Each row offers either edit and reject buttons or a view button. These store the
 * partida in the current User and navigate the MainActivity. The accept and pending buttons raise
 * the AceptarPartidaClick and PendientePartidaClick events with the row's Partida, and they are
 * visible only when the constructor flag is "1". The second constructor also takes a procedence id
 * and a bank-assistance budget setting that affects whether an accepted partida stays editable.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Altelio.Adapters
{
	/// <summary>
	/// Carries the clicked Partida to subscribers of AceptarPartidaClick and PendientePartidaClick.
	/// </summary>
	public class PartidaListenerEventArgs : EventArgs
	{
		//Propiedad asignada para poder identificar a que partida ha pulsado el usuario.
		public Partida Partida { set; get; }
	}

	public class ListarPartidasAdapter : BaseAdapter<Partida>
	{
		List<Partida> items;
		LayoutInflater layInf;
		Context ctx;
		/// <summary>
		/// True only when the constructor receives exactly "1"; a null argument throws in the
		/// constructor.
		/// </summary>
		bool MostrarBotonesAceptarPendiente;

		public event PartidaListenerEvent AceptarPartidaClick;
		public event PartidaListenerEvent PendientePartidaClick;

		private string idProcedencia = "";

		/// <summary>
		/// Left empty by the three-argument constructor, and an empty value keeps an "Aceptada"
		/// partida editable in GetView.
		/// </summary>
		private string MostrarPresupuestoAsistenciaBanco = "";


		public ListarPartidasAdapter(Context ctx, List<Partida> items, string MostrarBotonesAceptarPendiente) : base()
		{
			this.items = items;
			layInf = LayoutInflater.FromContext(ctx);
			this.ctx = ctx;
			this.MostrarBotonesAceptarPendiente = MostrarBotonesAceptarPendiente.Equals("1");
		}

		public ListarPartidasAdapter(Context ctx, List<Partida> items, string MostrarBotonesAceptarPendiente, string idProcedencia, string MostrarPresupuestoAsistenciaBanco) : base()
		{
			this.items = items;
			layInf = LayoutInflater.FromContext(ctx);
			this.ctx = ctx;
			this.MostrarBotonesAceptarPendiente = MostrarBotonesAceptarPendiente.Equals("1");
			this.idProcedencia = idProcedencia;
			this.MostrarPresupuestoAsistenciaBanco = MostrarPresupuestoAsistenciaBanco;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override Partida this[int position]
		{
			get { return items[position]; }
		}

		public override int Count
		{
			get { return items.Count; }
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			Partida item = items[position];
			ViewHolder holder;
			View view = convertView;
			   // A fresh row is inflated on every call and convertView is ignored, so the Click
			   // handlers added below always go onto new buttons and never pile up on a reused
			   // one.
			   view = layInf.Inflate(Resource.Layout.item_partidas, null);

				  holder = new ViewHolder
				  {
					  tvNum = view.FindViewById<TextView>(Resource.Id.tv_num_partidas),
					  tvCod = view.FindViewById<TextView>(Resource.Id.tv_cod_partidas),
					  tvDescripcion = view.FindViewById<TextView>(Resource.Id.tv_desc_partidas),
					  tvCant = view.FindViewById<TextView>(Resource.Id.tv_cant_partidas),
					  tvImp = view.FindViewById<TextView>(Resource.Id.tv_imp_partidas),
					  tvEstado = view.FindViewById<TextView>(Resource.Id.tv_estado_partidas),
					  tvObservaciones = view.FindViewById<TextView>(Resource.Id.tv_observaciones_partidas),
					  btRechazar = view.FindViewById<Button>(Resource.Id.bt_rechazar_partidas),
					  btEditar = view.FindViewById<Button>(Resource.Id.bt_editar_partidas),
					  btVer = view.FindViewById<Button>(Resource.Id.bt_ver_partidas),
					  btAceptarPartida = view.FindViewById<Button>(Resource.Id.bt_aceptar_partida),
					  btPendientePartida = view.FindViewById<Button>(Resource.Id.bt_pendiente_partida)
				  };

			
			view.Tag = holder;
			holder = (ViewHolder)view.Tag;
			holder.tvNum.Text = item.NumeroPartida.ToString();
			holder.tvCod.Text = item.CodigoBaremo;
			holder.tvDescripcion.Text = item.LiteralBaremo;
			holder.tvCant.Text = item.UnidadesHoras;
			// The amount is hidden as "-" only when the login's VisualizaImporte is 2 and the
			// selected service is not an assistance service (EsAsistencia other than 1).
			holder.tvImp.Text = User.getCurrent().login.VisualizaImporte == 2 && User.getCurrent().selected_Servicio.EsAsistencia != 1 ? "-" : item.ImporteCalculado;
			holder.tvEstado.Text = item.LiteralEstadoPartida;
			holder.tvObservaciones.Text = item.DescripcionPartida;

			bool aceptada = false;

			// Example: state "Aceptada" with the setting "1" sets aceptada, so the row becomes
			// read-only; with "2" or "" it stays editable if PartidaModificable is 1.
			if (item.LiteralEstadoPartida.Equals("Aceptada") && (!MostrarPresupuestoAsistenciaBanco.Equals("2")) && !MostrarPresupuestoAsistenciaBanco.Equals("")) {

				aceptada = true;
			}

			// Edit and reject are offered only for modifiable partidas that are not treated as
			// accepted; every other row gets only the view button.
			if (item.PartidaModificable == 1 && !aceptada)
			{
				holder.btVer.Visibility = ViewStates.Gone;
				holder.btEditar.Visibility = ViewStates.Visible;
				holder.btRechazar.Visibility = ViewStates.Visible;
				holder.btEditar.Click += delegate
				{
					// The chosen partida is stored on the current User before the state change, so
					// the target screen reads it from there.
					User.getCurrent().PartidaSeleccionada = item;
					(ctx as MainActivity).IrAEstado("Presupuesto y cierre: Modificar partida", true);
				};
				holder.btRechazar.Click += delegate
				{
					User.getCurrent().PartidaSeleccionada = item;
					(ctx as MainActivity).IrAEstado("Presupuesto y cierre: Rechazar partida", true);
				};
			}
			else
			{
				holder.btEditar.Visibility = ViewStates.Gone;
				holder.btRechazar.Visibility = ViewStates.Gone;
				holder.btVer.Visibility = ViewStates.Visible;
				holder.btVer.Click += delegate
				{
					User.getCurrent().PartidaSeleccionada = item;
					(ctx as MainActivity).IrAEstado("Presupuesto y cierre: Ver partida", true);
				};
			}



			// Subscribers are checked when the button is clicked, not when the row is built, so
			// handlers attached after GetView still receive the event.
			holder.btAceptarPartida.Click += (a, b) =>
			{
				if (AceptarPartidaClick != null)
				{
					var args = new PartidaListenerEventArgs
					{
						Partida = item
					};
					AceptarPartidaClick(this, args);
				}
			};



			holder.btPendientePartida.Click += (a, b) =>
			{
				if (PendientePartidaClick != null)
				{
					var args = new PartidaListenerEventArgs
					{
						Partida = item
					};
					PendientePartidaClick(this, args);
				}
			};



			// Invisible, not Gone, keeps the buttons' space, so the row layout is the same with or
			// without them.
			if (MostrarBotonesAceptarPendiente)
			{
				holder.btAceptarPartida.Visibility = ViewStates.Visible;
				holder.btPendientePartida.Visibility = ViewStates.Visible;
			}
			else
			{
				holder.btAceptarPartida.Visibility = ViewStates.Invisible;
				holder.btPendientePartida.Visibility = ViewStates.Invisible;
			}

			return view;
		}

		public class ViewHolder : Java.Lang.Object
		{
			public TextView tvNum;
			public TextView tvCod;
			public TextView tvDescripcion;
			public TextView tvCant;
			public TextView tvImp;
			public TextView tvEstado;
			public TextView tvObservaciones;
			public Button btRechazar;
			public Button btEditar;
			public Button btVer;
			public Button btAceptarPartida;
			public Button btPendientePartida;
		}
	}
}
