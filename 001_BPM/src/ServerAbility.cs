/*
 * Abilities a server can offer: none, file storage, or process exchange.
 */
namespace BPM
{
    public enum ServerAbility
    {
        None, FileStore, ProcessExchange
    }
}
