/*
 * Handles actions aimed at a zone, which groups terminals listed in its Members string. Speech and
 * audio playback go out as one API call for all member ids. Stop broadcast resolves each member's
 * unit through the root node and stops each one's target task separately. Each success event goes
 * to the zone's own unit.
 */
using System;
using System.Linq;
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

namespace dralaria.driver.lpa.module.handlers;

public class LpaZoneActionHandler : BaseLpaActionsHandler
{
    readonly LpaZone _zone;

    public LpaZoneActionHandler(RootNode<ILpaApi> root, LpaZone zone, IUnit unit, IStringLocalizer localizer)
        :base(root, unit, localizer)
    {
        _zone = zone;
    }

    /// <summary>
    /// An expression-bodied switch. Unknown ids throw NotSupportedException, which surfaces through
    /// the returned ValueTask.
    /// </summary>
    public override async ValueTask<ActionHandleResult> Handle(IAction action, CancellationToken token)
        => action.Id switch
        {
            LpaActions.ACT_PLAY_SPEECH => await playSpeechActionAsync(action, token),
            LpaActions.ACT_PLAY_MEDIA_FILE => await playAudioFileAsync(action, token),
            LpaActions.ACT_STOP_BROADCAST => await stopBroadcastAsync(action, token),
            _ => throw new NotSupportedException($"ActionId = {action.Id} not supported for LpaZone")
        };

    private async ValueTask<ActionHandleResult> stopBroadcastAsync(IAction action, CancellationToken token)
    {
        // Members is a comma-separated list of integers. For example, "3,7" becomes two terminal
        // object ids via ToTerminalId. A non-numeric or empty entry makes Convert.ToInt32 throw
        // FormatException before any broadcast is stopped.
        string[] terminals = _zone.Members.Split(',')
            .Select(m => Convert.ToInt32(m))
            .Select(m => LpaIdExtensions.ToTerminalId(m))
            .ToArray();

        foreach (string terminal in terminals)
        {
            // Members with no matching unit under the root are skipped silently.
            IUnit unit = _root.GetUnitByLpaObjectId(terminal);

            if (unit != null)
            {
                // A terminal model is rebuilt from the unit's settings to read its target task id.
                // The stops are sent one at a time, in member order.
                LpaTerminal lpaTerminal = new LpaTerminal(unit.Settings, true);
                int taskId = lpaTerminal.GetTargetTaskId();
                await _api.StopBroadcast(taskId, token);
            }
        }

        return new ActionHandleResult(_unit.CreateExecutedCommandWithSuccessEvent(_localizer, action.Id), null);
    }

    async ValueTask<ActionHandleResult> playSpeechActionAsync(IAction action, CancellationToken token)
    {
        string message = action.Settings.Get<string>("act_param_speech_text");
        bool isLoop = action.Settings.Get<bool>("act_param_is_loop", false);
        // Member terminal ids come from the zone model and are sent to the API in one call.
        int[] idTerminal = _zone.GetMembers();

        await _api.PlaySpeech(idTerminal, message, isLoop, token);

        // The event names the targets with the raw Members string rather than the parsed ids.
        return new ActionHandleResult(_unit.CreatePlaySpeechSuccessEvent(_localizer, _zone.Members, message), null);
    }

    async ValueTask<ActionHandleResult> playAudioFileAsync(IAction action, CancellationToken token)
    {
        string audioFileName = action.Settings.Get<string>("act_param_media_files");
        bool isLoop = action.Settings.Get<bool>("act_param_is_loop", false);

        // A blank file name throws before the API is called for any member.
        if (String.IsNullOrWhiteSpace(audioFileName))
            throw new AudioFileEmptyNameException();

        int[] idTerminal = _zone.GetMembers();

        await _api.PlayAudioFile(idTerminal, audioFileName, isLoop, token);

        return new ActionHandleResult(_unit.CreatePlayAudioFileSuccessEvent(_localizer, _zone.Members, audioFileName), null);
    }
}
