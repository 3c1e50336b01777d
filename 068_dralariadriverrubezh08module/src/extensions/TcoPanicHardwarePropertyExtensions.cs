/*
 * Reads a panic zone's three values from its own sub-settings block and builds a RubezhTcoPanic,
 * after the twelve common fields that come from TcoHardwarePropertyExtensions. Each reader fetches
 * the block again through GetPanicSettings.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.extensions;

/// <summary>
/// Panic-zone fields are read from their "tco_panic_settings" block, and missing values become zero.
/// </summary>
internal static class TcoPanicHardwarePropertyExtensions
{
    /// <summary>
    /// All three readers below go through this lookup.
    /// </summary>
    public static ISettings GetPanicSettings(this ITcoPanicUnit unit) =>
        unit.Settings.Get<ISettings>("tco_panic_settings");

    /// <summary>
    /// Byte in 0–255; a missing key gives 0, copied into PanicConfig.
    /// </summary>
    public static byte GetPanicConfig(this ITcoPanicUnit unit) =>
        unit.GetPanicSettings().Get<byte>("panic_config", 0);

    /// <summary>
    /// Independent of "panic_group2"; each group falls back to 0 on its own.
    /// </summary>
    public static byte GetPanicGroup(this ITcoPanicUnit unit) =>
        unit.GetPanicSettings().Get<byte>("panic_group", 0);

    /// <summary>
    /// Last reader ToDto calls; copied into PanicGroup2.
    /// </summary>
    public static byte GetPanicGroup2(this ITcoPanicUnit unit) =>
        unit.GetPanicSettings().Get<byte>("panic_group2", 0);

    /// <summary>
    /// Собирает RubezhTcoPanic из текущих настроек юнита.
    /// </summary>
    public static RubezhTcoPanic ToDto(this ITcoPanicUnit unit) => new()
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

        PanicConfig   = unit.GetPanicConfig(),
        PanicGroup    = unit.GetPanicGroup(),
        PanicGroup2   = unit.GetPanicGroup2()
    };
}
