/*
 * Declares the emulator driver's identity constants and the string keys of its settings. Most keys
 * carry a DriverSetting attribute with a value type, a value in text form and an Extra string, and
 * some are also tagged with a category. Keys without the attribute name fields that appear inside
 * other settings' value text. A comma-separated declaration shares one attribute list, so each of
 * its constants gets the same attributes.
 */
using Microsoft.Extensions.Logging;
using dralaria.lib.driver.attribute;

namespace dralaria.driver.emulator.module.consts;

public static class DriverConst
{
    /// <summary>
    /// BRAND, MODEL, VERSION and ASM are plain string labels for the driver, and MODEL also names
    /// the log event below.
    /// </summary>
    public const string BRAND = "Virtual", MODEL = "IXRAREN Emulator", VERSION = "1.0.0", ASM = "dralaria.driver.emulator";
    /// <summary>
    /// The property is expression-bodied, so each read builds a fresh EventId with number 102 and
    /// MODEL as its name.
    /// </summary>
    public static EventId LogId => new(102, MODEL);
}

public class DriverSettings
{
    /// <summary>
    /// Marked as a setting but given no type or value, unlike the typed entries that follow;
    /// SERVER_SETTINGS is declared the same way.
    /// </summary>
    [DriverSetting] public const string CONFIGURATION_SETTINGS = "configuration_settings";

    /// <summary>
    /// Typed settings pass the value type, a value in text form ("2" here) and an Extra string; the
    /// other count settings below repeat this shape with their own values.
    /// </summary>
    [DriverSetting(typeof(int), "2", Extra = "1:")]
    public const string FSA_COUNT = "fsa_count";

    [DriverSetting(typeof(int), "10", Extra = "1:")]
    public const string ACS_COUNT = "acs_count";

    [DriverSetting(typeof(int), "2", Extra = "1:")]
    public const string FENCE_COUNT = "fence_count";

    [DriverSetting(typeof(int), "2", Extra = "1:")]
    public const string RADAR_COUNT = "radar_count";

    [DriverSetting(typeof(int), "12", Extra = "1:")]
    public const string LOOP_COUNT = "loop_count";

    [DriverSetting(typeof(int), "2", Extra = "1:4")]
    public const string ZONE_GROUP_COUNT = "zone_group_count";

    [DriverSetting(typeof(bool), "false")]
    public const string CREATE_VERIFIER = "create_verifier";

    [DriverSetting(typeof(int), "2")]
    public const string TERN_LOCK_COUNT = "tern_lock_count";

    [DriverSetting(typeof(int), "30", Extra = ":60000")]
    public const string TIME_OUT_DOWNLOAD = "time_out_download";

    [DriverSetting(typeof(bool), "false")]
    public const string GENERATE_EXCEPTION = "generate_exception";

    /// <summary>
    /// These have no attribute of their own; along with REGION_IN, REGION_OUT, USER_ID and
    /// SERIAL_ID they match the quoted key names written in the REGION_SETTINGS value text.
    /// </summary>
    public const string PERSON_UID = "person_uid", NAME = "name", TIME = "time", PRIORITY = "priority";

    /// <summary>
    /// The value text is a parenthesised list of quoted key:value pairs, so renaming one of the key
    /// constants without editing this text puts the two out of step.
    /// </summary>
    [DriverSetting(
        typeof(string),
        "(\"region_in\":3, \"region_out\":5, \"priority\":20, \"user_id\":111, \"serial_id\":111, \"person_uid\":\"1111\", \"name\":\"Region name\", \"time\":8)",
        Extra = "extra distance=15"
    ), Category(DriverSettingCategory.AccessControlPersons)]
    public const string REGION_SETTINGS = "region_settings";

    public const string REGION_IN = "region_in", REGION_OUT = "region_out";

    public const string USER_ID = "user_id", SERIAL_ID = "serial_id";

    [DriverSetting] public const string SERVER_SETTINGS = "server_settings";
    /// <summary>
    /// Extra "0:65535" spans the full range of port numbers, and the value is 9999.
    /// </summary>
    [DriverSetting(typeof(int), "9999", Extra = "0:65535")] public const string PORT = "port";
    [DriverSetting(typeof(bool), "true")] public const string TOKEN = "token";

    public const string INTERNAL_TYPE = "internal_type", ADDRESS = "address";

    /// <summary>
    /// The attribute applies to both LINK_UNITS and LINK_UNITS_SELECTOR. The value text is
    /// CRLF-separated lines of the form label-&gt;name@id, optionally followed by key=value pairs,
    /// matching the format written in Extra. The mixed and scoped link settings below follow the
    /// same pattern with different labels and ids.
    /// </summary>
    [DriverSetting(
        typeof(string),
        "Sensors->zg 1001@1001\r\nFences->group f@f101\r\nTern Locks->tern@13931451\r\n??? other group@may999 other1=??? other2=2 other3=3.0",
        Extra = "Format:\r\n   ??? group name@id parameter1=value1 parameter2=value2 ... parameterN=valueN\r\n   Name - possible departments name"),
     Category(DriverSettingCategory.LinkedDevices)]
    public const string LINK_UNITS = "link_units", LINK_UNITS_SELECTOR = "link_units_selector";
    /// <summary>
    /// No attribute here, so these two keys are not declared as settings, unlike the internal-type
    /// keys that follow.
    /// </summary>
    public const string LINK_UNIT_TYPE = "link_unit_type", LINK_UNIT_TYPES = "link_unit_types";

