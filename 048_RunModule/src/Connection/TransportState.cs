/*
 * Link states of a transport: disconnected, connected or failed.
 */
namespace RunModule.Connection
{
    internal enum TransportState
    {
        Disconnected,
        Connected,
        Error
    }
}
