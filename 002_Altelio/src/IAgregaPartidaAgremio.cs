/*
 * Callback that adds a new Partida to a guild.
 */
namespace Altelio
{
    public interface IAgregaPartidaAgremio
    {
        void AgregaPartidaAGremio(Partida nuevaPartida);
    }
}
