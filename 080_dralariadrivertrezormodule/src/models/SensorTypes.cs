namespace dralaria.driver.trezor.module.models;

/// <summary>
/// List of sensor types.
/// </summary>
public enum SensorTypes : byte
{
    /// <summary>
    /// Codes are sparse bytes, so casting an unlisted byte gives an unnamed value.
    /// </summary>
    BL = 0x01,
    M50 = 0x15,
    M100 = 0x16,
    M200 = 0x17,
    M300 = 0x1F,
    B04 = 0x2B,
    R = 0x4C
}
