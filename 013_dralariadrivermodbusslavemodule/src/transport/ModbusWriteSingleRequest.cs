/*
 * Single-register write request that TryParseWriteSingleRequest decodes from frame bytes 6 through
 * 11.
 */
namespace dralaria.driver.modbus_slave.module.transport;

public record ModbusWriteSingleRequest(
    byte DeviceAddress,
    ModbusWriteSingleFunction Function,
    ushort Address,
    ushort Value,
    ushort TransactionId
) : IModbusSlaveEvent;
