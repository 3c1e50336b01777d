/*
 * Handles actions for a single terminal unit. The constructor derives the numeric terminal id from
 * ObjectId. Handle dispatches by action id to helpers. Most helpers read parameters from
 * action.Settings, check them, call the API with that id and return a success event from the unit.
 * Reset alarms also returns the terminal's ready states to apply.
 */
namespace dralaria.driver.lpa.module.handlers;

using System;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.lpa.module.api;
using dralaria.driver.lpa.module.consts;
using dralaria.driver.lpa.module.exceptions;
using dralaria.driver.lpa.module.extensions;
using dralaria.driver.lpa.module.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;

public class LpaTerminalActionHander : BaseLpaActionsHandler
{
    /// <summary>
    /// Numeric terminal id sent to the API. It is set once in the constructor from the part after
    /// the underscore.
    /// </summary>
    int _id;
    readonly LpaTerminal _terminal;

    public LpaTerminalActionHander(RootNode<ILpaApi> root, LpaTerminal terminal, IUnit unit, IStringLocalizer localizer)
        :base(root, unit, localizer)
    {
        if (String.IsNullOrEmpty(terminal.ObjectId))
            throw new InvalidOperationException("ObjectId cannot be null or empry");

        // The ObjectId must contain exactly one underscore. For example, "x_12" splits into
        // ["x","12"] and gives _id 12, while "x_1_2" throws FormatException.
        string[] parts = terminal.ObjectId.Split('_');
        if(parts.Length != 2)
            throw new FormatException("Incorrect format of ObjectId. ObjectId = " + terminal.ObjectId);

        // A non-integer suffix such as "x_ab" fails TryParse and throws InvalidOperationException.
        if(!int.TryParse(parts[1], out _id))
            throw new InvalidOperationException("Incorrect value of ObjectId. ObjectId = " + terminal.ObjectId);

        _terminal = terminal;
    }

    public override async ValueTask<ActionHandleResult> Handle(IAction action, CancellationToken token)
    {
        // Show IP and reset alarms run synchronously, so only the other arms are awaited.
        return action.Id switch
        {
            LpaActions.ACT_PLAY_SPEECH => await playSpeechActionAsync(action, token),
            LpaActions.ACT_SET_TERMINAL_VOLUME_SETTINGS => await setVolumeSettingsAsync(action, token),
            LpaActions.ACT_SHOW_IP => showIpAddressActionAsync(action, token),
            LpaActions.ACT_RESET_ALARMS => resetAlarm(action, token),
            LpaActions.ACT_PLAY_MEDIA_FILE => await playAudioFile(action, token),
            LpaActions.ACT_STOP_BROADCAST => await stopBroadcastAsync(action, token),
            _ => throw new NotSupportedException($"ActionId = {action.Id} not supported for LpaTerminal")
        };
    }

    private async ValueTask<ActionHandleResult> stopBroadcastAsync(IAction action, CancellationToken token)
    {
        // -1 means the terminal has no target task. No stop request is sent then, yet the success
        // event is still returned.
        int taskId = _terminal.GetTargetTaskId();
        if (taskId != -1)
        {
            await _api.StopBroadcast(taskId, token);
        }

        return new ActionHandleResult(_unit.CreateExecutedCommandWithSuccessEvent(_localizer, action.Id), null);
    }

    async ValueTask<ActionHandleResult> playSpeechActionAsync(IAction action, CancellationToken token)
    {
        // Both speech parameters come from the action's settings, with looping off when the
        // setting is absent.
        string message = action.Settings.Get<string>("act_param_speech_text");
        bool isLoop = action.Settings.Get<bool>("act_param_is_loop", false);

        // Null, empty or whitespace-only text throws before any API call, so nothing is sent to
        // the terminal.
        if(String.IsNullOrWhiteSpace(message))
            throw new AttemptPlayEmptyMessageException();

        await _api.PlaySpeech(new[] { _id }, message, isLoop, token);

        // The event names the terminal by its numeric id as a string.
        return new ActionHandleResult(_unit.CreatePlaySpeechSuccessEvent(_localizer, _id.ToString(), message), null);
    }

    async ValueTask<ActionHandleResult> playAudioFile(IAction action, CancellationToken token)
    {
        // Here "act_param_media_files" is read as a single file name.
        string audioFileName = action.Settings.Get<string>("act_param_media_files");
        bool isLoop = action.Settings.Get<bool>("act_param_is_loop", false);

        // A blank file name throws before the API call.
        if (String.IsNullOrWhiteSpace(audioFileName))
            throw new AudioFileEmptyNameException();

        await _api.PlayAudioFile(new[] { _id }, audioFileName, isLoop, token);

        return new ActionHandleResult(_unit.CreatePlayAudioFileSuccessEvent(_localizer, _id.ToString(), audioFileName), null);
    }

    /// <summary>
    /// No device call is made. The event reports the IP address already held in the terminal model.
    /// </summary>
    ActionHandleResult showIpAddressActionAsync(IAction action, CancellationToken token)
    {
        string ipAddress = _terminal.IpAddress;

        return new ActionHandleResult(_unit.CreateShowTerminalIpSuccessEvent(_localizer, ipAddress), null);
    }
    
    ActionHandleResult resetAlarm(IAction action, CancellationToken token)
    {
        // The unit's states are set to the terminal's ready states. SetStates' result goes back
        // with the success event, so this is the only helper here whose result carries states.
        string[] readyStates = _terminal.GetStates();

        return new ActionHandleResult(
            _unit.CreateExecutedCommandWithSuccessEvent(_localizer, action.Id),
            _unit.SetStates(readyStates, _localizer)
            );
    }

    async ValueTask<ActionHandleResult> setVolumeSettingsAsync(IAction action, CancellationToken token)
    {
        // Each of the four volume values defaults to the string "9" when its setting is absent.
        string broadcastInputVolume = action.Settings.Get<string>("act_param_broadcast_input_volume", "9");
        string broadcastOutputVolume = action.Settings.Get<string>("act_param_broadcast_output_volume", "9");
        string intercomInputVolume = action.Settings.Get<string>("act_param_intercom_input_volume", "9");
        string intercomOutputVolume = action.Settings.Get<string>("act_param_intercom_output_volume", "9");

        TerminalVolumeSettings volumeSettings = new TerminalVolumeSettings(_id, broadcastInputVolume, broadcastOutputVolume, intercomInputVolume, intercomOutputVolume);

        // Validation happens in TerminalVolumeSettings.IsValid. Invalid values throw before
        // anything is sent to the terminal.
        if(!volumeSettings.IsValid())
            throw new NotValidSettingsException();

        await _api.SetTerminalVolumeSettings(volumeSettings, token);

        // The event is built from the same settings object that was sent to the API.
        return new ActionHandleResult(_unit.CreateTerminalSettingsSetSuccessEvent(_localizer, volumeSettings), null);
    }
}
