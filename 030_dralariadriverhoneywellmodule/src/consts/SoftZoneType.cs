/*
 * Soft zone kinds start at 0x01, so the default value 0 names no kind.
 */
using System.ComponentModel;

namespace dralaria.driver.honeywell.module.consts;

public enum SoftZoneType
{
    [Description("Medical_Zone")]Medical_Zone = 0x01,
    [Description("Fire_Zone")]Fire_Zone = 0x02,
    [Description("Police_Zone")]Police_Zone = 0x03
}
