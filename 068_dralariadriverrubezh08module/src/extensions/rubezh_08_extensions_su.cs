/*
 * Reads per-model settings of SU hardware units from their key-value Settings store and packs them
 * into transport DTOs. Each static class serves one unit interface. Its small getters each look up
 * one fixed lowercase key of the form su_<model>_<property>, passing a typed default. Its ToDto
 * method copies the shared header fields (hardware type, serial, version, subversion, flags) and
 * every model getter into a new Rubezh model object. The NC train model has two levels: each
 * train's values sit in a nested ISettings fetched from the unit first, then read by their own
 * keys. The getters keep no state, and each call reads the store again.
 */
namespace dralaria.driver.rubezh_08.module.extensions;

using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.transport.models;

/// <summary>
/// Getters and DTO builder for units exposed as ISuPu02Unit; all five model settings are byte
/// values with 0 passed as the default.
/// </summary>
internal static class SuPu02HardwarePropertyExtensions
{
    /// <summary>
    /// The literal key alone selects which stored entry is read, so it must match the key the
    /// setting was saved under; 0 is the fallback handed to Get.
    /// </summary>
    public static byte GetBacklightMode(this ISuPu02Unit unit) => unit.Settings.Get<byte>("su_pu02_backlight_mode", 0);
    public static byte GetOperatorMode(this ISuPu02Unit unit) => unit.Settings.Get<byte>("su_pu02_operator_mode", 0);
    public static byte GetRConsole(this ISuPu02Unit unit) => unit.Settings.Get<byte>("su_pu02_r_console", 0);
    public static byte GetZoneListOnRights(this ISuPu02Unit unit) => unit.Settings.Get<byte>("su_pu02_zone_list_on_rights", 0);
    public static byte GetOnlyTcoAlarm(this ISuPu02Unit unit) => unit.Settings.Get<byte>("su_pu02_only_tco_alarm", 0);

    /// <summary>
    /// Builds a new RubezhSuPu02 in one object initializer: the five header fields come from the
    /// shared unit getters and the rest from the getters above, each read once in initializer
    /// order.
    /// </summary>
    public static RubezhSuPu02 ToDto(this ISuPu02Unit unit) => new()
    {
        HardwareType = unit.GetHardwareType(),
        Serial = unit.GetSerial(),
        Version = unit.GetVersion(),
        Subversion = unit.GetSubversion(),
        HardwareFlags = unit.GetHardwareFlags(),

        BacklightMode = unit.GetBacklightMode(),
        OperatorMode = unit.GetOperatorMode(),
        RConsole = unit.GetRConsole(),
        ZoneListOnRights = unit.GetZoneListOnRights(),
        OnlyTcoAlarm = unit.GetOnlyTcoAlarm(),
    };
}

/// <summary>
/// Getters for ISuBis01Unit, mixing bool flags (default false) and byte values (default 0).
/// </summary>
internal static class SuBis01HardwarePropertyExtensions
{
    /// <summary>
    /// Methods with these same names exist for ISuPpd01Unit further down with su_ppd01_ keys; the
    /// overload is chosen from the receiver's static interface type, so the key prefix that gets
    /// read follows that type.
    /// </summary>
    public static bool GetSilenceMode(this ISuBis01Unit unit) => unit.Settings.Get<bool>("su_bis01_silence_mode", false);
    public static bool GetEBlockChanged(this ISuBis01Unit unit) => unit.Settings.Get<bool>("su_bis01_e_block_changed", false);
    public static byte GetEBlock(this ISuBis01Unit unit) => unit.Settings.Get<byte>("su_bis01_e_block", 0);
    public static byte GetBrightness(this ISuBis01Unit unit) => unit.Settings.Get<byte>("su_bis01_brightness", 0);

    /// <summary>
    /// Maps the two bools and two bytes one-to-one onto RubezhSuBis01 after the common header
    /// fields.
    /// </summary>
    public static RubezhSuBis01 ToDto(this ISuBis01Unit unit) => new()
    {
        HardwareType = unit.GetHardwareType(),
        Serial = unit.GetSerial(),
        Version = unit.GetVersion(),
        Subversion = unit.GetSubversion(),
        HardwareFlags = unit.GetHardwareFlags(),

        SilenceMode = unit.GetSilenceMode(),
        EBlockChanged = unit.GetEBlockChanged(),
        EBlock = unit.GetEBlock(),
        Brightness = unit.GetBrightness(),
    };
}

