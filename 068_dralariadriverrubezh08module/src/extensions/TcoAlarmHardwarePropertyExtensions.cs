/*
 * Turns the security-zone part of a unit's settings into typed values and then into a
 * RubezhTcoAlarm. Each reader fetches the kind's sub-settings block through GetAlarmSettings, then
 * reads one key with a fixed default. ToDto first calls the twelve common readers from
 * TcoHardwarePropertyExtensions, then every reader here, one per DTO property of the same stem.
 * Nothing is kept between calls, so each reader looks the block up again and the readers can be
 * called in any order.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.extensions;

/// <summary>
/// Security-zone fields are read from their "tco_alarm_settings" block. A missing flag reads as
/// false and a missing number reads as zero.
/// </summary>
internal static class TcoAlarmHardwarePropertyExtensions
{
    /// <summary>
    /// Every reader in this class goes through this lookup, so changing the block key here moves
    /// all of them at once.
    /// </summary>
    public static ISettings GetAlarmSettings(this ITcoAlarmUnit unit) =>
        unit.Settings.Get<ISettings>("tco_alarm_settings");

    /// <summary>
    /// The six flag readers from here on each read one key as bool and are copied one-to-one by
    /// ToDto, e.g. GetTrainLatch into TrainLatch.
    /// </summary>
    public static bool GetTrainLatch(this ITcoAlarmUnit unit) =>
        unit.GetAlarmSettings().Get<bool>("train_latch", false);

    /// <summary>
    /// Read on its own, so this flag can be true while the other flags stay at false.
    /// </summary>
    public static bool GetDisarmWithoutPcnOff(this ITcoAlarmUnit unit) =>
        unit.GetAlarmSettings().Get<bool>("disarm_without_pcn_off", false);

    public static bool GetOwnTerminal(this ITcoAlarmUnit unit) =>
        unit.GetAlarmSettings().Get<bool>("own_terminal", false);

    public static bool GetNotReadyRegEvent(this ITcoAlarmUnit unit) =>
        unit.GetAlarmSettings().Get<bool>("not_ready_reg_event", false);

    public static bool GetRemoteTestEnable(this ITcoAlarmUnit unit) =>
        unit.GetAlarmSettings().Get<bool>("remote_test_enable", false);

    /// <summary>
    /// Last flag reader; the byte and ushort readers follow.
    /// </summary>
    public static bool GetSetReadyStateDelay(this ITcoAlarmUnit unit) =>
        unit.GetAlarmSettings().Get<bool>("set_ready_state_delay", false);

    /// <summary>
    /// The result lies in 0–255, and a unit without "delay_in" yields 0, which ToDto passes on
    /// unchanged as DelayIn.
    /// </summary>
    public static byte GetDelayIn(this ITcoAlarmUnit unit) =>
        unit.GetAlarmSettings().Get<byte>("delay_in", 0);

    /// <summary>
    /// Same pattern as GetDelayIn, keyed "delay_out" and copied into DelayOut.
    /// </summary>
    public static byte GetDelayOut(this ITcoAlarmUnit unit) =>
        unit.GetAlarmSettings().Get<byte>("delay_out", 0);

    /// <summary>
    /// A second group number is read separately by GetAlarmGroup2, and both reach the DTO as
    /// separate properties.
    /// </summary>
    public static byte GetAlarmGroup(this ITcoAlarmUnit unit) =>
        unit.GetAlarmSettings().Get<byte>("alarm_group", 0);

    public static byte GetTrainType(this ITcoAlarmUnit unit) =>
        unit.GetAlarmSettings().Get<byte>("train_type", 0);

    public static byte GetAutoGroup(this ITcoAlarmUnit unit) =>
        unit.GetAlarmSettings().Get<byte>("auto_group", 0);

    /// <summary>
    /// Independent of "alarm_group": setting one leaves the other at its own value or 0.
    /// </summary>
    public static byte GetAlarmGroup2(this ITcoAlarmUnit unit) =>
        unit.GetAlarmSettings().Get<byte>("alarm_group2", 0);

    /// <summary>
    /// The only 16-bit reader in this class, so the result lies in 0–65535; a missing "rtest_edid"
    /// gives 0.
    /// </summary>
    public static ushort GetRTestEdid(this ITcoAlarmUnit unit) =>
        unit.GetAlarmSettings().Get<ushort>("rtest_edid", 0);

    public static byte GetTestTime(this ITcoAlarmUnit unit) =>
        unit.GetAlarmSettings().Get<byte>("test_time", 0);

    /// <summary>
    /// Last reader ToDto calls; its value is copied into AutoArmTime.
    /// </summary>
    public static byte GetAutoArmTime(this ITcoAlarmUnit unit) =>
        unit.GetAlarmSettings().Get<byte>("auto_arm_time", 0);

    /// <summary>
    /// Собирает RubezhTcoAlarm из текущих настроек юнита.
    /// </summary>
    public static RubezhTcoAlarm ToDto(this ITcoAlarmUnit unit) => new()
    {
        Serial            = unit.GetSerial(),
        Id                = unit.GetRubezhId(),
        Type              = unit.GetTcoType(),
        Name              = unit.GetRubezhName(),
        NamePtr           = unit.GetNamePtr(),
        Flags             = unit.GetTcoFlags(),
        RltZoneName       = unit.GetRltZoneName(),
        Group             = unit.GetGroup(),
        HidType           = unit.GetHidType(),
        HidSerial         = unit.GetHidSerial(),
        HwElement         = unit.GetHwElement(),
        AutoResetTime     = unit.GetAutoRestTime(),

        TrainLatch        = unit.GetTrainLatch(),
        DisarmWithoutPcnOff = unit.GetDisarmWithoutPcnOff(),
        OwnTerminal       = unit.GetOwnTerminal(),
        NotReadyRegEvent  = unit.GetNotReadyRegEvent(),
        RemoteTestEnable  = unit.GetRemoteTestEnable(),
        SetReadyStateDelay = unit.GetSetReadyStateDelay(),
        DelayIn           = unit.GetDelayIn(),
        DelayOut          = unit.GetDelayOut(),
        AlarmGroup        = unit.GetAlarmGroup(),
        TrainType         = unit.GetTrainType(),
        AutoGroup         = unit.GetAutoGroup(),
        AlarmGroup2       = unit.GetAlarmGroup2(),
        RTestEdid         = unit.GetRTestEdid(),
        TestTime          = unit.GetTestTime(),
        AutoArmTime       = unit.GetAutoArmTime()
    };
}
