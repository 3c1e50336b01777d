/*
 * Reads an access point's settings from its own sub-settings block and assembles a RubezhTcoAp
 * from them, together with the twelve common TCO fields. GetApSettings accepts any ITcoUnit, but
 * the readers require ITcoApUnit. Each reader fetches the block again, reads one key with a fixed
 * default and returns it typed. GetPassType is the one reader that converts: it reads an int and
 * returns true only when it equals 1, so 0, 2 or -1 all give false. ToDto fills each DTO property
 * from the reader of the same name.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.extensions;

/// <summary>
/// Access-point fields live in their own "tco_ap_settings" block.
/// </summary>
internal static class TcoApHardwarePropertyExtensions
{
    // ── sub-settings accessor ─────────────────────────────────────────────────

    public static ISettings GetApSettings(this ITcoUnit unit) =>
        unit.Settings.Get<ISettings>("tco_ap_settings");

    // ── AP specific ───────────────────────────────────────────────────────────

    public static bool GetPassType(this ITcoApUnit unit) =>
        unit.GetApSettings().Get<int>("pass_type", 0) == 1;

    /// <summary>
    /// Returned as read, in 0–255, with no comparison like the one pass_type gets; a missing key
    /// gives 0.
    /// </summary>
    public static byte GetSignMode(this ITcoApUnit unit) =>
        unit.GetApSettings().Get<byte>("sign_mode", 0);

    /// <summary>
    /// Read as int and returned unchanged, so any stored number, negative ones included, reaches
    /// WorkMode; a missing key gives 0.
    /// </summary>
    public static int GetWorkMode(this ITcoApUnit unit) =>
        unit.GetApSettings().Get<int>("work_mode", 0);

    /// <summary>
    /// The bool readers from here through GetDisablePassOnForcing each read one key and fall back
    /// to false; ToDto copies them one-to-one.
    /// </summary>
    public static bool GetAlarmSensorDisable(this ITcoApUnit unit) =>
        unit.GetApSettings().Get<bool>("alarm_sensor_disable", false);

    public static bool GetExitButtonDisable(this ITcoApUnit unit) =>
        unit.GetApSettings().Get<bool>("exit_button_disable", false);

    /// <summary>
    /// Read independently of "check_pass_rules_only_reg"; the two flags may be set in any
    /// combination.
    /// </summary>
    public static bool GetCheckPassRules(this ITcoApUnit unit) =>
        unit.GetApSettings().Get<bool>("check_pass_rules", false);

    public static bool GetRegDoorEvents(this ITcoApUnit unit) =>
        unit.GetApSettings().Get<bool>("reg_door_events", false);

    /// <summary>
    /// The one uint reader, so the result lies in 0–4294967295; default 0u, copied into DoorCode.
    /// </summary>
    public static uint GetDoorCode(this ITcoApUnit unit) =>
        unit.GetApSettings().Get<uint>("door_code", 0u);

    /// <summary>
    /// A missing key yields an empty string instead of null, so NearZoneName is empty for units
    /// without it.
    /// </summary>
    public static string GetNearZoneName(this ITcoApUnit unit) =>
        unit.GetApSettings().Get<string>("near_zone_name", "");

    /// <summary>
    /// Key "gate", copied into Gate.
    /// </summary>
    public static bool GetGate(this ITcoApUnit unit) =>
        unit.GetApSettings().Get<bool>("gate", false);

    public static bool GetFireDeblocking(this ITcoApUnit unit) =>
        unit.GetApSettings().Get<bool>("fire_deblocking", false);

    /// <summary>
    /// Separate from "reg_door_events"; each flag reads its own key.
    /// </summary>
    public static bool GetRegPassOnDoorOpen(this ITcoApUnit unit) =>
        unit.GetApSettings().Get<bool>("reg_pass_on_door_open", false);

    public static bool GetCheckPassRulesOnlyReg(this ITcoApUnit unit) =>
        unit.GetApSettings().Get<bool>("check_pass_rules_only_reg", false);

    /// <summary>
    /// Last reader ToDto calls for this kind.
    /// </summary>
    public static bool GetDisablePassOnForcing(this ITcoApUnit unit) =>
        unit.GetApSettings().Get<bool>("disable_pass_on_forcing", false);

    // ── DTO conversion ────────────────────────────────────────────────────────

    /// <summary>
    /// Собирает RubezhTcoAp из текущих настроек юнита.
    /// </summary>
    public static RubezhTcoAp ToDto(this ITcoApUnit unit) => new()
    {
        Serial                = unit.GetSerial(),
        Id                    = unit.GetRubezhId(),
        Type                  = unit.GetTcoType(),
        Name                  = unit.GetRubezhName(),
        NamePtr               = unit.GetNamePtr(),
        Flags                 = unit.GetTcoFlags(),
        RltZoneName           = unit.GetRltZoneName(),
        Group                 = unit.GetGroup(),
        HidType               = unit.GetHidType(),
        HidSerial             = unit.GetHidSerial(),
        HwElement             = unit.GetHwElement(),
        AutoResetTime         = unit.GetAutoRestTime(),

        PassType              = unit.GetPassType(),
        SignMode              = unit.GetSignMode(),
        WorkMode              = unit.GetWorkMode(),
        AlarmSensorDisable    = unit.GetAlarmSensorDisable(),
        ExitButtonDisable     = unit.GetExitButtonDisable(),
        CheckPassRules        = unit.GetCheckPassRules(),
        RegDoorEvents         = unit.GetRegDoorEvents(),
        DoorCode              = unit.GetDoorCode(),
        NearZoneName          = unit.GetNearZoneName(),
        Gate                  = unit.GetGate(),
        FireDeblocking        = unit.GetFireDeblocking(),
        RegPassOnDoorOpen     = unit.GetRegPassOnDoorOpen(),
        CheckPassRulesOnlyReg = unit.GetCheckPassRulesOnlyReg(),
        DisablePassOnForcing  = unit.GetDisablePassOnForcing()
    };
}
