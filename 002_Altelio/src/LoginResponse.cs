/*
 * Login result; LoginHandler fills every field except finSesion, which it never assigns.
 */
using System;
namespace Altelio{
	public class LoginResponse : AltelioResponse{		
		public string Guid;
        public int NumeroMinutosCaducidad;
        public Profesional ElProfesional;
        public int VisualizaImporte;
        public DateTime finSesion;
	}
}
