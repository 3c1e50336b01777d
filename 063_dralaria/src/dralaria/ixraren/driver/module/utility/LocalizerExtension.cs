/*
 * Turns a boolean into the localized "enabled" or "disabled" text, or an empty string if the
 * lookup yields null.
 */
using Microsoft.Extensions.Localization;

namespace dralaria.ixraren.driver.module.utility
{
    public static class LocalizerExtension
    {
        internal static string GetEnabled(this IStringLocalizer l, bool isEnabled)
        {
            return ((isEnabled) ? l.GetString("enabled")?.Value : l.GetString("disabled")?.Value) ?? string.Empty;
        }
    }
}
