/*
 * Enumerates logical device kinds with wire strings and localized titles taken from the
 * LogicalDeviceTypeTitle resources. Values 2 to 6 use "in_" prefixes and values 7 to 11 use "out_"
 * prefixes, matching the group comments. Device (1) and AccessVerification (12) fall outside both
 * groups. Undefined alone has no TitleLocalized attribute.
 */
using System.Runtime.Serialization;

using Brivimex.LogicalDevice.Resources;

namespace Brivimex.LogicalDevice;

public enum LogicalDeviceType
{
    [EnumMember(Value = "undefined")]
    Undefined = 0,

    [EnumMember(Value = "device")]
    [System.TitleLocalized(typeof(LogicalDeviceTypeTitle))]
    Device = 1,

    // input groups:
    [EnumMember(Value = "in_analog")]
    [System.TitleLocalized(typeof(LogicalDeviceTypeTitle))]
    InputAnalog = 2,

    [EnumMember(Value = "in_logical")]
    [System.TitleLocalized(typeof(LogicalDeviceTypeTitle))]
    InputLogical = 3,

    [EnumMember(Value = "in_reader")]
    [System.TitleLocalized(typeof(LogicalDeviceTypeTitle))]
    InputReader = 4,

    [EnumMember(Value = "in_text")]
    [System.TitleLocalized(typeof(LogicalDeviceTypeTitle))]
    InputText = 5,

    [EnumMember(Value = "in_bio")]
    [System.TitleLocalized(typeof(LogicalDeviceTypeTitle))]
    InputBiometry = 6,

    // output group:
    [EnumMember(Value = "out_analog")]
    [System.TitleLocalized(typeof(LogicalDeviceTypeTitle))]
    OutputAnalog = 7,

    [EnumMember(Value = "out_buzzer")]
    [System.TitleLocalized(typeof(LogicalDeviceTypeTitle))]
    OutputBuzzer = 8,

    [EnumMember(Value = "out_led")]
    [System.TitleLocalized(typeof(LogicalDeviceTypeTitle))]
    OutputLed = 9,

    [EnumMember(Value = "out_logical")]
    [System.TitleLocalized(typeof(LogicalDeviceTypeTitle))]
    OutputLogical = 10,

    [EnumMember(Value = "out_text")]
    [System.TitleLocalized(typeof(LogicalDeviceTypeTitle))]
    OutputText = 11,

    /// <summary>
    /// Numbering continues across the whole enum rather than restarting per group, so every value
    /// stays unique; this one is 12.
    /// </summary>
    [EnumMember(Value = "access_verification")]
    [System.TitleLocalized(typeof(LogicalDeviceTypeTitle))]
    AccessVerification = 12
}
