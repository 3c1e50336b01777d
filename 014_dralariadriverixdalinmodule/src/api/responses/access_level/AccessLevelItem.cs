/*
 * Ties an access level to a device; the item and device IDs may be null.
 */
namespace dralaria.driver.ixdalin.module.api.responses.access_level;

public record AccessLevelItem
{
    public int? ItemID { get; set; }
    public int LevelID { get; set; }
    public int? DeviceID { get; set; }
    public string DeviceName { get; set; }
}
