/*
 * Reads a fire zone's settings from its own sub-settings block and builds a RubezhTcoFire. Each
 * reader fetches the block again and returns one typed key. ToDto fills both the common HidType
 * and HidSerial and this kind's FHidType and FHidSerial, because they come from different keys in
 * different blocks.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.extensions;

/// <summary>
/// Fire-zone fields are read from their "tco_fire_settings" block, and each missing key becomes zero.
/// </summary>
internal static class TcoFireHardwarePropertyExtensions
{
    /// <summary>
    /// Every reader below depends on this lookup and its key.
    /// </summary>
    public static ISettings GetFireSettings(this ITcoFireUnit unit) =>
        unit.Settings.Get<ISettings>("tco_fire_settings");

    /// <summary>
    /// Byte in 0–255, copied into FireConfig.
    /// </summary>
    public static byte GetFireConfig(this ITcoFireUnit unit) =>
        unit.GetFireSettings().Get<byte>("fire_config", 0);

    /// <summary>
    /// Independent of "fire_group2"; each group number falls back to 0 on its own.
    /// </summary>
    public static byte GetFireGroup(this ITcoFireUnit unit) =>
        unit.GetFireSettings().Get<byte>("fire_group", 0);

    /// <summary>
    /// Reads "f_hid_type" here, not the common "hid_type", so the two can differ in one DTO.
    /// </summary>
    public static byte GetFHidType(this ITcoFireUnit unit) =>
        unit.GetFireSettings().Get<byte>("f_hid_type", 0);

    /// <summary>
    /// Reads "f_hid_serial", a ushort in 0–65535, separate from the common "hid_serial".
    /// </summary>
    public static ushort GetFHidSerial(this ITcoFireUnit unit) =>
        unit.GetFireSettings().Get<ushort>("f_hid_serial", 0);

    /// <summary>
    /// Key "train_2_elem" as it stands, copied into Train2Elem.
    /// </summary>
    public static byte GetTrain2Elem(this ITcoFireUnit unit) =>
        unit.GetFireSettings().Get<byte>("train_2_elem", 0);

    /// <summary>
    /// Last reader ToDto calls.
    /// </summary>
    public static byte GetFireGroup2(this ITcoFireUnit unit) =>
        unit.GetFireSettings().Get<byte>("fire_group2", 0);

    /// <summary>
    /// Собирает RubezhTcoFire из текущих настроек юнита.
    /// </summary>
    public static RubezhTcoFire ToDto(this ITcoFireUnit unit) => new()
    {
        Serial       = unit.GetSerial(),
        Id           = unit.GetRubezhId(),
        Type         = unit.GetTcoType(),
        Name         = unit.GetRubezhName(),
        NamePtr      = unit.GetNamePtr(),
        Flags        = unit.GetTcoFlags(),
        RltZoneName  = unit.GetRltZoneName(),
        Group        = unit.GetGroup(),
        HidType      = unit.GetHidType(),
        HidSerial    = unit.GetHidSerial(),
        HwElement    = unit.GetHwElement(),
        AutoResetTime = unit.GetAutoRestTime(),

        FireConfig   = unit.GetFireConfig(),
        FireGroup    = unit.GetFireGroup(),
        FHidType     = unit.GetFHidType(),
        FHidSerial   = unit.GetFHidSerial(),
        Train2Elem   = unit.GetTrain2Elem(),
        FireGroup2   = unit.GetFireGroup2()
    };
}
