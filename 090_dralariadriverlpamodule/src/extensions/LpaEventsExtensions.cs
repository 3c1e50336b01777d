using dralaria.driver.lpa.module.models;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.@extension;
using Microsoft.Extensions.Localization;
using dralaria.lib.driver.abstraction;
using dralaria.driver.lpa.module.api;

namespace dralaria.driver.lpa.module.extensions;

/// <summary>
/// Extensions for creating driver events
/// </summary>
public static class LpaEventsExtensions
{
    #region Private fields

    /// <summary>
    /// Every successful command result shares this one event id; the command is told apart only by
    /// the localized first message line.
    /// </summary>
    private const string SUCCESS_EXECUTE_COMMAND_EVENT_ID = "EVENT_001";
    /// <summary>
    /// Every failed command result, including empty-message and invalid-settings failures, shares
    /// this one event id.
    /// </summary>
    private const string UNSUCCESS_EXECUTE_COMMAND_EVENT_ID = "EVENT_002";
    /// <summary>
    /// Event ids double as localization keys once lowercased, so a renamed constant needs a
    /// matching resource key.
    /// </summary>
    private const string CONNECTION_ATTEMPRT_EVENT_ID = "EVENT_003";
    private const string SUCCESS_LOGGED_EVENT_ID = "EVENT_004";
    private const string UNSUCCESS_LOGGED_EVENT_ID = "EVENT_005";
    private const string NEED_TO_DOWNLOAD_EVENT_ID = "EVENT_006";
    private const string ALARM_EVENT_ID = "EVENT_007";
    private const string WAITING_API_EVENT_ID = "EVENT_008";
    private const string API_IS_READY_EVENT_ID = "EVENT_009";
    private const string EMPTY_FILE_NAME_EVENT_ID = "EVENT_010";
    private const string EMPTY_PATH_TO_FILES_EVENT_ID = "EVENT_011";
    private const string DONT_EXISTS_PATH_TO_FILES_EVENT_ID = "EVENT_012";

    #endregion

    #region Public methods

