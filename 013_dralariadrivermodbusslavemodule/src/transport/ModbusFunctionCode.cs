/*
 * Names two standard Modbus function codes, each backed by its one-byte protocol value.
 */
namespace dralaria.driver.modbus_slave.module.transport;

public enum ModbusFunctionCode : byte
{
    ReadHoldingRegisters = 0x03,
    WriteSingleRegister = 0x06
}