/// <summary>
/// Handles eight trains, each with a time byte and two bool control flags, stored one level down in
/// a per-train nested settings object.
/// </summary>
internal static class SuNcTrain03HardwarePropertyExtensions
{
    /// <summary>
    /// Returns train 1's nested ISettings. No default is passed, so the result for an absent key
    /// depends on the Get overload used. The train getters below call Get on that result directly
    /// and rely on the nested entry being there. These eight accept any ISuUnit, not only
    /// ISuNcTrain03Unit.
    /// </summary>
    public static dralaria.primitives.poco.interfaces.ISettings GetTrain1Settings(this ISuUnit unit) => unit.Settings.Get<dralaria.primitives.poco.interfaces.ISettings>("su_nctrain03_train1_settings");
    public static dralaria.primitives.poco.interfaces.ISettings GetTrain2Settings(this ISuUnit unit) => unit.Settings.Get<dralaria.primitives.poco.interfaces.ISettings>("su_nctrain03_train2_settings");
    public static dralaria.primitives.poco.interfaces.ISettings GetTrain3Settings(this ISuUnit unit) => unit.Settings.Get<dralaria.primitives.poco.interfaces.ISettings>("su_nctrain03_train3_settings");
    public static dralaria.primitives.poco.interfaces.ISettings GetTrain4Settings(this ISuUnit unit) => unit.Settings.Get<dralaria.primitives.poco.interfaces.ISettings>("su_nctrain03_train4_settings");
    public static dralaria.primitives.poco.interfaces.ISettings GetTrain5Settings(this ISuUnit unit) => unit.Settings.Get<dralaria.primitives.poco.interfaces.ISettings>("su_nctrain03_train5_settings");
    public static dralaria.primitives.poco.interfaces.ISettings GetTrain6Settings(this ISuUnit unit) => unit.Settings.Get<dralaria.primitives.poco.interfaces.ISettings>("su_nctrain03_train6_settings");
    public static dralaria.primitives.poco.interfaces.ISettings GetTrain7Settings(this ISuUnit unit) => unit.Settings.Get<dralaria.primitives.poco.interfaces.ISettings>("su_nctrain03_train7_settings");
    public static dralaria.primitives.poco.interfaces.ISettings GetTrain8Settings(this ISuUnit unit) => unit.Settings.Get<dralaria.primitives.poco.interfaces.ISettings>("su_nctrain03_train8_settings");

