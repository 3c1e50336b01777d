/*
 * Builds resource keys for this driver's string localizer. Fixed keys give command, error,
 * connection and system messages. Composed keys give unit names, states, events and reactions, all
 * lowercased, and numeric error codes.
 */
namespace dralaria.driver.solderel.module.utils;

using System;
using api.interfaces;
using primitives.poco.interfaces;
using Microsoft.Extensions.Localization;

public static class LocalizerExtension
{
    /// <summary>
    /// Each fixed-key method returns the localizer's string for one resource name; the key text
    /// never changes.
    /// </summary>
    internal static string GetCommandExecuted(this IStringLocalizer l) =>
        l.GetString("cmnd_executed");

    internal static string GetCommandFailed(this IStringLocalizer l) =>
        l.GetString("cmnd_error");

    internal static string GetSysMsg(this IStringLocalizer l) =>
        l.GetString("sys_info");

    internal static string GetErrorMsg(this IStringLocalizer l) =>
        l.GetString("error");

    internal static string GetUploadDataError(this IStringLocalizer l) =>
        l.GetString("upload_data_error");

    internal static string GetConnectionError(this IStringLocalizer l) =>
        l.GetString("connection_error");
    
    internal static string GetStateChangedMsg(this IStringLocalizer l) =>
        l.GetString("state_changed");

    /// <summary>
    /// Keys are lowercased after building, so "DRALARIA_SOLDEREL_DOOR" looks up
    /// "object_dralaria_solderel_door"; resource keys must be lowercase.
    /// </summary>
    internal static string GetUnitLocalization(this IStringLocalizer l, string internalType) =>
        l.GetString($"object_{internalType}".ToLower());

    /// <summary>
    /// Key combines unit type and state, e.g. "state_dralaria_solderel_door_open"; each unit type
    /// needs its own entries.
    /// </summary>
    internal static string GetStateLocalization(this IStringLocalizer l, IUnit unit, string state) =>
        l.GetString($"state_{unit.InternalType}_{state}".ToLower());

    /// <summary>
    /// Same lowercased pattern as states, with an event_ prefix, e.g.
    /// "event_dralaria_solderel_door_forced".
    /// </summary>
    internal static string GetEventLocalization(this IStringLocalizer l, IUnit unit, string @event) =>
        l.GetString($"event_{unit.InternalType}_{@event}".ToLower());

    /// <summary>
    /// Same pattern with a react_ prefix. The action name is lowercased with the rest of the key.
    /// </summary>
    internal static string GetReactLocalization(this IStringLocalizer l, IUnit unit, string action) =>
        l.GetString($"react_{unit.InternalType}_{action}".ToLower());

    /// <summary>
    /// The sign is dropped, so codes -5 and 5 both look up "error_5".
    /// </summary>
    internal static string GetLocalizedError(this IStringLocalizer l, int errorCode) =>
        l.GetString($"error_{Math.Abs(errorCode)}");

    /// <summary>
    /// Unlike GetLocalizedError, the code is used as given, so 404 looks up "http_error_404" and a
    /// negative code keeps its minus sign.
    /// </summary>
    internal static string GetLocalizedHttpError(this IStringLocalizer l, int errorCode) =>
        l.GetString($"http_error_{errorCode}");
}
