namespace dralaria.driver.biosmart2.module.service.db_models;

/// <summary>
/// Device keyed by serial, linked to the persons and time zones stored on it.
/// </summary>
public record BioSmartDeviceEntity
{
    /// <summary>
    /// BioSmart driver not support other systems
    /// </summary>
    public uint    Serial    { get; set; }
    public List<BioSmartPersonEntity>   Persons    { get; set; } = [];
    public List<BioSmartTimezoneEntity> Timezones  { get; set; } = [];
}
