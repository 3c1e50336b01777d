/*
 * Stored holding register row: a numeric id, the owning device id, the register address and a
 * signed 16-bit value, with the device navigation following DeviceId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace dralaria.driver.modbus_slave.module.services.repository;

public record ModbusSlaveDbHoldingRegister
{
    [Key]
    public int Id { get; set; }

    [Required]
    public string DeviceId { get; set; } = null!;

    [ForeignKey("DeviceId")]
    public ModbusSlaveDbDevice? Device { get; set; }

    [Required]
    public short Value { get; set; }

    [Required]
    public int Address { get; set; }
}
