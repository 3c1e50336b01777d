/*
 * Immutable records passed through the transport: a device-packet event, an issue, and a command
 * aimed at a Device.
 */
using dralaria.driver.start7.module.transport.models;

namespace dralaria.driver.start7.module.transport;

public record struct TransportEvent(RIFPlusDevicePacket Packet);

public record TransportIssue(string Type, string Id, string Name);

public record TransportCommand(string Type, string Id, string Name, Device Device);
