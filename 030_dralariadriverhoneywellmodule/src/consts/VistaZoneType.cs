/*
 * Zone kinds carry display text and are keyed by numbers that skip 11 to 13, 15 to 18 and 24 to
 * 26. For example, a raw 14 casts to VZS_PANELLINK_SUPERVISION, while a raw 12 yields an unnamed
 * value for which Enum.IsDefined returns false.
 */
using System.ComponentModel;

namespace dralaria.driver.honeywell.module.consts;

public enum VistaZoneType
{
    /// <summary>
    /// Zero is both the default value and the unused-zone value, so an unset field reads as an
    /// unused zone.
    /// </summary>
    [Description("Unused Zone")]
    VZS_UNUSEDZONE = 0,
    [Description("Entry/Exit 1 (Burglary)")]
    VZS_ENTRYOREXIT1_BURGLARY = 1,
    [Description("Entry/Exit 2 (Burglary)")]
    VZS_ENTRYOREXIT2_BURGLARY = 2,
    [Description("Perimeter (Burglary)")]
    VZS_PERIMETER_BURGLARY = 3,
    [Description("Interior Follower (Burglary)")]
    VZS_INTERIORFOLLOWER_BURGLARY = 4,
    [Description("Trouble Day / Alarm Night")]
    VZS_TROUBLEDAY_OR_ALRAMNIGHT = 5,
    [Description("24-Hour Silent Alarm")]
    VZS_24HR_SILENTALARM = 6,
    [Description("24-Hour Audible Alarm")]
    VZS_24HR_AUDIBLEALARM = 7,
    [Description("24-Hour Auxiliary")]
    VZS_24HR_AUXILIARY = 8,
    [Description("Fire (Without Verification)")]
    VZS_FIRE_WITHOUT_VERIFICATION = 9,
    [Description("Interior Delay (Burglary)")]
    VZS_INTERIORDELAY_BURGLARY = 10,
    [Description("Panel Link Supervision")]
    VZS_PANELLINK_SUPERVISION = 14,
    [Description("24-Hour Trouble")]
    VZS_24HR_TROUBLE = 19,
    [Description("Arm Stay")]
    VZS_ARM_STAY = 20,
    [Description("Arm Away")]
    VZS_ARM_AWAY = 21,
    [Description("Disarm")]
    VZS_DISARM = 22,
    [Description("No Alarm Response")]
    VZS_NOALARM_RESPONSE = 23,
    [Description("Access Point")]
    VZS_ACCESS_POINT = 27,
    [Description("MLB Supervision")]
    VZS_MLB_SUPERVISION = 28,
    [Description("Momentary Exit")]
    VZS_MOMENTARY_EXIT = 29
    
}