    /// <summary>
    /// Two-step lookup: first the nested train-1 settings from the unit, then the
    /// su_nctrain03_train1_time key inside them, defaulting to 0. The train number appears in both
    /// the outer and the inner key, so renumbering a train means changing both strings.
    /// </summary>
    public static byte GetTrain1Time(this ISuNcTrain03Unit unit) => unit.GetTrain1Settings().Get<byte>("su_nctrain03_train1_time", 0);
    public static bool GetTrain1ShortControl(this ISuNcTrain03Unit unit) => unit.GetTrain1Settings().Get<bool>("su_nctrain03_train1_short_control", false);
    public static bool GetTrain1BreakControl(this ISuNcTrain03Unit unit) => unit.GetTrain1Settings().Get<bool>("su_nctrain03_train1_break_control", false);
    /// <summary>
    /// Trains 2 to 8 repeat the train-1 pattern exactly, each getter fetching its nested settings
    /// again before reading its own key.
    /// </summary>
    public static byte GetTrain2Time(this ISuNcTrain03Unit unit) => unit.GetTrain2Settings().Get<byte>("su_nctrain03_train2_time", 0);
    public static bool GetTrain2ShortControl(this ISuNcTrain03Unit unit) => unit.GetTrain2Settings().Get<bool>("su_nctrain03_train2_short_control", false);
    public static bool GetTrain2BreakControl(this ISuNcTrain03Unit unit) => unit.GetTrain2Settings().Get<bool>("su_nctrain03_train2_break_control", false);
    public static byte GetTrain3Time(this ISuNcTrain03Unit unit) => unit.GetTrain3Settings().Get<byte>("su_nctrain03_train3_time", 0);
    public static bool GetTrain3ShortControl(this ISuNcTrain03Unit unit) => unit.GetTrain3Settings().Get<bool>("su_nctrain03_train3_short_control", false);
    public static bool GetTrain3BreakControl(this ISuNcTrain03Unit unit) => unit.GetTrain3Settings().Get<bool>("su_nctrain03_train3_break_control", false);
    public static byte GetTrain4Time(this ISuNcTrain03Unit unit) => unit.GetTrain4Settings().Get<byte>("su_nctrain03_train4_time", 0);
    public static bool GetTrain4ShortControl(this ISuNcTrain03Unit unit) => unit.GetTrain4Settings().Get<bool>("su_nctrain03_train4_short_control", false);
    public static bool GetTrain4BreakControl(this ISuNcTrain03Unit unit) => unit.GetTrain4Settings().Get<bool>("su_nctrain03_train4_break_control", false);
    public static byte GetTrain5Time(this ISuNcTrain03Unit unit) => unit.GetTrain5Settings().Get<byte>("su_nctrain03_train5_time", 0);
    public static bool GetTrain5ShortControl(this ISuNcTrain03Unit unit) => unit.GetTrain5Settings().Get<bool>("su_nctrain03_train5_short_control", false);
    public static bool GetTrain5BreakControl(this ISuNcTrain03Unit unit) => unit.GetTrain5Settings().Get<bool>("su_nctrain03_train5_break_control", false);
    public static byte GetTrain6Time(this ISuNcTrain03Unit unit) => unit.GetTrain6Settings().Get<byte>("su_nctrain03_train6_time", 0);
    public static bool GetTrain6ShortControl(this ISuNcTrain03Unit unit) => unit.GetTrain6Settings().Get<bool>("su_nctrain03_train6_short_control", false);
    public static bool GetTrain6BreakControl(this ISuNcTrain03Unit unit) => unit.GetTrain6Settings().Get<bool>("su_nctrain03_train6_break_control", false);
    public static byte GetTrain7Time(this ISuNcTrain03Unit unit) => unit.GetTrain7Settings().Get<byte>("su_nctrain03_train7_time", 0);
    public static bool GetTrain7ShortControl(this ISuNcTrain03Unit unit) => unit.GetTrain7Settings().Get<bool>("su_nctrain03_train7_short_control", false);
    public static bool GetTrain7BreakControl(this ISuNcTrain03Unit unit) => unit.GetTrain7Settings().Get<bool>("su_nctrain03_train7_break_control", false);
    public static byte GetTrain8Time(this ISuNcTrain03Unit unit) => unit.GetTrain8Settings().Get<byte>("su_nctrain03_train8_time", 0);
    public static bool GetTrain8ShortControl(this ISuNcTrain03Unit unit) => unit.GetTrain8Settings().Get<bool>("su_nctrain03_train8_short_control", false);
    public static bool GetTrain8BreakControl(this ISuNcTrain03Unit unit) => unit.GetTrain8Settings().Get<bool>("su_nctrain03_train8_break_control", false);

