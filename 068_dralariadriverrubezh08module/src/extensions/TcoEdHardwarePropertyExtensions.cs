/*
 * Reads an actuator zone's settings from its own sub-settings block and builds a RubezhTcoEd. Each
 * reader fetches the block through GetEdSettings and returns one key typed as byte or ushort.
 * ToDto joins the twelve common fields from TcoHardwarePropertyExtensions with the ten values read
 * here, one per property of the same stem.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.extensions;

/// <summary>
/// Actuator-zone fields come from their "tco_ed_settings" block, and a missing key reads as zero.
/// </summary>
internal static class TcoEdHardwarePropertyExtensions
{
    /// <summary>
    /// Every reader in this class goes through this lookup, so the block key is set in one place.
    /// </summary>
    public static ISettings GetEdSettings(this ITcoEdUnit unit) =>
        unit.Settings.Get<ISettings>("tco_ed_settings");

    /// <summary>
    /// Read as ushort, so the value lies in 0–65535, wider than the byte timings below; a missing
    /// key gives 0.
    /// </summary>
    public static ushort GetAutoWorkTime(this ITcoEdUnit unit) =>
        unit.GetEdSettings().Get<ushort>("auto_work_time", 0);

    /// <summary>
    /// The pulse-on and pulse-off bytes are separate keys, each falling back to 0 on its own.
    /// </summary>
    public static byte GetPulseOn(this ITcoEdUnit unit) =>
        unit.GetEdSettings().Get<byte>("pulse_on", 0);

    public static byte GetPulseOff(this ITcoEdUnit unit) =>
        unit.GetEdSettings().Get<byte>("pulse_off", 0);

    /// <summary>
    /// Byte in 0–255, copied into ControlGroup.
    /// </summary>
    public static byte GetControlGroup(this ITcoEdUnit unit) =>
        unit.GetEdSettings().Get<byte>("control_group", 0);

    /// <summary>
    /// Key "function", copied into Function.
    /// </summary>
    public static byte GetFunction(this ITcoEdUnit unit) =>
        unit.GetEdSettings().Get<byte>("function", 0);

    public static byte GetDelayOnTime(this ITcoEdUnit unit) =>
        unit.GetEdSettings().Get<byte>("delay_on_time", 0);

    /// <summary>
    /// Key "config", distinct from any key in the common block because it is read from this kind's
    /// own block.
    /// </summary>
    public static byte GetConfig(this ITcoEdUnit unit) =>
        unit.GetEdSettings().Get<byte>("config", 0);

    /// <summary>
    /// The su_serial and su_id pair are both ushort, 0–65535, read independently of each other.
    /// </summary>
    public static ushort GetSuSerial(this ITcoEdUnit unit) =>
        unit.GetEdSettings().Get<ushort>("su_serial", 0);

    public static ushort GetSuId(this ITcoEdUnit unit) =>
        unit.GetEdSettings().Get<ushort>("su_id", 0);

    /// <summary>
    /// Last reader ToDto calls; copied into CheckTime.
    /// </summary>
    public static byte GetCheckTime(this ITcoEdUnit unit) =>
        unit.GetEdSettings().Get<byte>("check_time", 0);

    /// <summary>
    /// Собирает RubezhTcoEd из текущих настроек юнита.
    /// </summary>
    public static RubezhTcoEd ToDto(this ITcoEdUnit unit) => new()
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

        AutoWorkTime  = unit.GetAutoWorkTime(),
        PulseOn       = unit.GetPulseOn(),
        PulseOff      = unit.GetPulseOff(),
        ControlGroup  = unit.GetControlGroup(),
        Function      = unit.GetFunction(),
        DelayOnTime   = unit.GetDelayOnTime(),
        Config        = unit.GetConfig(),
        SuSerial      = unit.GetSuSerial(),
        SuId          = unit.GetSuId(),
        CheckTime     = unit.GetCheckTime()
    };
}
