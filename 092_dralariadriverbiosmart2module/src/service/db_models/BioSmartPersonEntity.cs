/*
 * Stored person row, keyed by a caller-supplied Id, linked many-to-many to devices and optionally
 * to one info row.
 */
namespace dralaria.driver.biosmart2.module.service.db_models;

public record BioSmartPersonEntity
{
    public uint     Id      { get; set; }

    /// <summary>
    /// BioSmart driver not support other systems
    /// </summary>
    public string   Uid     { get; set; } = string.Empty;
    public uint     Card    { get; set; }

    public List<BioSmartDeviceEntity>   Devices { get; set; } = [];
    /// <summary>
    /// Null when no info row references this person.
    /// </summary>
    public BioSmartPersonInfoEntity?    Info    { get; set; }
}
