/*
 * Resolves resource strings for HTTP errors, units, states, events and reactions. Most of these
 * try a list of keys from most to least specific and take the first non-empty value.
 */
using dralaria.driver.bolid.module.api;
using dralaria.driver.bolid.module.consts;
using Microsoft.Extensions.Localization;
using System.Net;

namespace dralaria.driver.bolid.module.utils;

internal static class LocalizerExtension
{
  /// <summary>
  /// The key uses the numeric status, e.g. "http_error_404" for NotFound; this key is not
  /// lower-cased.
  /// </summary>
  internal static string GetLocalizedHttpError(this IStringLocalizer localizer, HttpStatusCode errorCode) => localizer.GetString($"http_error_{(int)errorCode}");

  internal static string GetUnitLocalization(this IStringLocalizer localizer, string internalType) => localizer.FirstLocalizedString("object_" + internalType);
  /// <summary>
  /// For internal type "AX_BOLID_AP" and state "OPEN" the keys tried are "state_ax_bolid_ap_open",
  /// then "state_open", then "open".
  /// </summary>
  internal static string GetStateLocalization(this IStringLocalizer localizer, string internalType, string state) => localizer.FirstLocalizedString($"state_{internalType}_{state}", "state_" + state, state);
  internal static string GetEventLocalization(this IStringLocalizer localizer, string internalType, string @event) => localizer.FirstLocalizedString($"event_{internalType}_{@event}", "event_" + @event, @event);
  internal static string GetReactLocalization(this IStringLocalizer localizer, string internalType, string react) => localizer.FirstLocalizedString($"react_{internalType}_{react}", "react_" + react, react);

  /// <summary>
  /// Each key is lower-cased before lookup; an empty string is returned if none of the keys gives a
  /// value or no keys are passed.
  /// </summary>
  internal static string FirstLocalizedString(this IStringLocalizer localizer, params string[] keys)
  {
    foreach (var key in keys)
    {
      var result = localizer[key.ToLower()];
      if (!string.IsNullOrEmpty(result))
      {
        return result;
      }
    }

    return "";
  }
}