    [DriverSetting] public const string LINK_UNIT_INTERNAL_TYPE = "link_unit_internal_type";
    [DriverSetting] public const string LINK_UNIT_INTERNAL_TYPES = "link_unit_internal_types";

    [DriverSetting(
        typeof(string),
        "Zns->zg 1001@1001\r\nF->group f@f101\r\nTl->tern@13931451\r\nOthGr->other group@may999 other1=1.1 other2=2 other3=3.0",
        Extra = "Format:\r\n   ??? group name@id parameter1=value1 parameter2=value2 ... parameterN=valueN\r\n   Name - possible departments name"),
     Category(DriverSettingCategory.LinkedDevices)]
    public const string LINK_MIX_UNIT = "link_mix_unit", LINK_MIX_UNITS = "link_mix_units";

    [DriverSetting(
        typeof(string),
        "Sensors->zg 1002@2222\r\nFences->group f@f202\r\nTern Locks->tern@1341\r\n??? other group@n888 other1=1.1 other2=22 other3=3.3",
        Extra = "Format:\r\n   ??? group name@id parameter1=value1 parameter2=value2 ... parameterN=valueN\r\n   Name - possible departments name"),
     Category(DriverSettingCategory.LinkedDevices)]
    public const string LINK_SCOPED_UNIT_TYPE = "link_scoped_unit_type", LINK_SCOPED_UNIT_TYPES = "link_scoped_unit_types";

    [DriverSetting] public const string LINK_SCOPED_UNIT_INTERNAL_TYPE = "link_scoped_unit_internal_type";
    [DriverSetting] public const string LINK_SCOPED_UNIT_INTERNAL_TYPES = "link_scoped_unit_internal_types";

    [DriverSetting(
        typeof(string),
        "zz->zg 1002@2222\r\nff->group f@f202\r\ntll->tern@1341\r\nghn->other group@w888 other1=1.1 other2=22 other3=3.3",
        Extra = "Format:\r\n   ??? group name@id parameter1=value1 parameter2=value2 ... parameterN=valueN\r\n   Name - possible departments name"),
     Category(DriverSettingCategory.LinkedDevices)]
    public const string LINK_MIX_SCOPED_UNIT = "link_mix_scoped_unit", LINK_MIX_SCOPED_UNITS = "link_mix_scoped_units";

    /// <summary>
    /// The value is "NONE", and Extra is a CRLF-separated list of example card format strings.
    /// </summary>
    [DriverSetting(
        typeof(string), "NONE",
        Extra = "Examples:\r\nNONE\r\n32R FFFF\r\n32H FFFF\r\n32R FF:FF\r\n32H FF:FF\r\n26R 1234:12345\r\n26R 4335:556\r\n32R 9357394\r\n32H 9357394\r\n32R 9:357394\r\n32H 9:357394\r\n26R 1234:123454\r\n26R 4335:556\r\n32R 32532640\r\nA n_0_0_0975_0010_32R_2272\r\nA n_0_0_0931_0010_32H_3696\r\nA n_0_0_0931_0010_32R_2272_0:339864\r\nA n_0_0_0931_0010_32R_2272_0:012345\r\n984:56651\r\nAccess verifier test\r\nAccess verifier test 31415926535"),
     Category(DriverSettingCategory.AccessControlPersons)]
    public const string CARD_FORMAT = "card_format";

    /// <summary>
    /// Extra pairs card format strings with numbers after "--&gt;", and these lines are separated
    /// by carriage returns only.
    /// </summary>
    [DriverSetting(
        typeof(int), "5351",
        Extra = "Example for card format:\rNONE              --> 0000000000\rA n_0_0_041_123_32R --> 2147483452\rA n_0_0_0975_0010_32R_2272 --> 1348241033\rnp_k_0_0469_0002_32H_2272          --> 1022081646\rnp_k_5351_0061_32R_5632          --> 1543033530\rnp_k_5351_0061_32R_0            --> 1543032832\rnp_0_5351_0061x_32RX_9005_6410  --> 5648974\rnp_0_5351_0003x_32RX_9005_19166 --> 16454976\rnp_0_5351_0001x_32RX_9005_6410  --> 5648962\rnp_0_5351_0027x_32RX_9005_19166 --> 14240974\rnp_0_5351_0189x_32RX_9005_0     --> 26081024"),
     Category(DriverSettingCategory.AccessControlPersons)]
    public const string DISPLAY_ID = "display_id";
}
