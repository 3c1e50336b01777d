/*
 * Turns driver state, event and reaction codes into display text by looking up a prefixed key and
 * then the bare code in an IStringLocalizer.
 */
using Microsoft.Extensions.Localization;

namespace dralaria.driver.hikvision.acs.module.extensions
{
    internal static class LocalizerExtensions
    {
        internal static string GetStateLocalization(this IStringLocalizer localizer, string state) =>
            localizer.FirstLocalizedString($"state_{state}", state);

        internal static string GetEventLocalization(this IStringLocalizer localizer, string @event) =>
            localizer.FirstLocalizedString($"event_{@event}", @event);

        internal static string GetReactLocalization(this IStringLocalizer localizer, string react) =>
            localizer.FirstLocalizedString($"react_{react}", react);

        /// <summary>
        /// Tries the keys in order, lower-casing each, and returns the first non-empty value, or an
        /// empty string when nothing matches or no keys are given; for example, "LINK_OK" tries
        /// "state_link_ok" and then "link_ok".
        /// </summary>
        internal static string FirstLocalizedString(this IStringLocalizer localizer, params string[] keys)
        {
            string result;

            var enumerator = keys.GetEnumerator();

            while (enumerator.MoveNext())
            {
                result = localizer[((string)enumerator.Current).ToLower()];

                if (!string.IsNullOrEmpty(result))
                    return result;
            }

            return string.Empty;
        }
    }
}
