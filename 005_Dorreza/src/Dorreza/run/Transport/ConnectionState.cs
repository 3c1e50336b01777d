/*
 * Lists the link states a transport connection can be in.
 */
namespace Dorreza.run.Transport;

internal enum ConnectionState
{
    Unknown,
    Disconnected,
    Connecting,
    Connected,
}
