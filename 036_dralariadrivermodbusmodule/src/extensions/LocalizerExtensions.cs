/*
 * Resolves localized text by trying candidate keys from most to least specific and returning the
 * first non-empty translation. If no key resolves, it returns an empty string.
 */
using Microsoft.Extensions.Localization;

namespace dralaria.driver.modbus.module.extensions;
internal static class LocalizerExtensions
{
    private static string Get(this IStringLocalizer l, params string[] keys)
    {
        foreach (var key in keys)
        {
            // Keys are lowercased before lookup, so resource entries must use lowercase keys to be
            // found.
            var local = l[key.ToLower()];
            if (!string.IsNullOrEmpty(local)) return local;
        }
        return string.Empty;
    }

    internal static string GetUnitLocalization(this IStringLocalizer l, string internalType) => l.Get($"object_{internalType}");
    /// <summary>
    /// Example: type "coil" with state "On" tries "state_coil_on", then "state_on", then "on".
    /// </summary>
    internal static string GetStateLocalization(this IStringLocalizer l, string internalType, string state) => l.Get($"state_{internalType}_{state}", $"state_{state}", state);
    internal static string GetEventLocalization(this IStringLocalizer l, string internalType, string @event) => l.Get($"event_{internalType}_{@event}", $"event_{@event}", @event);
    internal static string GetReactLocalization(this IStringLocalizer l, string react) =>  l.Get($"react_{react}", react);
    /// <summary>
    /// Unlike the other lookups, this one uses the key as given, with no lowercasing or fallback.
    /// </summary>
    internal static string GetFormattedLocalization(this IStringLocalizer l, string formattedKey, params object[] args) => String.Format(l[formattedKey], args);
}
