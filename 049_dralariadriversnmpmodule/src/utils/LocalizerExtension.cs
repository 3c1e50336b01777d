/*
 * Maps driver messages, unit names, states, events and SNMP error codes to localization keys and
 * looks them up, trying optional fallback keys when the main lookup is empty.
 */
using Lextm.SharpSnmpLib;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Primitives;
using dralaria.driver.snmp.module.consts;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Logging;


namespace dralaria.driver.snmp.module.utils;

internal static class LocalizerExtension
{
  internal static string GetSysMsg(this IStringLocalizer l) => l.getString("sys_info");
  internal static string GetErrorMsg(this IStringLocalizer l) => l.getString("error");
  internal static string GetUnknownErrorMsg(this IStringLocalizer l) => l.getString("unknown_error");
  internal static string GetCmndExecutedMsg(this IStringLocalizer l) => l.getString("cmnd_executed");
  internal static string GetTimeoutMsg(this IStringLocalizer l) => l.getString("timeout");
  internal static string GetShortPasswordMsg(this IStringLocalizer l) => l.getString("short_password");
  internal static string GetUnitLocalization(this IStringLocalizer l, string internalType) => l.getString($"object_{internalType}");
  /// <summary>
  /// For a unit of type X and state On, the key is state_x_on; if that text is empty, the raw state
  /// "on" is tried as a key.
  /// </summary>
  internal static string GetStateLocalization(this IStringLocalizer l, IUnit unit, string state) => l.getString($"state_{unit.InternalType}_{state}", state);
  internal static string GetEventLocalization(this IStringLocalizer l, IUnit unit, string @event) => l.getString($"event_{unit.InternalType}_{@event}", @event);
  /// <summary>
  /// Error enums are keyed by number, so ErrorCode 2 looks up pdu_error_2.
  /// </summary>
  internal static string GetPduErrorLocalization(this IStringLocalizer l, ErrorCode error) => l.getString($"pdu_error_{(int)error}");
  internal static string GetOidErrorLocalization(this IStringLocalizer l, OidError error) => l.getString($"oid_error_{(int)error}");


  private static string getString(this IStringLocalizer l, string value, params string[] defaults)
  {
    // Keys are lowercased before lookup, so callers may pass mixed-case types and states; fallback
    // keys get the same treatment.
    var localization = l.GetString(value.ToLower());

    if (string.IsNullOrEmpty(localization))
    {
      foreach (var def in defaults)
      {
        var local = l[def.ToLower()];
        if (string.IsNullOrEmpty(local) is false) return local;
      }
    }
    
    // When the main lookup and every fallback are empty, the empty main result is returned.
    return localization;
  }
}
