/*
 * Offers two actions for the selected service, opening a new service or a new assistance, each by
 * navigating to its own screen. The buttons are found in OnCreateView; OnViewCreated then attaches
 * click handlers and decides which buttons show, from PuedeAbrirAsistencia, EstadoReparacion,
 * PuedeAbrirServicio and MostrarNuevaAsistencia. Each handler sets bloquedo around its navigation
 * call so a repeated tap during that call is ignored.
 */
using System;

using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Altelio.Webservices;
using TorvaRix;

namespace Altelio
{
    public class FragmentNuevaApertura: BaseServicioFragment, ITabMenuFragment
    {
        Button btAperturaServicio;
        Button btAperturaAsistencia;

        LinearLayout llVideoPeritacion;

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            this.RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.frag_listservicesapertura, container, false);

            btAperturaAsistencia = view.FindViewById<Button>(Resource.Id.bt_apertura_asistencia);
            btAperturaServicio = view.FindViewById<Button>(Resource.Id.bt_apertura_servicio);

            llVideoPeritacion = view.FindViewById<LinearLayout>(Resource.Id.llVideoPeritacion);

            // Kept hidden until OnViewCreated sets its visibility from EsVideoPerito.
            llVideoPeritacion.Visibility = ViewStates.Invisible;

            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            this.activity = Activity;

            // This handler is attached even when the button is hidden just below.
            btAperturaAsistencia.Click += delegate (object sender, EventArgs e) {
                if (!bloquedo)
                {
                    bloquedo = true;
                    NavigationCallback.IrAEstado(Pantallas.Nueva_Apertura_Asistencia, true);
                    bloquedo = false;
                }
            };
            // With PuedeAbrirAsistencia false the assistance button is removed from the layout.
            if (this.servicio_seleccionado.PuedeAbrirAsistencia == false)
                btAperturaAsistencia.Visibility = ViewStates.Gone;

            // Either condition hides the button with no handler; EstadoReparacion 2 hides it even
            // when PuedeAbrirServicio is true.
            if (this.servicio_seleccionado.EstadoReparacion == 2 || !this.servicio_seleccionado.PuedeAbrirServicio)
                btAperturaServicio.Visibility = ViewStates.Gone;
            else
            {

                btAperturaServicio.Click += delegate(object sender, EventArgs e) {
                    if (!bloquedo) {
                        bloquedo = true;
                        NavigationCallback.IrAEstado(Pantallas.Nueva_Apertura_servicio, true);
                        bloquedo = false;
                    }
                };

            }
            // The value "1" shows the button even in the hidden cases. If the first branch already
            // attached a handler, no second one is added.
            if (this.servicio_seleccionado.MostrarNuevaAsistencia=="1")
            {
                btAperturaServicio.Visibility = ViewStates.Visible;
                if (this.servicio_seleccionado.EstadoReparacion == 2 || !this.servicio_seleccionado.PuedeAbrirServicio)
                    btAperturaServicio.Click += delegate (object sender, EventArgs e) {
                        if (!bloquedo)
                        {
                            bloquedo = true;
                            NavigationCallback.IrAEstado(Pantallas.Nueva_Apertura_servicio, true);
                            bloquedo = false;
                        }
                    };
            }

            // Shown only when EsVideoPerito equals 1, otherwise removed from the layout.
            llVideoPeritacion.Visibility = User.getCurrent().selected_Servicio.EsVideoPerito.Equals (1) ? ViewStates.Visible : ViewStates.Gone;

        }

        /// <summary>
        /// The screen constant goes both to the base constructor and to TagName.
        /// </summary>
        public FragmentNuevaApertura()
            : base(Pantallas.Nueva_Apertura, true)
        {
            this.TagName = Pantallas.Nueva_Apertura;
        }

    }
}
