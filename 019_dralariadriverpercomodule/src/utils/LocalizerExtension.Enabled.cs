/*
 * Turns an enabled flag into the localizer's "enabled" or "disabled" text, giving an empty string
 * when the localizer returns no value.
 */
namespace dralaria.driver.perco.module.utils;
using Microsoft.Extensions.Localization;

public static partial class LocalizerExtension
{
    internal static string GetEnabled(this IStringLocalizer l, bool isEnabled)
    {
        if (!isEnabled)
        {
            return l.GetString("disabled")?.Value ?? string.Empty;
        }

        return l.GetString("enabled")?.Value ?? string.Empty;
    }
}
