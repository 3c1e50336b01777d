/*
 * Read request that TryParseReadRequest decodes from frame bytes 6 through 11.
 */
namespace dralaria.driver.modbus_slave.module.transport;

public record ModbusReadRequest(
    byte DeviceAddress,
    ModbusReadFunction Function,
    ushort StartAddress,
    ushort Quantity,
    ushort TransactionId
) : IModbusSlaveEvent;
