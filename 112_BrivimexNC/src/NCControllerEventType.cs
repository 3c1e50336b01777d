/*
 * Gives each controller event a fixed integer code and a snake_case wire name. Each EnumMember
 * attribute takes its text from a constant in NCControllerEventTypeName, so data-contract
 * serialization writes and reads those strings instead of the C# member names. For example,
 * PowerFailure is written as "power_failure" and read back from it. Every member except Undefined
 * also carries TitleLocalized with the NCControllerEventTypeTitle type. Adding an event takes
 * matching edits in both types: a new constant, and a new enum member whose EnumMember points at
 * it, with its own number and TitleLocalized.
 */
using System.Runtime.Serialization;
using Brivimex.NC.Resources;

namespace Brivimex.NC {
  /// <summary>
  /// Values are set explicitly and run from 0 to 27 with no gaps, so the integers do not depend on
  /// declaration order. Changing a number changes what any stored or transmitted integer code
  /// means.
  /// </summary>
  public enum NCControllerEventType {
    /// <summary>
    /// Zero is the default of any enum, so an unassigned field of this type reads as Undefined. Its
    /// wire name is a literal rather than a constant, and it is the only member without
    /// TitleLocalized.
    /// </summary>
    [EnumMember(Value = "undefined")] Undefined = 0,

    /// <summary>
    /// Attribute arguments must be compile-time constants, which is why the wire names are const
    /// fields rather than static readonly ones.
    /// </summary>
    [EnumMember(Value = NCControllerEventTypeName.FatalError)]
    [TitleLocalized(typeof(NCControllerEventTypeTitle))]
    FatalError = 1,

    [EnumMember(Value = NCControllerEventTypeName.PoweredOff)]
    [TitleLocalized(typeof(NCControllerEventTypeTitle))]
    PoweredOff = 2,

    [EnumMember(Value = NCControllerEventTypeName.PoweredOn)]
    [TitleLocalized(typeof(NCControllerEventTypeTitle))]
    PoweredOn = 3,

    [EnumMember(Value = NCControllerEventTypeName.PowerFailure)]
    [TitleLocalized(typeof(NCControllerEventTypeTitle))]
    PowerFailure = 4,

    [EnumMember(Value = NCControllerEventTypeName.PowerRestored)]
    [TitleLocalized(typeof(NCControllerEventTypeTitle))]
    PowerRestored = 5,

    [EnumMember(Value = NCControllerEventTypeName.SoftReset)]
    [TitleLocalized(typeof(NCControllerEventTypeTitle))]
    SoftReset = 6,

    [EnumMember(Value = NCControllerEventTypeName.HardReset)]
    [TitleLocalized(typeof(NCControllerEventTypeTitle))]
    HardReset = 7,

    [EnumMember(Value = NCControllerEventTypeName.Connected)]
    [TitleLocalized(typeof(NCControllerEventTypeTitle))]
    Connected = 8,

    [EnumMember(Value = NCControllerEventTypeName.Disconnected)]
    [TitleLocalized(typeof(NCControllerEventTypeTitle))]
    Disconnected = 9,

    [EnumMember(Value = NCControllerEventTypeName.BatteryLow)]
    [TitleLocalized(typeof(NCControllerEventTypeTitle))]
    BatteryLow = 10,

    [EnumMember(Value = NCControllerEventTypeName.BatteryRestored)]
    [TitleLocalized(typeof(NCControllerEventTypeTitle))]
    BatteryRestored = 11,

    [EnumMember(Value = NCControllerEventTypeName.RtcBatteryLow)]
    [TitleLocalized(typeof(NCControllerEventTypeTitle))]
    RtcBatteryLow = 12,

    [EnumMember(Value = NCControllerEventTypeName.TamperActivated)]
    [TitleLocalized(typeof(NCControllerEventTypeTitle))]
    TamperActivated = 13,

    [EnumMember(Value = NCControllerEventTypeName.TamperRestored)]
    [TitleLocalized(typeof(NCControllerEventTypeTitle))]
    TamperRestored = 14,

    [EnumMember(Value = NCControllerEventTypeName.TamperSoundOff)]
    [TitleLocalized(typeof(NCControllerEventTypeTitle))]
    TamperSoundOff = 15,

    [EnumMember(Value = NCControllerEventTypeName.GuardSensorRestored)]
    [TitleLocalized(typeof(NCControllerEventTypeTitle))]
    GuardSensorRestored = 16,