    /// <summary>
    /// Builds one RubezhSuNcTrain03Struct per train, Train1 through Train8, each filled from that
    /// train's three getters. Because every getter refetches the nested settings, one DTO costs 24
    /// outer fetches plus 24 inner reads on top of the header fields.
    /// </summary>
    public static RubezhSuNcTrain03 ToDto(this ISuNcTrain03Unit unit) => new()
    {
        HardwareType = unit.GetHardwareType(),
        Serial = unit.GetSerial(),
        Version = unit.GetVersion(),
        Subversion = unit.GetSubversion(),
        HardwareFlags = unit.GetHardwareFlags(),

        Train1 = new RubezhSuNcTrain03.RubezhSuNcTrain03Struct
        {
            Time = unit.GetTrain1Time(),
            ShortControl = unit.GetTrain1ShortControl(),
            BreakControl = unit.GetTrain1BreakControl(),
        },
        Train2 = new RubezhSuNcTrain03.RubezhSuNcTrain03Struct
        {
            Time = unit.GetTrain2Time(),
            ShortControl = unit.GetTrain2ShortControl(),
            BreakControl = unit.GetTrain2BreakControl(),
        },
        Train3 = new RubezhSuNcTrain03.RubezhSuNcTrain03Struct
        {
            Time = unit.GetTrain3Time(),
            ShortControl = unit.GetTrain3ShortControl(),
            BreakControl = unit.GetTrain3BreakControl(),
        },
        Train4 = new RubezhSuNcTrain03.RubezhSuNcTrain03Struct
        {
            Time = unit.GetTrain4Time(),
            ShortControl = unit.GetTrain4ShortControl(),
            BreakControl = unit.GetTrain4BreakControl(),
        },
        Train5 = new RubezhSuNcTrain03.RubezhSuNcTrain03Struct
        {
            Time = unit.GetTrain5Time(),
            ShortControl = unit.GetTrain5ShortControl(),
            BreakControl = unit.GetTrain5BreakControl(),
        },
        Train6 = new RubezhSuNcTrain03.RubezhSuNcTrain03Struct
        {
            Time = unit.GetTrain6Time(),
            ShortControl = unit.GetTrain6ShortControl(),
            BreakControl = unit.GetTrain6BreakControl(),
        },
        Train7 = new RubezhSuNcTrain03.RubezhSuNcTrain03Struct
        {
            Time = unit.GetTrain7Time(),
            ShortControl = unit.GetTrain7ShortControl(),
            BreakControl = unit.GetTrain7BreakControl(),
        },
        Train8 = new RubezhSuNcTrain03.RubezhSuNcTrain03Struct
        {
            Time = unit.GetTrain8Time(),
            ShortControl = unit.GetTrain8ShortControl(),
            BreakControl = unit.GetTrain8BreakControl(),
        },
    };
}

/// <summary>
/// Getters for ISuSkusk01RUnit: six numbered functions, each paired with an rs program number, plus
/// a lock time byte and three bool options.
/// </summary>
internal static class SuSkusk01RHardwarePropertyExtensions
{
    /// <summary>
    /// Function N and its program number are read from separate keys (su_skusk01r_functionN and
    /// su_skusk01r_functionN_rsprogram_number), both as bytes defaulting to 0.
    /// </summary>
    public static byte GetFunction1(this ISuSkusk01RUnit unit) => unit.Settings.Get<byte>("su_skusk01r_function1", 0);
    public static byte GetFunction1RsprogramNumber(this ISuSkusk01RUnit unit) => unit.Settings.Get<byte>("su_skusk01r_function1_rsprogram_number", 0);
    public static byte GetFunction2(this ISuSkusk01RUnit unit) => unit.Settings.Get<byte>("su_skusk01r_function2", 0);
    public static byte GetFunction2RsprogramNumber(this ISuSkusk01RUnit unit) => unit.Settings.Get<byte>("su_skusk01r_function2_rsprogram_number", 0);
    public static byte GetFunction3(this ISuSkusk01RUnit unit) => unit.Settings.Get<byte>("su_skusk01r_function3", 0);
    public static byte GetFunction3RsprogramNumber(this ISuSkusk01RUnit unit) => unit.Settings.Get<byte>("su_skusk01r_function3_rsprogram_number", 0);
    public static byte GetFunction4(this ISuSkusk01RUnit unit) => unit.Settings.Get<byte>("su_skusk01r_function4", 0);
    public static byte GetFunction4RsprogramNumber(this ISuSkusk01RUnit unit) => unit.Settings.Get<byte>("su_skusk01r_function4_rsprogram_number", 0);
    public static byte GetFunction5(this ISuSkusk01RUnit unit) => unit.Settings.Get<byte>("su_skusk01r_function5", 0);
    public static byte GetFunction5RsprogramNumber(this ISuSkusk01RUnit unit) => unit.Settings.Get<byte>("su_skusk01r_function5_rsprogram_number", 0);
    public static byte GetFunction6(this ISuSkusk01RUnit unit) => unit.Settings.Get<byte>("su_skusk01r_function6", 0);
    public static byte GetFunction6RsprogramNumber(this ISuSkusk01RUnit unit) => unit.Settings.Get<byte>("su_skusk01r_function6_rsprogram_number", 0);
    /// <summary>
    /// Lock time is a single byte, so any stored value must fit 0 to 255 to be returned as read.
    /// </summary>
    public static byte GetLockTime(this ISuSkusk01RUnit unit) => unit.Settings.Get<byte>("su_skusk01r_lock_time", 0);
    public static bool GetRelay1OffOnDoorOpen(this ISuSkusk01RUnit unit) => unit.Settings.Get<bool>("su_skusk01r_relay1_off_on_door_open", false);
    public static bool GetOnChangeInputEvent(this ISuSkusk01RUnit unit) => unit.Settings.Get<bool>("su_skusk01r_on_change_input_event", false);
    public static bool GetDisableAuthorizationError(this ISuSkusk01RUnit unit) => unit.Settings.Get<bool>("su_skusk01r_disable_authorization_error", false);

