/*
 * Stored device row: a text id, an optional address kept unique when set, and its owned holding
 * registers.
 */
using System.ComponentModel.DataAnnotations;

namespace dralaria.driver.modbus_slave.module.services.repository;

public record ModbusSlaveDbDevice
{
    [Key]
    public string? Id { get; set; }

    public int? Address { get; set; }

    public ICollection<ModbusSlaveDbHoldingRegister>? HoldingRegisters { get; set; } =
        new List<ModbusSlaveDbHoldingRegister>();
}
