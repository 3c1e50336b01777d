// Stand-in: the reconnect outcome and the connect-failure arguments of MQTTnet's managed-client
// extension, which is not served for MQTTnet 5.x; written from the bus client's calls.
using System;

namespace MQTTnet.Extensions.ManagedClient
{
    public enum ReconnectionResult
    {
        StillConnected,
        Reconnected,
        Recovered,
        NotConnected
    }

    public class ManagedProcessFailedEventArgs : EventArgs
    {
        public ManagedProcessFailedEventArgs(Exception exception) => Exception = exception;

        public Exception Exception { get; }
    }
}
