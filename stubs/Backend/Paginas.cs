// Stands in for the back office's document printer: A4 pages drawn from the document's data with SkiaSharp,
// as PNG images (the app decodes each page as a bitmap) or as one PDF.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SkiaSharp;

namespace Backend
{
    static class Paginas
    {
        const int Ancho = 794, Alto = 1123, Renglones = 34;

        static IEnumerable<string> Partir(string linea)
        {
            while (linea.Length > 80)
            {
                int corte = linea.LastIndexOf(' ', 80);
                if (corte <= 0) corte = 80;
                yield return linea.Substring(0, corte);
                linea = linea.Substring(corte).TrimStart();
            }
            yield return linea;
        }

        static void Dibujar(SKCanvas c, string titulo, IEnumerable<string> lineas, IEnumerable<string> firmas)
        {
            c.Clear(SKColors.White);
            using var tinta = new SKPaint { Color = SKColors.Black, IsAntialias = true };
            using var grande = new SKFont(SKTypeface.Default, 26);
            using var normal = new SKFont(SKTypeface.Default, 16);
            c.DrawText(titulo, 40, 60, grande, tinta);
            c.DrawLine(40, 75, Ancho - 40, 75, tinta);
            float y = 110, x = 40;
            foreach (var l in lineas) { c.DrawText(l, 40, y, normal, tinta); y += 24; }
            foreach (var f in firmas.Where(f => !string.IsNullOrEmpty(f)))
            {
                using var b = SKBitmap.Decode(Convert.FromBase64String(f));
                if (b != null) c.DrawBitmap(b, new SKRect(x, Alto - 220, x + 300, Alto - 120));
                x += 360;
            }
        }

        // One PNG (Base64) a page; the signatures go at the foot of the last one.
        public static List<string> Png(string titulo, IEnumerable<string> lineas, IEnumerable<string> firmas = null)
        {
            var partes = lineas.SelectMany(Partir).Chunk(Renglones).DefaultIfEmpty(new string[0]).ToList();
            return partes.Select((renglones, i) =>
            {
                using var mapa = new SKBitmap(Ancho, Alto);
                using (var c = new SKCanvas(mapa))
                    Dibujar(c, partes.Count > 1 ? $"{titulo} ({i + 1}/{partes.Count})" : titulo, renglones, i == partes.Count - 1 ? firmas ?? new string[0] : new string[0]);
                using var datos = mapa.Encode(SKEncodedImageFormat.Png, 100);
                return Convert.ToBase64String(datos.ToArray());
            }).ToList();
        }

        public static string Pdf(string titulo, IEnumerable<string> lineas)
        {
            using var ms = new MemoryStream();
            using (var doc = SKDocument.CreatePdf(ms))
            {
                foreach (var renglones in lineas.SelectMany(Partir).Chunk(Renglones))
                {
                    Dibujar(doc.BeginPage(Ancho, Alto), titulo, renglones, new string[0]);
                    doc.EndPage();
                }
                doc.Close();
            }
            return Convert.ToBase64String(ms.ToArray());
        }
    }
}
