namespace dralaria.driver.modbus_slave.module.transport;

/// <summary>
/// What the slave transport reports: the requests it served and its clients' connections.
/// </summary>
public interface IModbusSlaveEvent
{
}
