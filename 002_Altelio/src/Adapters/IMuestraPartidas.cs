/*
 * Callback through which a list of partidas is handed to whatever displays them.
 */
using System.Collections.Generic;

namespace Altelio.Adapters
{
    public interface IMuestraPartidas
    {
        void MostrarPartidas(List<Partida> listaPartidas);
    }
}
