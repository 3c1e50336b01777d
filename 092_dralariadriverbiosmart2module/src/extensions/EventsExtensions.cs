/*
 * Builds localized IEvent objects on the root node and classifies raw controller event codes.
 * Command results, errors and reconnection outcomes become events through root.CreateEvent, with
 * every text taken from the localizer by resource key. ERROR_EVENT_ID and SYS_INFO_EVENT_ID pick
 * the event type. The classification helpers compare a BioSmartEvent's EventCode with fixed code
 * lists to decide whether it is a reader event, a card event or a passage with a direction.
 */
using System;
using System.Linq;
using Microsoft.Extensions.Localization;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.@extension;
using dralaria.primitives;
using dralaria.driver.biosmart2.module.api;
using dralaria.driver.biosmart2.module.api.models;
using dralaria.driver.biosmart2.module.exceptions;

namespace dralaria.driver.biosmart2.module.extensions;

internal static class EventsExtensions
{
    private const string ERROR_EVENT_ID = "EVENT_ERROR";
    private const string SYS_INFO_EVENT_ID = "EVENT_SYS_INFO";

    /// <summary>
    /// The description reads as '&lt;command&gt;: "&lt;action name&gt;" &lt;result&gt;.
    /// &lt;info&gt;', and the action name is looked up by the lowercased actionId. Info is filled
    /// only on success and only for three actions. result must then be non-null, or CoreException
    /// is thrown, and it must have the type the case casts to: string for firmware, a (uint, uint)
    /// tuple for user count, uint for serial number.
    /// </summary>
    internal static IEvent CreateExecutedCommandEvent(this RootNode<IBiosmartApi> root, string actionId, IStringLocalizer localizer, bool isSuccess, object result = null)
    {
        var simpleTextCommand = (string)localizer["simple_text_command"]!;
        var simpleTextSuccessExecuted = (string)localizer["simple_text_success_executed"]!;
        var simpleTextUnsuccessExecuted = (string)localizer["simple_text_unsuccess_executed"]!;

        var actionName = (string)localizer[actionId.ToLower()]!;
        var infoValue = string.Empty;

        if (isSuccess)
        {
            switch (actionId)
            {
                case "ACT_GET_FIRMWARE_VERSION":
                    if (result == null) throw new CoreException($"Result cannot be null for actionId = {actionId}");
                    infoValue = $"{(string)localizer["simple_text_firmware_version"]}: {(string)result}";
                    break;
                case "ACT_GET_USER_COUNT":
                    if (result == null) throw new CoreException($"Result cannot be null for actionId = {actionId}");
                    // The boxed value must be exactly a ValueTuple of two uint values. A tuple of
                    // int, for example, fails the unboxing cast.
                    var tuple = ((uint, uint))result;
                    var personCount = tuple.Item1;
                    var biometricsCount = tuple.Item2;
                    var simpleTextUserCount = (string)localizer["simple_text_user_count"]!;
                    var simpleTextBiometricCount = (string)localizer["simple_text_biometric_count"]!;
                    infoValue = $"{simpleTextUserCount}: {personCount}, {simpleTextBiometricCount}: {biometricsCount}";
                    break;
                case "ACT_GET_SERIAL_NUMBER":
                    if (result == null) throw new CoreException($"Result cannot be null for actionId = {actionId}");
                    var simpleTextSerialNumber = (string)localizer["simple_text_serial_number"]!;
                    infoValue = $"{simpleTextSerialNumber}: {(uint)result}";
                    break;
                default:
                    infoValue = string.Empty;
                    break;
            }
        }

        // On failure infoValue stays empty, so the description ends in ". ".
        var actionResult = isSuccess ? simpleTextSuccessExecuted : simpleTextUnsuccessExecuted;
        var description = $"{simpleTextCommand}: \"{actionName}\" {actionResult}. {infoValue}";

        // The event name is looked up under "event_sys_info".
        return root.CreateEvent(SYS_INFO_EVENT_ID, (string)localizer[SYS_INFO_EVENT_ID.ToLower()]!, description);
    }