    /// <summary>
    /// Create event that reacts successfully executed command 
    /// </summary>
    /// <param name="unit">Unit</param>
    /// <param name="localizer">String localizer</param>
    /// <param name="settings">Terminal volume settings</param>
    /// <returns>Created event</returns>
    public static IEvent CreateTerminalSettingsSetSuccessEvent(
        this IUnit unit,
        IStringLocalizer localizer,
        TerminalVolumeSettings settings)
    {
        // The first line names the command; the second lists all four volume values, each behind
        // its localized label.
        var message1 = getCommandFriendlyName("ACT_SET_TERMINAL_VOLUME_SETTINGS", localizer);
        var bInputVol = $"{localizer["act_param_broadcast_input_volume"]}: {settings.BroadcastInputVolume}";
        var bOutputVol = $"{localizer["act_param_broadcast_output_volume"]}: {settings.BroadcastOutputVolume}";
        var iInputVol = $"{localizer["act_param_intercom_input_volume"]}: {settings.IntercomInputVolume}";
        var iOutputVol = $"{localizer["act_param_intercom_output_volume"]}: {settings.IntercomOutputVolume}";
        var message2 = $"{bInputVol}, {bOutputVol}, {iInputVol}, {iOutputVol}";
        return unit.CreateEvent(SUCCESS_EXECUTE_COMMAND_EVENT_ID, message1, message2);
    }
    
    
    /// <summary>
    /// Create event that reacts successfully executed show ip command
    /// </summary>
    /// <param name="unit">Unit</param>
    /// <param name="localizer">String localizer</param>
    /// <param name="ip">Ip</param>
    /// <returns>Created event</returns>
    public static IEvent CreateShowTerminalIpSuccessEvent(
        this IUnit unit,
        IStringLocalizer localizer,
        string ip)
    {
        var message1 = getCommandFriendlyName("ACT_SHOW_IP", localizer);
        var message2 = $"{localizer["simple_text_ip_address"]}: {ip}";
        return unit.CreateEvent(SUCCESS_EXECUTE_COMMAND_EVENT_ID, message1, message2);
    }
    
    
    /// <summary>
    /// Create event that reacts on successfully executed playing command 
    /// </summary>
    /// <param name="unit">Unit</param>
    /// <param name="localizer">String localizer</param>
    /// <param name="members">Members string</param>
    /// <param name="message">Played message</param>
    /// <returns>Created event</returns>
    public static IEvent CreatePlaySpeechSuccessEvent(
        this IUnit unit, 
        IStringLocalizer localizer, 
        string members, 
        string message)
    {
        // Text longer than 30 characters is cut to its first 30 plus "...", so a 45-character
        // message is shown as 33 characters. A null message throws here.
        if (message.Length > 30)
            message = message[..30] + "...";
        var message1 = getCommandFriendlyName("ACT_PLAY_SPEECH", localizer);
        var membersText = $"{localizer["simple_text_terminals"]}: {members}";
        var messageText = $"{localizer["simple_text_message"]}: {message}";
        var message2 = $"{membersText} {messageText}";
        return unit.CreateEvent(SUCCESS_EXECUTE_COMMAND_EVENT_ID, message1, message2);
    }
    
    
    /// <summary>
    /// Create event that reacts on successfully executed playing audio command 
    /// </summary>
    /// <param name="unit">Unit</param>
    /// <param name="localizer">String localizer</param>
    /// <param name="audioFile">Audio file</param>
    /// <returns>Created event</returns>
    public static IEvent CreatePlayAudioFileSuccessEvent(
        this IUnit unit, 
        IStringLocalizer localizer, 
        string members, 
        string audioFile)
    {
        // The same 30-character cut applies to the file name; null members are still printed, but
        // a null file name throws.
        if (audioFile.Length > 30)
            audioFile = audioFile[..30] + "...";
        var message1 = getCommandFriendlyName("ACT_PLAY_MEDIA_FILE", localizer);
        var membersText = $"{localizer["simple_text_terminals"]}: {members}";
        var audioFileText = $"{localizer["act_param_audio_file"]}: {audioFile}";
        var message2 = $"{membersText} {audioFileText}";
        return unit.CreateEvent(SUCCESS_EXECUTE_COMMAND_EVENT_ID, message1, message2);
    }


    /// <summary>
    /// Create event that reacts time from server
    /// </summary>
    /// <param name="unit">Unit</param>
    /// <param name="localizer">String localizer</param>
    /// <param name="time">Time</param>
    /// <returns>Created event</returns>
    public static IEvent CreateGetTimeFromServerSuccessEvent(
        this IUnit unit,
        IStringLocalizer localizer,
        DateTime time)
    {
        var message1 = getCommandFriendlyName("ACT_GET_TIME", localizer);
        // The time is formatted with the current culture, so the text differs between hosts.
        var message2 = $"{localizer["simple_text_server_time"]}: {time}";
        return unit.CreateEvent(SUCCESS_EXECUTE_COMMAND_EVENT_ID, message1, message2);
    }


    /// <summary>
    /// Create event that reacts successfully executed command 
    /// </summary>
    /// <param name="unit">Unit</param>
    /// <param name="localizer">String localizer</param>
    /// <param name="actionId">Action id</param>
    /// <returns>Created event</returns>
    public static IEvent CreateExecutedCommandWithSuccessEvent(
        this IUnit unit,
        IStringLocalizer localizer,
        string actionId)
    {
        var message = getCommandFriendlyName(actionId, localizer);
        // With no details to show, the friendly name fills both message lines.
        return unit.CreateEvent(SUCCESS_EXECUTE_COMMAND_EVENT_ID, message, message);
    }

    /// <summary>
    ///  Create event that reacts unsuccessfully executed command 
    /// </summary>
    /// <param name="unit">Unit</param>
    /// <param name="localizer">String localizer</param>
    /// <param name="actionId">Action id</param>
    /// <returns>Created event</returns>
    public static IEvent CreateExecutedCommandWithErrorEvent(
        this IUnit unit,
        IStringLocalizer localizer,
        string actionId)
    {
        // Passing false makes the friendly name read as unsuccessful while the event id marks it
        // as a failure.
        var message = getCommandFriendlyName(actionId, localizer, false);
        return unit.CreateEvent(
            UNSUCCESS_EXECUTE_COMMAND_EVENT_ID,
            message,
            message);
    }


