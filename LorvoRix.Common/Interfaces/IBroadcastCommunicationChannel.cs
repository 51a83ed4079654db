namespace LorvoRix.Common.Interfaces
{
    /// <summary>
    /// A channel that can send a symbol to every device on its bus at once.
    /// </summary>
    public interface IBroadcastCommunicationChannel
    {
        void Broadcast(Symbol symbol);
    }
}
