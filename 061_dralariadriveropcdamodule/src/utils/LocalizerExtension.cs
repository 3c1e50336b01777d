/*
 * Looks up localized titles for units, states and events. It tries keys from the most specific to
 * the least specific and falls back to an empty string.
 */
using Microsoft.Extensions.Localization;

using dralaria.primitives.poco.interfaces;
using dralaria.driver.opc.da.module.consts;

namespace dralaria.driver.opc.da.module.utils
{
	internal static class LocalizerExtension
	{
		internal static string GetUnitLocalization(this IStringLocalizer localizer, string internalType)
			=> localizer.getString($"object_{internalType}");

		/// <summary>
		/// For internal type T and state ALARM, the keys tried are state_t_alarm, then state_alarm,
		/// then alarm.
		/// </summary>
		internal static string GetStateLocalization(this IStringLocalizer localizer, IUnit unit, string state)
			=> localizer.getString($"state_{unit.InternalType}_{state}", $"state_{state}", state);

		internal static string GetEventLocalization(this IStringLocalizer localizer, IUnit unit, string @event)
			=> localizer.getString($"event_{unit.InternalType}_{@event}", $"event_{@event}", @event);

		/// <summary>
		/// A single key with no fallback, lowercased as a whole.
		/// </summary>
		internal static string GetEventDescriptionLocalization(this IStringLocalizer localizer, IUnit unit, string @event)
			=> localizer.getString($"event_{unit.InternalType}_{@event}_desc".ToLower());

		/// <summary>
		/// Each key is lowercased before lookup, so resource keys must be lowercase; the first
		/// non-empty result wins.
		/// </summary>
		internal static string getString(this IStringLocalizer localizer, params string[] keys)
		{
			foreach (var key in keys)
			{
				var value = localizer.GetString(key.ToLower());
				if (!string.IsNullOrEmpty(value))
					return value;
			}

			// Reached only when every key yields null or empty, including when no keys are passed.
			return string.Empty;
		}
	}
}
