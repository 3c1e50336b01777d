/*
 * Turns SNMP replies into API results, mapping a positive PDU error status, or a USM report OID in
 * the first returned variable, to a localized failure.
 */
using dralaria.driver.snmp.module.api.interfaces;
using dralaria.driver.snmp.module.api.models;
using dralaria.driver.snmp.module.consts;
using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Messaging;
using Microsoft.Extensions.Localization;


namespace dralaria.driver.snmp.module.utils;

internal static class SnmpMessageExtension
{
  internal static IApiResult<T> AsErrorApiResult<T>(this ISnmpMessage message, IStringLocalizer localizer)
  {
    var error = message.GetError(localizer);
    // With no PDU error, such as a zero status or a null message, the caller still gets a failure:
    // the unknown-error result with code -1.
    return error is not null ? new ApiResult<T>(default, error) : new ApiResult<T>(default, false, localizer.GetUnknownErrorMsg(), -1);
  }

  internal static IApiResult<IList<Variable>> AsApiResult(this IList<Variable> variables, IStringLocalizer localizer)
  {
    var error = variables.GetError(localizer);
    // The variables are returned as data only when the first one is not a recognised report OID.
    return error is not null ? new ApiResult<IList<Variable>>(null, error) : new ApiResult<IList<Variable>>(variables);
  }

  internal static IApiResult? GetError(this IList<Variable> variables, IStringLocalizer localizer)
  {
    // Only the first variable is checked, and an empty list counts as no error.
    var variable = variables.FirstOrDefault();
    if(variable is null) return null;

    var error = OidError.Unknown;
    if (variable.Id == Messenger.UnsupportedSecurityLevel)
      error = OidError.UnsupportedSecurityLevel;
    else if (variable.Id == Messenger.NotInTimeWindow)
      error = OidError.NotInTimeWindow;
    else if (variable.Id == Messenger.UnknownSecurityName)
      error = OidError.UnknownSecurityName;
    else if (variable.Id == Messenger.UnknownEngineId)
      error = OidError.UnknownEngineId;
    else if (variable.Id == Messenger.AuthenticationFailure)
      error = OidError.AuthenticationFailure;
    else if (variable.Id == Messenger.DecryptionError)
      error = OidError.DecryptionError;

    // Ordinary OIDs stay Unknown and yield null, meaning the list is treated as a normal reply.
    if (error == OidError.Unknown) return null;
    return new ApiResult(false, localizer.GetOidErrorLocalization(error), -1);
  }

  internal static IApiResult? GetError(this ISnmpMessage message, IStringLocalizer localizer)
  {
    // A null message yields 0 and so no error; status 2 gives the key pdu_error_2 with result code
    // 2.
    var err = message?.Pdu().ErrorStatus.ToInt32() ?? 0;
    if(err <= 0) return null;
    return new ApiResult(false, localizer.GetPduErrorLocalization((ErrorCode)err), err);
  }
}
