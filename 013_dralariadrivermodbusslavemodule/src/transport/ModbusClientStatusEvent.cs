/*
 * Immutable record reporting a client's id, remote endpoint and connection flag as a slave event.
 */
namespace dralaria.driver.modbus_slave.module.transport
{
    public record ModbusClientStatusEvent(string ClientId, string RemoteEndPoint, bool IsConnected) : IModbusSlaveEvent;
}