    /// <summary>
    /// This overload and the next differ only in which GetErrorMessage overload builds the text.
    /// Both are named from "event_error".
    /// </summary>
    internal static IEvent CreateErrorEvent(this RootNode<IBiosmartApi> root, BioSmartException ex, IStringLocalizer localizer)
    {
        var errorMessage = ex.GetErrorMessage(localizer);
        return root.CreateEvent(ERROR_EVENT_ID, (string)localizer[ERROR_EVENT_ID.ToLower()]!, errorMessage);
    }

    internal static IEvent CreateErrorEvent(this RootNode<IBiosmartApi> root, BioSmartObjectNotFoundException ex, IStringLocalizer localizer)
    {
        var errorMessage = ex.GetErrorMessage(localizer);
        return root.CreateEvent(ERROR_EVENT_ID, (string)localizer[ERROR_EVENT_ID.ToLower()]!, errorMessage);
    }

    /// <summary>
    /// Unlike CreateExecutedCommandEvent, this uses the localized success or failure text as the
    /// event name. The description carries only the serial number.
    /// </summary>
    internal static IEvent CreateConnectionStatusEvent(this RootNode<IBiosmartApi> root, uint serialNumber, IStringLocalizer localizer, bool isConnected)
    {
        var status = (isConnected
            ? (string)localizer["simple_text_reconnected_with_success"]!
            : (string)localizer["simple_text_reconnected_with_unsuccess"]!);
        var description = string.Format("{0}: {1}", (string)localizer["simple_text_serial_number"]!, serialNumber);

        return root.CreateEvent(SYS_INFO_EVENT_ID, status, description);
    }

    /// <summary>
    /// The code array is rebuilt on each call and searched linearly. It overlaps IsCardEvent
    /// without matching it: 54 to 62 are reader-only codes, while 32, 34 and 36 are card-only.
    /// </summary>
    internal static bool IsReaderEvent(this BioSmartEvent @event)
    {
        var events = new[]
        {
            37, 38, 39, 40, 41,
            48, 49, 50, 51,
            54, 55, 56, 57, 58, 59, 60, 61, 62,
            64, 65, 66, 67, 68, 69,
            79, 80, 81, 83,
            107, 108, 109, 110, 112, 113,
            153, 154, 156, 157,
            230, 248, 250, 273,
            353, 354
        };

        return events.Contains((int)@event.EventCode);
    }

    /// <summary>
    /// Codes 151, 153 and 156 give "ACCESS_IN", and codes 152, 154 and 157 give "ACCESS_OUT1". Any
    /// other code returns null, so callers must handle null. For example, EventCode 154 gives
    /// "ACCESS_OUT1".
    /// </summary>
    internal static string GetDirectionOfPassage(this BioSmartEvent @event)
    {
        var inEvents = new[] {
            153,
            151,
            156,
        };

        var outEvents = new[] {
            154,
            152,
            157
        };

        var directionOfPassage =
            inEvents.Any(e => e == (int)@event.EventCode)
            ? "ACCESS_IN"
            : outEvents.Any(e => e == (int)@event.EventCode)
                ? "ACCESS_OUT1"
                : null;

        return directionOfPassage;
    }

    /// <summary>
    /// A switch expression used as a set lookup. For example, 249 counts as a card event but is not
    /// in the IsReaderEvent list.
    /// </summary>
    internal static bool IsCardEvent(this BioSmartEvent @event)
    {
        return (int)@event.EventCode switch
        {
            32 => true,
            34 => true,
            36 => true,
            37 => true,
            38 => true,
            39 => true,
            40 => true,
            41 => true,
            48 => true,
            49 => true,
            50 => true,
            51 => true,
            67 => true,
            153 => true,
            154 => true,
            230 => true,
            248 => true,
            249 => true,
            250 => true,
            273 => true,
            353 => true,
            354 => true,
            _ => false,
        };
    }
}
