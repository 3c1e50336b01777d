/*
 * Read reply whose Data bytes BuildReadResponse writes after the count byte.
 */
namespace dralaria.driver.modbus_slave.module.transport;

public record ModbusReadResponse(
    byte DeviceAddress,
    ModbusReadFunction Function,
    byte[] Data,
    ushort TransactionId
) : IModbusSlaveEvent;
