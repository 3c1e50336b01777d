/*
 * Exception that records the TransportState current when communication failed, so handlers can
 * inspect State.
 */
using dralaria.lib.driver.transport;

namespace dralaria.lib.driver.exception;

[Serializable]
public class CommunicationException : System.Exception
{
    public TransportState State { get; }

    public CommunicationException(TransportState state)
    {
        State = state;
    }

    public CommunicationException(TransportState state, string? message) : base(message)
    {
        State = state;
    }

    /// <summary>
    /// State is not read back from the SerializationInfo here, so it keeps its default value after
    /// deserialization.
    /// </summary>
    protected CommunicationException(
        System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context) : base(info, context)
    {
    }
}
