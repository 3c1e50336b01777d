/*
 * Fetches localized text for command results, errors, unit names, states, events and reactions.
 * The unit-aware lookups try a key specific to the unit's type, then a generic key, then the raw
 * value. Each key is lowercased, and the first non-empty text is returned, or an empty string.
 */
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.perco.module.utils
{
    public static partial class LocalizerExtension
    {
        internal static string GetCommandExecuted(this IStringLocalizer l)
            => l.GetString("cmnd_executed");

        internal static string GetCommandFailed(this IStringLocalizer l)
            => l.GetString("cmnd_error");

        internal static string GetSysMsg(this IStringLocalizer l)
            => l.GetString("sys_info");

        internal static string GetErrorMsg(this IStringLocalizer l)
            => l.GetString("ErrorCaption");

        internal static string GetUploadDataError(this IStringLocalizer l)
            => l.GetString("upload_data_error");

        /// <summary>
        /// Tries the single key "object_" plus the type, lowercased, with no further fallback.
        /// </summary>
        internal static string GetUnitLocalization(this IStringLocalizer localizer, string internalType)
            => localizer.getString("object_" + internalType);

        /// <summary>
        /// For a DRALARIA_PERCO_READER unit and state NORMAL, the keys tried are
        /// state_dralaria_perco_reader_normal, state_normal, and normal.
        /// </summary>
        internal static string GetStateLocalization(this IStringLocalizer localizer, IUnit unit, string state)
            => localizer.getString($"state_{unit.InternalType}_{state}", $"state_{state}", state);

        internal static string GetEventLocalization(this IStringLocalizer localizer, IUnit unit, string @event)
            => localizer.getString($"event_{unit.InternalType}_{@event}", $"event_{@event}", @event);

        internal static string GetReactLocalization(this IStringLocalizer localizer, IUnit unit, string action)
            => localizer.getString($"react_{unit.InternalType}_{action}", $"react_{action}", action);

        /// <summary>
        /// A numeric event code maps straight to one key with no lowercasing or fallback; code 12
        /// gives perco_v3_ev_12.
        /// </summary>
        internal static string GetEventLocalization(this IStringLocalizer l, int @event)
            => l.GetString($"perco_v3_ev_{@event}");

        private static string getString(this IStringLocalizer localizer, params string[] keys)
        {
            foreach (var key in keys)
                if (localizer.GetString(key.ToLower()) is { } localizedString && !string.IsNullOrEmpty(localizedString))
                    return localizedString;

            return string.Empty;
        }
    }
}