    /// <summary>
    /// Create event that reacts attempt play empty message
    /// </summary>
    /// <param name="unit">Unit</param>
    /// <param name="localizer">String localizer</param>
    /// <param name="actionId">Action id</param>
    /// <returns>Created event</returns>
    public static IEvent CreateAttemptPlayEmptyMessageEvent(
        this IUnit unit,
        IStringLocalizer localizer,
        string actionId)
    {
        var message1 = getCommandFriendlyName(actionId, localizer, false);
        var message2 = (string)localizer["simple_text_play_empty_message"];
        return unit.CreateEvent(
            UNSUCCESS_EXECUTE_COMMAND_EVENT_ID,
            message1,
            message2);
    }

    /// <summary>
    /// Create event that reacts may be not valid settings
    /// </summary>
    /// <param name="unit">Unit</param>
    /// <param name="localizer">String localizer</param>
    /// <param name="actionId">Action id</param>
    /// <returns>Created event</returns>
    public static IEvent CreateSetNotValidSettings(
        this IUnit unit,
        IStringLocalizer localizer,
        string actionId)
    {
        var message1 = getCommandFriendlyName(actionId, localizer, false);
        var message2 = (string)localizer["simple_text_not_valid_settings"];
        return unit.CreateEvent(
            UNSUCCESS_EXECUTE_COMMAND_EVENT_ID,
            message1,
            message2);
    }

    /// <summary>
    /// Create connection attempt event 
    /// </summary>
    /// <param name="unit">Unit</param>
    /// <param name="localizer">String localizer</param>
    /// <param name="currentNumberAttempt">Current number attempt</param>
    /// <param name="maxNumberAttemp">Max number of attempt</param>
    /// <returns>Created event</returns>
    public static IEvent CreateConnectionAttemptEvent(
        this IUnit unit, 
        IStringLocalizer localizer, 
        int currentNumberAttempt, 
        int maxNumberAttemp)
    {
        // The counters are printed as given, for example "(2/5)"; the values are not checked
        // against each other.
        var message2 = $"{localizer["simple_text_connection_attempt"]} ({currentNumberAttempt}/{maxNumberAttemp}).";
        return unit.CreateEvent(
            CONNECTION_ATTEMPRT_EVENT_ID,
            (string)localizer[CONNECTION_ATTEMPRT_EVENT_ID.ToLower()],
            message2);
    }


    /// <summary>
    /// Create alarm event
    /// </summary>
    /// <param name="unit">Unit</param>
    /// <param name="localizer">String localizer</param>
    /// <param name="alarm">Alarm</param>
    /// <returns>Created event</returns>
    public static IEvent CreateAlarmEvent(
        this IUnit unit,
        IStringLocalizer localizer,
        LpaAlarm alarm)
    {
        // The localized alarm type is built here and passed to the event as the second message,
        // after the localized title.
        var message1 = $"{localizer["simple_text_alarm_type"]}: {localizer[alarm.GetState().ToLower()]}";
        var message = unit.CreateEvent(
            ALARM_EVENT_ID,
            (string)localizer[ALARM_EVENT_ID.ToLower()],
            message1);
        return message;
    }


    /// <summary>
    /// Create successfully logged even
    /// </summary>
    /// <param name="unit">Unit</param>
    /// <param name="localizer">String localizer</param>
    /// <returns>Created event</returns>
    public static IEvent CreateSuccessfullyLoggedEvent(
        this IUnit unit,
        IStringLocalizer localizer)
    {
        var message = unit.CreateEvent(
            SUCCESS_LOGGED_EVENT_ID,
            (string)localizer[SUCCESS_LOGGED_EVENT_ID.ToLower()]);
        return message;
    }


