/*
 * Holds string constants for driver actions and their parameter keys. Action names carry the ACT_
 * prefix and equal their constant names in upper case. Parameter keys carry the ACT_PARAM_ prefix
 * and are lower case, so the two sets cannot collide.
 */
namespace dralaria.driver.lpa.module.consts;

public static class LpaActions
{
    public const string ACT_SHOW_IP = "ACT_SHOW_IP";
    public const string ACT_PLAY_SPEECH = "ACT_PLAY_SPEECH";
    public const string ACT_SET_TERMINAL_VOLUME_SETTINGS = "ACT_SET_TERMINAL_VOLUME_SETTINGS";
    public const string ACT_SET_NAME = "ACT_SET_NAME";
    public const string ACT_GET_TIME = "ACT_GET_TIME";
    public const string ACT_RESET_ALARMS = "ACT_RESET_ALARMS";
    public const string ACT_PLAY_MEDIA_FILE = "ACT_PLAY_MEDIA_FILE";
    public const string ACT_STOP_BROADCAST = "ACT_STOP_BROADCAST";

    /// <summary>
    /// Keys for values attached to the actions above, such as speech text, loop flag, name, volumes
    /// and media files.
    /// </summary>
    public const string ACT_PARAM_SPEECH_TEXT = "act_param_speech_text";
    public const string ACT_PARAM_IS_LOOP = "act_param_is_loop";
    public const string ACT_PARAM_NAME = "act_param_name";
    public const string ACT_PARAM_BROADCAST_OUTPUT_VOLUME = "act_param_broadcast_output_volume";
    public const string ACT_PARAM_BROADCAST_INPUT_VOLUME = "act_param_broadcast_input_volume";
    public const string ACT_PARAM_INTERCOM_OUTPUT_VOLUME = "act_param_intercom_output_volume";
    public const string ACT_PARAM_INTERCOM_INPUT_VOLUME = "act_param_intercom_input_volume";
    public const string ACT_PARAM_MEDIA_FILES = "act_param_media_files";
}
