using dralaria.primitives.poco.interfaces;
using dralaria.driver.rubezh_08.module.interfaces;

namespace dralaria.driver.rubezh_08.module.extensions;

/// <summary>
/// Shared readers for the fields every zone record carries. Each zone's ToDto fills its first
/// twelve fields from these, so a key renamed here changes every zone type at once.
/// </summary>
internal static class TcoHardwarePropertyExtensions
{
    // ── base TCO ──────────────────────────────────────────────────────────────

    public static ISettings GetCommonSettings(this ITcoUnit unit) =>
        unit.Settings.Get<ISettings>("tco_common_settings");

    /// <summary>
    /// Every base field is read from the "tco_common_settings" sub-settings, not from the unit's
    /// top-level settings. The zone-specific readers in the other files read their kind's own block,
    /// so the same key name in both places does not clash.
    /// </summary>
    public static ushort GetSerial(this ITcoUnit unit) =>
        unit.GetCommonSettings().Get<ushort>("serial", 0);

    public static ushort GetRubezhId(this ITcoUnit unit) =>
        unit.GetCommonSettings().Get<ushort>("rubezh_id", 0);

    public static byte GetTcoType(this ITcoUnit unit) =>
        unit.GetCommonSettings().Get<byte>("tco_type", 0);

    /// <summary>
    /// Missing names come back as an empty string rather than null, so callers building the record
    /// need no null checks.
    /// </summary>
    public static string GetRubezhName(this ITcoUnit unit) =>
        unit.GetCommonSettings().Get<string>("rubezh_name", "");

    public static byte GetNamePtr(this ITcoUnit unit) =>
        unit.GetCommonSettings().Get<byte>("name_ptr", 0);

    public static byte GetTcoFlags(this ITcoUnit unit) =>
        unit.GetCommonSettings().Get<byte>("tco_flags", 0);

    public static string GetRltZoneName(this ITcoUnit unit) =>
        unit.GetCommonSettings().Get<string>("rlt_zone_name", "");

    public static byte GetGroup(this ITcoUnit unit) =>
        unit.GetCommonSettings().Get<byte>("group", 0);

    public static byte GetHidType(this ITcoUnit unit) =>
        unit.GetCommonSettings().Get<byte>("hid_type", 0);

    public static ushort GetHidSerial(this ITcoUnit unit) =>
        unit.GetCommonSettings().Get<ushort>("hid_serial", 0);

    public static byte GetHwElement(this ITcoUnit unit) =>
        unit.GetCommonSettings().Get<byte>("hw_element", 0);

    /// <summary>
    /// The key and method say "rest" while the record field is AutoResetTime. Every ToDto relies on
    /// this method, so keep the key as stored.
    /// </summary>
    public static byte GetAutoRestTime(this ITcoUnit unit) =>
        unit.GetCommonSettings().Get<byte>("auto_rest_time", 0);
}
