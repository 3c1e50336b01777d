/*
 * Reads an airlock's settings from its own sub-settings block and builds a RubezhTcoSluice. Each
 * reader fetches the block afresh through GetSluiceSettings and returns one typed key. ToDto sets
 * the twelve common fields from TcoHardwarePropertyExtensions first, then the nine values read
 * here, one per property of the same stem.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.extensions;

/// <summary>
/// Airlock fields are read from their "tco_sluice_settings" block, not from the access-point
/// block. A missing byte becomes zero and a missing name becomes an empty string.
/// </summary>
internal static class TcoSluiceHardwarePropertyExtensions
{
    /// <summary>
    /// Every reader in this class depends on this lookup, so the block key is set only here.
    /// </summary>
    public static ISettings GetSluiceSettings(this ITcoSluiceUnit unit) =>
        unit.Settings.Get<ISettings>("tco_sluice_settings");

    /// <summary>
    /// Byte in 0–255, copied into GateConfig.
    /// </summary>
    public static byte GetGateConfig(this ITcoSluiceUnit unit) =>
        unit.GetSluiceSettings().Get<byte>("gate_config", 0);

    /// <summary>
    /// The slave type and serial are separate keys, so one can be set while the other stays 0.
    /// </summary>
    public static byte GetSlaveType(this ITcoSluiceUnit unit) =>
        unit.GetSluiceSettings().Get<byte>("slave_type", 0);

    /// <summary>
    /// Read as ushort, 0–65535, copied into SlaveSerial.
    /// </summary>
    public static ushort GetSlaveSerial(this ITcoSluiceUnit unit) =>
        unit.GetSluiceSettings().Get<ushort>("slave_serial", 0);

    /// <summary>
    /// Shares its name with the access-point reader, but takes ITcoSluiceUnit, so the receiver's
    /// type decides which block is read.
    /// </summary>
    public static string GetNearZoneName(this ITcoSluiceUnit unit) =>
        unit.GetSluiceSettings().Get<string>("near_zone_name", "");

    /// <summary>
    /// Key "timeout", copied into Timeout; the action taken on it is read by GetToutAction.
    /// </summary>
    public static byte GetTimeout(this ITcoSluiceUnit unit) =>
        unit.GetSluiceSettings().Get<byte>("timeout", 0);

    public static byte GetToutAction(this ITcoSluiceUnit unit) =>
        unit.GetSluiceSettings().Get<byte>("tout_action", 0);

    /// <summary>
    /// Independent of "tout_action"; each action byte falls back to 0 on its own.
    /// </summary>
    public static byte GetAlarmAction(this ITcoSluiceUnit unit) =>
        unit.GetSluiceSettings().Get<byte>("alarm_action", 0);

    /// <summary>
    /// The two door modes are read from separate keys, one per door.
    /// </summary>
    public static byte GetDoor1ExMode(this ITcoSluiceUnit unit) =>
        unit.GetSluiceSettings().Get<byte>("door1_ex_mode", 0);

    /// <summary>
    /// Last reader ToDto calls; copied into Door2ExMode.
    /// </summary>
    public static byte GetDoor2ExMode(this ITcoSluiceUnit unit) =>
        unit.GetSluiceSettings().Get<byte>("door2_ex_mode", 0);

    /// <summary>
    /// Собирает RubezhTcoSluice из текущих настроек юнита.
    /// </summary>
    public static RubezhTcoSluice ToDto(this ITcoSluiceUnit unit) => new()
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

        GateConfig    = unit.GetGateConfig(),
        SlaveType     = unit.GetSlaveType(),
        SlaveSerial   = unit.GetSlaveSerial(),
        NearZoneName  = unit.GetNearZoneName(),
        Timeout       = unit.GetTimeout(),
        ToutAction    = unit.GetToutAction(),
        AlarmAction   = unit.GetAlarmAction(),
        Door1ExMode   = unit.GetDoor1ExMode(),
        Door2ExMode   = unit.GetDoor2ExMode()
    };
}
