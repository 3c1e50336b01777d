/*
 * Write reply that BuildWriteSingleResponse echoes as function code, address and value.
 */
namespace dralaria.driver.modbus_slave.module.transport;

public record ModbusWriteSingleResponse(
    byte DeviceAddress,
    ModbusWriteSingleFunction Function,
    ushort Address,
    ushort Value,
    ushort TransactionId
) : IModbusSlaveEvent;
