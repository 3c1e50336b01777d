/*
 * Converts Bolid service results into platform types. GetApiResult wraps a call's outcome and
 * error text into an IApiResult. ToState turns an item state into a localized state update applied
 * to a unit. ToEvent turns a Bolid event into a platform event for a unit, attaching the person
 * uid and, when a card code can be found, a TouchMemory identifier in the given card format.
 */
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.driver.bolid.module.api.interfaces;
using dralaria.driver.bolid.module.api.models;
using dralaria.lib.driver.extension;
using dralaria.primitives.consts;
using dralaria.primitives.extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System.Text.RegularExpressions;

namespace dralaria.driver.bolid.module.utils;

internal static class ApiExtensions
{
  /// <summary>
  /// Success needs both the flag and a non-null result; the code is 0 on success and -1 otherwise.
  /// </summary>
  public static IApiResult<T> GetApiResult<T>(bool success, T result, TServiceError serviceError)
  {
    // A call that reports success but returns null still counts as a failure. For example,
    // success=true with a null result gives success false and code -1.
    success &= result != null;
    var code = success ? 0 : -1;
    // On failure the inner exception message is preferred, then the error Description, then an
    // empty string; a null serviceError yields an empty message.
    var originalMessage = !success
      ? !string.IsNullOrEmpty(serviceError?.InnerExceptionMessage)
        ? serviceError?.InnerExceptionMessage ?? string.Empty
        : serviceError?.Description ?? string.Empty
      : string.Empty;

    return new ApiResult<T>(result, success, originalMessage, code);
  }

  /// <summary>
  /// If no friendly name resolves for the state, the unit is left unchanged and a failed
  /// StateUpdate is returned; otherwise the unit applies the localized state itself.
  /// </summary>
  public static StateUpdate ToState(this TItem state, IUnit unit, IStringLocalizer localizer, ILogger logger, CancellationToken token)
  {
    var localizedState = StateExtension.CreateLocalizedState(unit, state.State, localizer, null, "", state.Timestamp);
    if (string.IsNullOrEmpty(localizedState.FriendlyName))
    {
      logger.LogError(consts.Driver.LogId, "Friendly name of state is empty. InternalType: {0}. State: {1}", unit.InternalType, localizedState.State);

      return new StateUpdate(false);
    }

    return unit.UpdateState(localizedState, localizer);
  }

  public static IEvent ToEvent(this TEvent @event, IUnit unit, string personUid, CardFormat cardFormat, IStringLocalizer localizer, ILogger logger, CancellationToken token)
  {

    var settings = new IxrarenSettings<object>();
    // CardNo is used first, and the Description is searched when CardNo is empty.
    var card = string.IsNullOrEmpty(@event.CardNo) ? @event.Description : @event.CardNo;

    if (!string.IsNullOrEmpty(personUid))
      settings.SetPersonUid(personUid);

    if (!string.IsNullOrEmpty(card))
    {
      // If no 16-hex-digit code is found, no identifier is set and the event is still built
      // normally.
      var info = parseCard(card);
      if (info.Success)
      {
        var assigned = assignCard(cardFormat, settings, personUid, info.Result);
        // Only a failure to build or attach the identifier replaces the whole event with a
        // localized card formatting error event.
        if (!assigned.Success)
        {
          logger.LogWarning(consts.Driver.LogId, "{0}. Card: {1}", assigned.Error, info.Result);
          return EventExtension.CreateErrorEvent(unit, localizer, localizer["card_formatting_error"]);
        }
      }
    }

    // Controllers reporting event type id 32 get the fixed "ACCESS_IN" event; every other case is
    // resolved from the numeric event type id.
    IEvent ev;

    //Костыль для метода AccessIn
    if (unit.Type == UnitType.Controller && @event.EventTypeId == 32)
      ev = StateExtension.CreateLocalizedEvent(unit, "ACCESS_IN", localizer, @event.Description, @event.EventDate, settings);
    else
      ev = StateExtension.CreateEvent(unit, @event.EventTypeId, localizer, @event.Description , @event.EventDate, settings);

    // Unlike ToState, an event with an empty friendly name is only logged and is still returned.
    if (string.IsNullOrEmpty(ev.FriendlyName))
    {
      logger.LogError(consts.Driver.LogId, "Friendly name of event is empty. InternalType: {0}. Event: {1}", unit.InternalType, ev.Id);

    }

    return ev;
  }

  /// <summary>
  /// Any exception from creating or setting the identifier is turned into a failed result rather
  /// than propagated.
  /// </summary>
  private static IApiResult assignCard(CardFormat cardFormat, IxrarenSettings<object> settings, string personUid, string card)
  {
    try
    {
      var identifier = new Identifier<TouchMemory>(new TouchMemory(card));
      settings.SetIdentifier(identifier, cardFormat);
      return new ApiResult();
    }
    catch
    {
      return new ApiResult(false, "Failed to set identifier", -1);
    }
  }

  private static IApiResult<string> parseCard(string value)
  {
    // Takes the first run of 16 hex digits anywhere in the text. For example, "card
    // 00A1B2C3D4E5F601 read" yields "00A1B2C3D4E5F601"; a longer run yields its first 16 digits.
    var match = Regex.Match(value, "[0-9a-fA-F]{16}");
    return match.Success
             ? new ApiResult<string>(match.Value)
             : new ApiResult<string>(null, false, "Wrong card code", -1);
  }
}
