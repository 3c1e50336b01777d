/*
 * Reads an extinguishing zone's settings from its own sub-settings block and builds a
 * RubezhTcoAspt. ToDto first takes the twelve common fields from TcoHardwarePropertyExtensions,
 * then calls each reader here in turn; each reader fetches the block afresh and returns one typed
 * key.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.extensions;

/// <summary>
/// Extinguishing-zone fields are read from their "tco_aspt_settings" block. Every missing
/// value becomes zero.
/// </summary>
internal static class TcoAsptHardwarePropertyExtensions
{
    /// <summary>
    /// All seven readers below depend on this lookup and its key.
    /// </summary>
    public static ISettings GetAsptSettings(this ITcoAsptUnit unit) =>
        unit.Settings.Get<ISettings>("tco_aspt_settings");

    /// <summary>
    /// Byte in 0–255, copied into AsptConfig; the second configuration byte has its own key and
    /// reader.
    /// </summary>
    public static byte GetAsptConfig(this ITcoAsptUnit unit) =>
        unit.GetAsptSettings().Get<byte>("aspt_config", 0);

    public static byte GetPpoType(this ITcoAsptUnit unit) =>
        unit.GetAsptSettings().Get<byte>("ppo_type", 0);

    /// <summary>
    /// The only 16-bit reader here, in 0–65535; copied into PpoSerial.
    /// </summary>
    public static ushort GetPpoSerial(this ITcoAsptUnit unit) =>
        unit.GetAsptSettings().Get<ushort>("ppo_serial", 0);

    /// <summary>
    /// Key "evac_delay", byte, copied into EvacDelay.
    /// </summary>
    public static byte GetEvacDelay(this ITcoAsptUnit unit) =>
        unit.GetAsptSettings().Get<byte>("evac_delay", 0);

    public static byte GetSquibTime(this ITcoAsptUnit unit) =>
        unit.GetAsptSettings().Get<byte>("squib_time", 0);

    /// <summary>
    /// Key "extign_time" as it stands, copied into ExtignTime.
    /// </summary>
    public static byte GetExtignTime(this ITcoAsptUnit unit) =>
        unit.GetAsptSettings().Get<byte>("extign_time", 0);

    /// <summary>
    /// Read independently of "aspt_config"; last value ToDto sets.
    /// </summary>
    public static byte GetAsptConfig2(this ITcoAsptUnit unit) =>
        unit.GetAsptSettings().Get<byte>("aspt_config2", 0);

    /// <summary>
    /// Собирает RubezhTcoAspt из текущих настроек юнита.
    /// </summary>
    public static RubezhTcoAspt ToDto(this ITcoAsptUnit unit) => new()
    {
        Serial        = unit.GetSerial(),
        Id            = unit.GetRubezhId(),
        Type          = unit.GetTcoType(),
        Name          = unit.GetRubezhName(),
        NamePtr       = unit.GetNamePtr(),
        Flags         = unit.GetTcoFlags(),
        RltZoneName   = unit.GetRltZoneName(),
        Group         = unit.GetGroup(),
        HidType       = unit.GetHidType(),
        HidSerial     = unit.GetHidSerial(),
        HwElement     = unit.GetHwElement(),
        AutoResetTime = unit.GetAutoRestTime(),

        AsptConfig    = unit.GetAsptConfig(),
        PpoType       = unit.GetPpoType(),
        PpoSerial     = unit.GetPpoSerial(),
        EvacDelay     = unit.GetEvacDelay(),
        SquibTime     = unit.GetSquibTime(),
        ExtignTime    = unit.GetExtignTime(),
        AsptConfig2   = unit.GetAsptConfig2()
    };
}
