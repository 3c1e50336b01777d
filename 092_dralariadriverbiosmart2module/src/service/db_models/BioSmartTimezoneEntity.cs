/*
 * Stored timezone row, keyed by a caller-supplied Id; DeviceSerial is a plain column kept apart
 * from the many-to-many Devices link.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace dralaria.driver.biosmart2.module.service.db_models;

public record BioSmartTimezoneEntity
{
    public uint Id { get; set; }

    /// <summary>
    /// BioSmart driver not support other systems
    /// </summary>
    public string Uid { get; set; } = string.Empty;

    public uint DeviceSerial { get; set; }

    public string Name { get; set; } = string.Empty;

    public List<BioSmartDeviceEntity> Devices { get; set; } = [];
}
