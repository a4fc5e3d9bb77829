// Stands in for the back office's login (backend.md 5.1): the app's own password hash, a session GUID
// that every other operation resolves to its professional.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Backend
{
    public partial class Ops
    {
        // Base64(SHA1(UTF8(user + password + "altelio"))), as Webservice.CalculateHash sends it.
        static string Hash(string usuario, string clave) => Convert.ToBase64String(SHA1.HashData(Encoding.UTF8.GetBytes(usuario + clave + "altelio")));

        public void Login(Pet p, X x)
        {
            var u = A.Usuarios.FirstOrDefault(u => u.Login == p["Usuario"]);
            if (u == null || Hash(u.Login, u.Password) != p["Password"])
            {
                x.E("Guid", "").E("NumeroMinutosCaducidad", 0).E("VisualizaImporte", 0);
                p.Res = 1;
                p.Desc = "Usuario o contraseña incorrectos";
                return;
            }
            string guid = Guid.NewGuid().ToString();
            sesiones[guid] = (u, DateTime.Now.AddMinutes(u.Minutos));
            x.E("Guid", guid).E("NumeroMinutosCaducidad", u.Minutos).E("VisualizaImporte", u.VisualizaImporte)
                .B("ElProfesional", () => x.E("Nombre", u.Nombre).E("Apellidos", u.Apellidos));
        }

        public void Login2(Pet p, X x) => Login(p, x);
    }
}
