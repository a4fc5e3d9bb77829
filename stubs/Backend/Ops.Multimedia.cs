// Stands in for the back office's attachments and supplier orders (backend.md 5.12, 5.13): uploaded files
// kept and served back over HTTP, and the order lines of each service.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Backend
{
    public partial class Ops
    {
        const string CamposPedido = "numeroServicio linea Estado fechaPrevista nombProveedor tipoMaterial telefono Pedido Marca Modelo Color Observaciones";

        // The file name's prefix is its kind (35 before, 36 during, 37 after, 38 video, 39 document, 60 complaint...).
        public void UploadImage(Pet p, X x)
        {
            var s = p.S("numeroServicio");
            byte[] datos;
            try { datos = Convert.FromBase64String(p["image"]); }
            catch (FormatException) { throw new Fallo("El fichero recibido no es válido"); }
            string referencia = A.Nuevo("MM"), nombre = p["nombreArchivo"], ruta = $"/multimedia/{s.Numero}/{referencia}.{p["extension"]}", url = Servidor.Url + ":8064" + ruta;
            A.Ficheros[ruta] = datos;
            s.Multimedia.Add(new Fila { ["referencia"] = referencia, ["descripcion"] = nombre, ["forma"] = p["tipoMultimedia"], ["fecha"] = Ahora, ["acceso"] = url,
                ["TipoObjeto"] = nombre.Split('_')[0], ["MomentoReparacion"] = p["cuando"], ["idPerceptor"] = p["idPerceptor"] });
            if (nombre.StartsWith("60_")) foreach (var r in A.Reclamaciones.Where(r => r.C["numeroServicio"] == s.Numero)) r.C["pathImagenes"] = url;
            x.E("URLImagen", url);
            p.Desc = "Fichero recibido";
        }

        public void ListarMultimedia(Pet p, X x)
        {
            foreach (var m in p.S("servicio").Multimedia) x.B("Multimedia", () => x.F(m, "referencia descripcion forma fecha acceso TipoObjeto MomentoReparacion"));
        }

        void Pedidos(X x, IEnumerable<Servicio> servicios)
        {
            foreach (var q in servicios.SelectMany(s => s.Pedidos)) x.B("LProveedor", () => x.F(q, CamposPedido));
        }

        public void ListarPedidosProveedor(Pet p, X x)
        {
            var u = p.U;
            Pedidos(x, p["numeroServicio"] == "" ? A.Servicios.Where(s => s.Usuario == u.Login) : new[] { p.S("numeroServicio") });
        }

        // Accion 1 adds a line, 4 changes the line sent in Linea.
        public void NuevoPedidoProveedor(Pet p, X x)
        {
            var s = p.S("numeroServicio");
            var d = Pet.Campos(p.Todos("proveedor").First());
            Fecha(d["fechaPrevista"], "dd-MM-yy");
            var q = d["Accion"] == "4" ? s.Pedidos.FirstOrDefault(q => q["linea"] == d["Linea"]) ?? throw new Fallo($"El pedido {d["Linea"]} no existe") : null;
            if (q == null) s.Pedidos.Add(q = new Fila { ["numeroServicio"] = s.Numero, ["linea"] = A.Nuevo(""), ["Estado"] = "0" });
            foreach (var c in CamposPedido.Split(' ').Skip(3)) q[c] = d[c];
            p.Desc = d["Accion"] == "4" ? "Pedido modificado" : $"Pedido {q["linea"]} registrado";
        }

        public void CerrarPedidoProveedor(Pet p, X x)
        {
            var s = p.S("numeroServicio");
            var q = s.Pedidos.FirstOrDefault(q => q["linea"] == p["linea"]) ?? throw new Fallo($"El pedido {p["linea"]} no existe");
            q["Estado"] = "1";
            if (p["Observaciones"] != "") q["Observaciones"] = p["Observaciones"];
            Pedidos(x, new[] { s });
            p.Desc = $"Pedido {q["linea"]} cerrado";
        }
    }
}
