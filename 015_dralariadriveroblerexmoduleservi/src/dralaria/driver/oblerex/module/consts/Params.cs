/*
 * Defines internal string constants used as parameter keys. Each value is the constant's name in
 * lower case, so renaming a key string changes what a lookup matches while the C# name stays the
 * same.
 */
namespace dralaria.driver.oblerex.module.consts;

internal static class Params
{
    /// <summary>
    /// Because these are const, each value is copied into the code that uses it at compile time, so
    /// changing one means rebuilding that code.
    /// </summary>
    internal const string IDENTIFIER = "identifier";
    internal const string ADDRESS = "address";
    internal const string NETWORK_ADDRESS = "network_address";
    internal const string PANEL_ADDRESS = "panel_address";
    internal const string LAYER_ADDRESS = "layer_address";
    internal const string IS_SEND_OUTPUT_ACTIVATION = "is_send_output_activation";
    internal const string IS_SEND_OUTPUT_PASSIVATION = "is_send_output_passivation";
    internal const string IS_SEND_DAMPER_INFO_REQUEST = "is_send_damper_info_request";
    internal const string IS_SEND_ANALOGUE_VALUE_REQUEST = "is_send_analogue_value_request";
    internal const string IS_SEND_ALARM = "is_send_alarm";
    internal const string IS_SEND_EVACUATION = "is_send_evacuation";
    internal const string IS_SEND_RESET = "is_send_reset";
    internal const string IS_SEND_SILENCE_ALARM = "is_send_silence_alarm";
    internal const string IS_SEND_SILENCE_BUZZER = "is_send_silence_buzzer";
    internal const string IP_ADDRESS = "ip_address";
    internal const string PORT = "port";
    internal const string USERNAME = "username";
    internal const string PASSWORD = "password";
    internal const string SECURE_CONNECTION = "secure_connection";
    internal const string PARTIAL_DOWNLOAD_CONFIGURATION = "partial_download_configuration";
    internal const string DISPLAY_ID = "display_id";
}