    /// <summary>
    /// The DTO names the program numbers FunctionNRsNumber, while the getters say RsprogramNumber.
    /// The initializer lists all six functions first and then all six numbers, pairing each index
    /// with the getter of the same index.
    /// </summary>
    public static RubezhSuSkusk01R ToDto(this ISuSkusk01RUnit unit) => new()
    {
        HardwareType = unit.GetHardwareType(),
        Serial = unit.GetSerial(),
        Version = unit.GetVersion(),
        Subversion = unit.GetSubversion(),
        HardwareFlags = unit.GetHardwareFlags(),

        Function1 = unit.GetFunction1(),
        Function2 = unit.GetFunction2(),
        Function3 = unit.GetFunction3(),
        Function4 = unit.GetFunction4(),
        Function5 = unit.GetFunction5(),
        Function6 = unit.GetFunction6(),
        Function1RsNumber = unit.GetFunction1RsprogramNumber(),
        Function2RsNumber = unit.GetFunction2RsprogramNumber(),
        Function3RsNumber = unit.GetFunction3RsprogramNumber(),
        Function4RsNumber = unit.GetFunction4RsprogramNumber(),
        Function5RsNumber = unit.GetFunction5RsprogramNumber(),
        Function6RsNumber = unit.GetFunction6RsprogramNumber(),
        LockTime = unit.GetLockTime(),
        Relay1OffOnDoorOpen = unit.GetRelay1OffOnDoorOpen(),
        OnChangeInputEvent = unit.GetOnChangeInputEvent(),
        DisableAuthorizationError = unit.GetDisableAuthorizationError(),
    };
}

/// <summary>
/// Getters for ISuPpo01Unit: two bool options, a related aspt id and a relay byte.
/// </summary>
internal static class SuPpo01HardwarePropertyExtensions
{
    public static bool GetAdditionalPpo(this ISuPpo01Unit unit) => unit.Settings.Get<bool>("su_ppo01_additional_ppo", false);
    public static bool GetFullTmCodeEnable(this ISuPpo01Unit unit) => unit.Settings.Get<bool>("su_ppo01_full_tm_code_enable", false);
    /// <summary>
    /// The value is read with Get&lt;byte&gt; and widened implicitly to the ushort return type, so
    /// results range from 0 to 255.
    /// </summary>
    public static ushort GetRelatedAsptId(this ISuPpo01Unit unit) => unit.Settings.Get<byte>("su_ppo01_related_aspt_id", 0);
    public static byte GetRelay(this ISuPpo01Unit unit) => unit.Settings.Get<byte>("su_ppo01_relay", 0);

    /// <summary>
    /// GetRelay feeds the DTO's RelayMode property, and the other three settings map to properties
    /// of the same name.
    /// </summary>
    public static RubezhSuPpo01 ToDto(this ISuPpo01Unit unit) => new()
    {
        HardwareType = unit.GetHardwareType(),
        Serial = unit.GetSerial(),
        Version = unit.GetVersion(),
        Subversion = unit.GetSubversion(),
        HardwareFlags = unit.GetHardwareFlags(),

        AdditionalPpo = unit.GetAdditionalPpo(),
        FullTmCodeEnable = unit.GetFullTmCodeEnable(),
        RelatedAsptId = unit.GetRelatedAsptId(),
        RelayMode = unit.GetRelay(),
    };
}