    /// <summary>
    /// Create unsuccessfully logged even
    /// </summary>
    /// <param name="unit">Unit</param>
    /// <param name="localizer">String localizer</param>
    /// <returns>Created event</returns>
    public static IEvent CreateUnsuccessfullyLoggedEvent(
        this IUnit unit,
        IStringLocalizer localizer)
    {
        var message = unit.CreateEvent(
            UNSUCCESS_LOGGED_EVENT_ID,
            (string)localizer[UNSUCCESS_LOGGED_EVENT_ID.ToLower()]);
        return message;
    }
    

    /// <summary>
    /// Create event that reacts when driver waiting for api
    /// </summary>
    /// <param name="unit">Unit</param>
    /// <param name="localizer">String localizer</param>
    /// <returns>Created event</returns>
    public static IEvent CreateWaitingApiEvent(
        this IUnit unit,
        IStringLocalizer localizer)
    {
        var message = unit.CreateEvent(
            WAITING_API_EVENT_ID,
            (string)localizer[WAITING_API_EVENT_ID.ToLower()]);
        return message;
    }


    /// <summary>
    /// Create event that reacts when driver is ready to use api
    /// </summary>
    /// <param name="root">Root node</param>
    /// <param name="localizer">String localizer</param>
    /// <returns>Created event</returns>
    public static IEvent CreateApiIsReadyEvent(
        this RootNode<ILpaApi> root,
        IStringLocalizer localizer)
    {
        // Raised on the root node rather than a unit, because the API and file path belong to the
        // whole driver.
        var message = root.CreateEvent(
            API_IS_READY_EVENT_ID,
            (string)localizer[API_IS_READY_EVENT_ID.ToLower()]);
        return message;
    }

    /// <summary>
    /// Create event that reacts on empty audio file name
    /// </summary>
    /// <param name="unit">Unit</param>
    /// <param name="localizer">String localizer</param>
    /// <returns>Created event</returns>
    public static IEvent CreateEmptyFileNameEvent(
        this IUnit unit,
        IStringLocalizer localizer)
    {
        var message = unit.CreateEvent(
            EMPTY_FILE_NAME_EVENT_ID,
            (string)localizer[EMPTY_FILE_NAME_EVENT_ID.ToLower()]);
        return message;
    }

    /// <summary>
    /// Create event that reacts on not existing path to audio files
    /// </summary>
    /// <param name="root">Root node</param>
    /// <param name="localizer">String localizer</param>
    /// <returns>Created event</returns>
    public static IEvent CreateDontExistPathEvent(
        this RootNode<ILpaApi> root,
        IStringLocalizer localizer)
    {
        var message = root.CreateEvent(
            DONT_EXISTS_PATH_TO_FILES_EVENT_ID,
            (string)localizer[DONT_EXISTS_PATH_TO_FILES_EVENT_ID.ToLower()]);
        return message;
    }
    
    /// <summary>
    /// Create event that reacts on empty path to audio files
    /// </summary>
    /// <param name="root">Root node</param>
    /// <param name="localizer">String localizer</param>
    /// <returns>Created event</returns>
    public static IEvent CreateEmptyPathEvent(
        this RootNode<ILpaApi> root,
        IStringLocalizer localizer)
    {
        var message = root.CreateEvent(
            EMPTY_PATH_TO_FILES_EVENT_ID,
            (string)localizer[EMPTY_PATH_TO_FILES_EVENT_ID.ToLower()]);
        return message;
    }

    #endregion

    #region Private methods

    private static string getCommandFriendlyName(
        string commandId, 
        IStringLocalizer localizer, 
        bool isSuccess = true)
    {
        // The result reads "command "name" executed successfully." in the localizer's word order;
        // the action key is the command id lowercased, for example "act_show_ip".
        var successfully = (string)(isSuccess ? localizer["simple_text_success"] : localizer["simple_text_unsuccess"]);
        var executed = (string)localizer["simple_text_executed"];
        var command = (string)localizer["simple_text_command"];
        var actionName = (string)localizer[commandId.ToLower()];
        return $"{command} \"{actionName}\" {executed} {successfully}.";
    }

    #endregion  
}
