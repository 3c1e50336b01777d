/*
 * Value records the transport yields: a parsed event and a connection endpoint.
 */
namespace dralaria.driver.cortex.module.transport.models;

    public record struct TransportEvent(int part, int objNumber, string eventCode, int zone) : ITransportEvent;

public record struct TransportConnected(string to) : ITransportEvent;