/// <summary>
/// Getters for ISuSkup01Unit: an outs count, an item number, two disable flags and a related aspt
/// id.
/// </summary>
internal static class SuSkup01HardwarePropertyExtensions
{
    public static byte GetOutsNumber(this ISuSkup01Unit unit) => unit.Settings.Get<byte>("su_skup01_outs_number", 0);
    public static bool GetOutRunCheckingDisable(this ISuSkup01Unit unit) => unit.Settings.Get<bool>("su_skup01_out_run_checking_disable", false);
    public static byte GetItemNumber(this ISuSkup01Unit unit) => unit.Settings.Get<byte>("su_skup01_item_number", 0);
    public static bool GetWeightSensorDisable(this ISuSkup01Unit unit) => unit.Settings.Get<bool>("su_skup01_weight_sensor_disable", false);
    /// <summary>
    /// Here the id is read with Get&lt;ushort&gt;, so the full 0 to 65535 range comes back
    /// unchanged.
    /// </summary>
    public static ushort GetRelatedAsptId(this ISuSkup01Unit unit) => unit.Settings.Get<ushort>("su_skup01_related_aspt_id", 0);

    /// <summary>
    /// Maps the five settings one-to-one onto RubezhSuSkup01 after the header fields.
    /// </summary>
    public static RubezhSuSkup01 ToDto(this ISuSkup01Unit unit) => new()
    {
        HardwareType = unit.GetHardwareType(),
        Serial = unit.GetSerial(),
        Version = unit.GetVersion(),
        Subversion = unit.GetSubversion(),
        HardwareFlags = unit.GetHardwareFlags(),

        OutsNumber = unit.GetOutsNumber(),
        OutRunCheckingDisable = unit.GetOutRunCheckingDisable(),
        ItemNumber = unit.GetItemNumber(),
        WeightSensorDisable = unit.GetWeightSensorDisable(),
        RelatedAsptId = unit.GetRelatedAsptId(),
    };
}
/// <summary>
/// Getters for ISuPpd01Unit. They cover the same silence mode, e-block flag, e-block and brightness
/// set as the BIS unit, under su_ppd01_ keys, plus a lockout flag and two relay bytes.
/// </summary>
internal static class SuPpd01HardwarePropertyExtensions
{
    public static bool GetSilenceMode(this ISuPpd01Unit unit) => unit.Settings.Get<bool>("su_ppd01_silence_mode", false);
    public static bool GetLockoutEnable(this ISuPpd01Unit unit) => unit.Settings.Get<bool>("su_ppd01_lockout_enable", false);
    public static bool GetEBlockChanged(this ISuPpd01Unit unit) => unit.Settings.Get<bool>("su_ppd01_e_block_changed", false);
    public static byte GetEBlock(this ISuPpd01Unit unit) => unit.Settings.Get<byte>("su_ppd01_e_block", 0);
    public static byte GetBrightness(this ISuPpd01Unit unit) => unit.Settings.Get<byte>("su_ppd01_brightness", 0);
    /// <summary>
    /// Each relay has its own key, and GetRelay1 and GetRelay2 feed the DTO's Relay1Mode and
    /// Relay2Mode.
    /// </summary>
    public static byte GetRelay1(this ISuPpd01Unit unit) => unit.Settings.Get<byte>("su_ppd01_relay1", 0);
    public static byte GetRelay2(this ISuPpd01Unit unit) => unit.Settings.Get<byte>("su_ppd01_relay2", 0);

    /// <summary>
    /// Same construction as the other builders: the header fields come first, then the seven PPD
    /// settings in getter order.
    /// </summary>
    public static RubezhSuPpd01 ToDto(this ISuPpd01Unit unit) => new()
    {
        HardwareType = unit.GetHardwareType(),
        Serial = unit.GetSerial(),
        Version = unit.GetVersion(),
        Subversion = unit.GetSubversion(),
        HardwareFlags = unit.GetHardwareFlags(),

        SilenceMode = unit.GetSilenceMode(),
        LockoutEnable = unit.GetLockoutEnable(),
        EBlockChanged = unit.GetEBlockChanged(),
        EBlock = unit.GetEBlock(),
        Brightness = unit.GetBrightness(),
        Relay1Mode = unit.GetRelay1(),
        Relay2Mode = unit.GetRelay2(),
    };
}
