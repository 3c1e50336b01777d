/*
 * Looks up display texts for unit types, states, events, reactions and HTTP errors by building
 * resource keys and trying them from most to least specific, returning the first non-empty match.
 */
using Microsoft.Extensions.Localization;
using System.Net;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.peridect_plus.module.utils;

internal static class LocalizerExtension
{
    internal static string GetUnitLocalization(this IStringLocalizer localizer, string internalType)
    {
        return localizer.getString(
            $"object_{internalType}");
    }
    
    /// <summary>
    /// For state OPEN on a unit of type X, the keys tried are state_x_open, then state_open, then
    /// open itself, each lowercased by getString.
    /// </summary>
    internal static string GetStateLocalization(this IStringLocalizer localizer, IUnit unit, string state)
    {
        return localizer.getString(
            $"state_{unit.InternalType}_{state}",
            $"state_{state}",
            state);
    }
    
    internal static string GetEventLocalization(this IStringLocalizer localizer, IUnit unit, string @event)
    {
        return localizer.getString(
            $"event_{unit.InternalType}_{@event}",
            $"event_{@event}",
            @event);
    }
    
    internal static string GetReactLocalization(this IStringLocalizer localizer, IUnit unit, string action)
    {
        return localizer.getString(
            $"react_{unit.InternalType}_{action}",
            $"react_{action}",
            action);
    }
    
    /// <summary>
    /// Uses the numeric status code, so NotFound gives http_error_404.
    /// </summary>
    internal static string GetHttpErrorLocalization(this IStringLocalizer localizer, HttpStatusCode status)
    {
        return localizer.getString($"http_error_{(int)status}");
    }
    
    /// <summary>
    /// Each key is lowercased before lookup, and the first one whose localized value converts to a
    /// non-empty string wins; if none do, the result is an empty string.
    /// </summary>
    internal static string getString(this IStringLocalizer localizer, params string[] keys)
    {
        foreach (string key in keys)
        {
            LocalizedString localized = localizer.GetString(key.ToLower());
            if(!string.IsNullOrEmpty(localized))
                return localized;
        }
        
        return string.Empty;
    }
}
