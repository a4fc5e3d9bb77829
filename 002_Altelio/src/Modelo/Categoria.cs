/*
 * Plain data holder pairing a category identifier string with its literal text.
 */
namespace Altelio.Modelo
{
    public class Categoria
    {
        public string IdentificadorCategoria;
        public string LiteralCategoria;

    }
}