    [EnumMember(Value = NCControllerEventTypeName.GuardSensorRupture)]
    [TitleLocalized(typeof(NCControllerEventTypeTitle))]
    GuardSensorRupture = 17,

    [EnumMember(Value = NCControllerEventTypeName.GuardSensorShorted)]
    [TitleLocalized(typeof(NCControllerEventTypeTitle))]
    GuardSensorShorted = 18,

    [EnumMember(Value = NCControllerEventTypeName.IdentifierCodeReceived)]
    [TitleLocalized(typeof(NCControllerEventTypeTitle))]
    IdentifierCodeReceived = 19,

    [EnumMember(Value = NCControllerEventTypeName.RelayOn)]
    [TitleLocalized(typeof(NCControllerEventTypeTitle))]
    RelayOn = 20,

    [EnumMember(Value = NCControllerEventTypeName.RelayOff)]
    [TitleLocalized(typeof(NCControllerEventTypeTitle))]
    RelayOff = 21,

    [EnumMember(Value = NCControllerEventTypeName.ReaderBreaking)]
    [TitleLocalized(typeof(NCControllerEventTypeTitle))]
    ReaderBreaking = 22,

    [EnumMember(Value = NCControllerEventTypeName.ReaderRestored)]
    [TitleLocalized(typeof(NCControllerEventTypeTitle))]
    ReaderRestored = 23,

    [EnumMember(Value = NCControllerEventTypeName.CardDbFull)]
    [TitleLocalized(typeof(NCControllerEventTypeTitle))]
    CardDbFull = 24,

    [EnumMember(Value = NCControllerEventTypeName.ScheduleDbFull)]
    [TitleLocalized(typeof(NCControllerEventTypeTitle))]
    ScheduleDbFull = 25,

    [EnumMember(Value = NCControllerEventTypeName.FastLoadFinished)]
    [TitleLocalized(typeof(NCControllerEventTypeTitle))]
    FastLoadFinished = 26,

    /// <summary>
    /// Codes follow the list, not the order in which events happen: FastLoadStarted has the higher
    /// code even though it is declared after FastLoadFinished.
    /// </summary>
    [EnumMember(Value = NCControllerEventTypeName.FastLoadStarted)]
    [TitleLocalized(typeof(NCControllerEventTypeTitle))]
    FastLoadStarted = 27
  }

  /// <summary>
  /// These constants are public, so code outside the enum can compare raw strings against them
  /// directly. Each value must stay unique, because the string alone decides which enum member is
  /// read back.
  /// </summary>
  public static class NCControllerEventTypeName {
    /// <summary>
    /// Renaming a value changes the serialized text, so data saved or exchanged with the old string
    /// will no longer map to its member.
    /// </summary>
    public const string FatalError = "fatal_error";
    public const string PoweredOff = "powered_off";
    public const string PoweredOn = "powered_on";
    public const string PowerFailure = "power_failure";
    public const string PowerRestored = "power_restored";
    public const string SoftReset = "soft_reset";
    public const string HardReset = "hard_reset";
    public const string Connected = "connected";
    public const string Disconnected = "disconnected";
    public const string BatteryLow = "battery_low";
    public const string BatteryRestored = "battery_restored";
    public const string RtcBatteryLow = "rtc_battery_low";
    public const string TamperActivated = "tamper_activated";
    public const string TamperRestored = "tamper_restored";
    public const string TamperSoundOff = "tamper_sound_off";
    public const string GuardSensorRestored = "guard_sensor_restored";
    public const string GuardSensorRupture = "guard_sensor_rupture";
    public const string GuardSensorShorted = "guard_sensor_shorted";
    public const string IdentifierCodeReceived = "identifier_code_received";
    public const string RelayOn = "relay_on";
    public const string RelayOff = "relay_off";
    public const string ReaderBreaking = "reader_breaking";
    public const string ReaderRestored = "reader_restored";
    public const string CardDbFull = "card_db_full";
    public const string ScheduleDbFull = "schedule_db_full";
    /// <summary>
    /// The order of these constants has no effect on serialization; only the string values are
    /// matched to the enum members that reference them.
    /// </summary>
    public const string FastLoadFinished = "fast_load_finished";
    public const string FastLoadStarted = "fast_load_started";
  }
}
