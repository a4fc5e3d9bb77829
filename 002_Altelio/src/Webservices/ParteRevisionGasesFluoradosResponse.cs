/*
 * Reply holding one ParteGasesFluorados, null until its handler attaches it, plus the inherited
 * result fields.
 */
using Android.Content;
using Altelio.Modelo;
using Android.Util;


namespace Altelio.Webservices {
    public class ParteRevisionGasesFluoradosResponse : AltelioResponse {
        public ParteGasesFluorados parteGasesFluorados;
        public ParteRevisionGasesFluoradosResponse() : base() {
        }
    }
}
