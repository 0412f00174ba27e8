/*
 * Adds the step that delivers a received message to an IPlayer.
 */
namespace EuropeEngulfed.NET
{
    abstract class ServerMessagePlayerCall : ServerMessage
    {
        public abstract ClientMessage CallPlayer(IPlayer player);
    }
}
