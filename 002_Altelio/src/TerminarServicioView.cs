/*
 * Base for the steps of finishing a service. Each step builds its view with GetView and checks its
 * input with ValidarCampos, which reports through CamposCompletos and ErrorMsg, and it must set
 * ctx first to create the inflater.
 */
using Android.Content;
using Android.Views;
using Java.Lang;
using TorvaRix;
using Exception = System.Exception;
using String = System.String;

namespace Altelio
{
    public abstract class TerminarServicioView : Java.Lang.Object
    {
        /// <summary>
        /// Guard that subclasses set while an action runs, so repeated clicks do nothing.
        /// </summary>
        protected bool bloquedo;
        private Context _ctx;
        protected LayoutInflater inflater;

        protected Context ctx
        {
            get { return _ctx; }
            set
            {
                _ctx = value;
                // Setting the context also replaces the inflater, so GetView uses whichever
                // context was set last.
                inflater = LayoutInflater.From(value);
            }
        }

        public TerminarServicioOptionEnum OptionType { get; set; }
        public abstract View GetView();
        public abstract void ValidarCampos();

        public bool CamposCompletos { get; set; }
        public string ErrorMsg { get; set; }
        public string WarningMsg { get; set; }
    }
}
