/*
 * Polls the event API for a server unit and turns each new server event into a bus event, reader
 * state changes, or both. GetAllParsedEvents drives the loop. It stores the highest handled event
 * id in the repository's system record, so polling resumes after a restart. For each new event it
 * calls processEvent, which builds the event text, the person and the card identifier, and then
 * processState, which updates connection, mode and alarm states on the matching reader unit.
 * DecodeW26 is public and static and can be called without an instance.
 */
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Nodes;
using dralaria.boilerplate.data.model;
using dralaria.driver.norrinix2.module.services;
using dralaria.driver.norrinix2.module.services.repository;
using dralaria.lib.driver.extension;
using dralaria.primitives.extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.norrinix2.module.api;

internal class EventApi : IEventApi
{
    private ILogger<INorrinix2ApiFactory> _logger;
    private IStringLocalizer<INorrinix2ApiFactory> _localizer;
    private INorrinix2Repository _repository;

    private INorrinixApi _api;

    public EventApi(ILogger<INorrinix2ApiFactory> logger,
        IStringLocalizer<INorrinix2ApiFactory> localizer,
        INorrinix2Repository repository,
        INorrinixApi api)
    {
        _logger = logger;
        _localizer = localizer;
        _repository = repository;
        _api = api;
    }

    public void Dispose()
    {
    }

    /// <summary>
    /// Only an HttpRequestException whose StatusCode is 401 counts. Any other exception type, or an
    /// HTTP error with another or no status, returns false.
    /// </summary>
    private bool IsUnauthorizedException(Exception ex)
    {
        if (ex is HttpRequestException httpEx)
        {
            if (httpEx.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Runs until the token is cancelled. A zero LastEventIndex makes the loop seed a starting id
    /// first. Each pass then fetches events, handles those above the stored index in ascending id
    /// order, saves the record and waits ten seconds.
    /// </summary>
    public async Task GetAllParsedEvents(IDataBus<IIxrarenModel> bus, IUnit root, ConnectionInfo connectionInfo,
        CancellationToken token)
    {
        // The server's stored record, or a new one for a server not read before.
        var record = await _repository.SystemRepository.Get(x => x.Uid == root.Uid, token)
                     ?? new Norrinix2System { Uid = root.Uid };

        await _api.EnsureTokenIsValid(connectionInfo, token);
        // Signed in: the server is reachable, as the failures in the driver's loop mark it not.
        StateExtensions.UpdateStates(root, _localizer, [Consts.ST_CONNECTED]);
        await bus.Write(root.ListCurrentStates, token);

        // Zero marks a record with no saved position. Seeding it avoids replaying the server's
        // whole history on first contact.
        if (record.LastEventIndex == 0)
        {
            var lastId = await getLastEventId(token);
            record.LastEventIndex = lastId;
            await _repository.SystemRepository.Update(record, token);
        }

        Console.WriteLine($"Last event index: {record.LastEventIndex}");
        while (!token.IsCancellationRequested)
        {
            try
            {
                var eventsArray = await _api.GetAllEvents(token);

                // A null response becomes an empty array. Sorting by id means the index only moves
                // forward as events are handled.
                var events = eventsArray?.Where(e => e.Id > record.LastEventIndex).OrderBy(e => e.Id).ToArray() ??
                             Array.Empty<ApiEvent>();

                if (events.Length > 0)
                {
                    foreach (var evt in events)
                    {
                        // processEvent runs before processState for each event. If either throws,
                        // the index is not advanced for that event, so it is tried again on the
                        // next poll. Earlier events in the batch keep their advanced in-memory
                        // index.
                        await processEvent(bus, root, evt, token);
                        await processState(bus, root, evt, token);
                        if (record.LastEventIndex < evt.Id)
                        {
                            record.LastEventIndex = evt.Id;
                        }
                    }
                }

                // The record is saved on every pass, even when no events arrived.
                await _repository.SystemRepository.Update(record, token);
                await Task.Delay(TimeSpan.FromSeconds(10), token);
            }
            catch (TaskCanceledException)
            {
                // Ignore cancellation exceptions, as they are expected when the token is triggered
                break;
            }
            catch (Exception ex)
            {
                // A 401 only signs in again and retries at once without the two-second pause;
                // any other error is logged and delays before the next poll.
                if (IsUnauthorizedException(ex))
                {
                    await _api.EnsureTokenIsValid(connectionInfo, token);
                }
                else
                {
                    Console.WriteLine("Exception occurred while processing events: " + ex.Message);
                    _logger.LogError(ex, "Error processing events.");
                    await Task.Delay(2000, token);
                }
            }
        }
    }

    /// <summary>
    /// Loops with a one-second pause until both fetches return data. It treats the first element of
    /// GetAllEvents as the newest id. It then reads the id at that position minus one through
    /// GetLogIdEvents and backs off from there.
    /// </summary>
    private async Task<int> getLastEventId(CancellationToken token)
    {
        while (true)
        {
            var eventsArray = await _api.GetAllEvents(token);
            if (eventsArray == null || eventsArray.Length == 0)
            {
                await Task.Delay(TimeSpan.FromSeconds(1), token);
                continue;
            }

            var lastEvent = eventsArray[0];
            var lastIndex = lastEvent.Id;
            var prevEventsArray = await _api.GetLogIdEvents(lastIndex - 1, token);
            if (prevEventsArray == null || prevEventsArray.Length == 0)
            {
                await Task.Delay(TimeSpan.FromSeconds(1), token);
                continue;
            }

            var lastApiEvent = prevEventsArray[0];
            var lastEventId = lastApiEvent.Id;
            // With ten or fewer ids the start is zero; above that it starts ten back, so up to
            // ten recent events are processed again (id 50 gives 40).
            if (lastEventId <= 10)
            {
                return 0;
            }

            if (lastEventId > 10)
            {
                return lastEventId - 10;
            }
        }
    }

    /// <summary>
    /// An event's type comes from its direction when it is a pass, or from the server type
    /// otherwise. The text comes from localized reason or mode keys, with the employee name put
    /// first when there is one. A card key that decodes fills the settings with a Wiegand
    /// identifier. The event is then raised on the reader whose DEVICE_ID matches the access point,
    /// or on root.
    /// </summary>
    private async Task processEvent(IDataBus<IIxrarenModel> bus, IUnit root, ApiEvent apiEvent, CancellationToken token)
    {
        string evtType;
        // For a pass, "OUT" maps to ACCESS_OUT1. "IN", any other value or a missing direction all
        // map to ACCESS_IN.
        if (apiEvent.EventType == EventTypes.PASS_DETECTED)
        {
            string? direction = apiEvent.Data["direction"]?.GetValue<string>();
            switch (direction)
            {
                case "OUT":
                    evtType = "ACCESS_OUT1";
                    break;
                case "IN":
                    evtType = "ACCESS_IN";
                    break;
                default:
                    evtType = "ACCESS_IN";
                    break;
            }
        }
        else
        {
            evtType = apiEvent.EventType;
        }

        var stEvent = new IxrarenSettings<object>();
        var stEvtPersonName = apiEvent.AdditionalData?["accessObject"]?["data"]?["name"]?.GetValue<string>();

        // The keys come from the reason code or mode, for example passReasonCode 3 gives
        // "passReasonCode_3" and newMode "LOCKED" gives "st_locked". All other event types get
        // empty text.
        string stEvtText = apiEvent.EventType switch
        {
            EventTypes.PASS_DETECTED => _localizer[
                $"passReasonCode_{apiEvent.Data["passReasonCode"]?.GetValue<int>().ToString()}"],
            EventTypes.PASS_DENY => _localizer[
                $"denyReasonCode_{apiEvent.Data["denyReasonCode"]?.GetValue<int>().ToString()}"],
            EventTypes.MNG_STATE_CHANGED => _localizer[
                $"st_{apiEvent.Data?["newMode"]?.GetValue<string>()?.ToLower()}"],
            _ => string.Empty
        };


        if (apiEvent.AdditionalData?["accessObject"]?["type"]?.GetValue<string>() == "EMPLOYEE")
        {
            var stPerson = apiEvent.AdditionalData?["accessObject"]?["data"];
            var stpId = stPerson?["id"]?.GetValue<int>();
            var stpName = stPerson?["name"]?.GetValue<string>() ?? String.Empty;
            // A numeric employee id is preferred. A Person built from the name alone is used only
            // when no id is present.
            if (stpId != null)
            {
                stEvent.SetPersonUid(stpId.Value.ToString());
            }
            else
            {
                if (!string.IsNullOrEmpty(stpName))
                {
                    stEvent.SetPerson(new Person() { Bio = new Bio(stpName, "", "") });
                }
            }

            if (!string.IsNullOrEmpty(stpName))
            {
                // Trim drops the trailing space when the localized text is empty, so "Ann" plus ""
                // gives "Ann".
                stEvtText = $"{stpName} {stEvtText}".Trim();
            }
        }

        var identifier = new Dictionary<string, object>();
        var cardKey = apiEvent.Data["cardKey"]?.GetValue<string>();

        // Only even-length keys other than "0" are decoded. Any parse failure inside DecodeW26 is
        // logged and the event is still sent.
        if (!string.IsNullOrEmpty(cardKey) && cardKey.Length % 2 == 0 && cardKey != "0")
        {
            try
            {
                var rawHexResult = DecodeW26(cardKey);
                var parts = rawHexResult.Split(',');
                // The identifier is added only when both parts of the formatted string parse back.
                // The settings are rebuilt from the dictionary either way, so an empty dictionary
                // still replaces them.
                if (parts.Length == 2 &&
                    byte.TryParse(parts[0], out var facilityCode) &&
                    ushort.TryParse(parts[1], out var cardCode))
                {
                    identifier["identifier"] = new Identifier<Wiegand>(new Wiegand(facilityCode, cardCode, 26));
                }

                stEvent = new IxrarenSettings<object>(identifier);
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Error decoding cardKey: {CardKey}", cardKey);
            }
        }


        // The whole Data object is deserialized into APStatus only to read AccessPointId for the
        // reader lookup.
        APStatus apStatus = JsonSerializer.Deserialize<APStatus>(apiEvent.Data);

        // The reader's DEVICE_ID is read as a string here and compared with the id's text form.
        // When no reader matches, the event is raised on the server unit itself.
        IUnit? reader = root.GetNode(x =>
            x.InternalType == Consts.OBJ_NORRINIX2_READER && (x.Settings.Get(Consts.DEVICE_ID, "")) ==
            apStatus.AccessPointId.ToString()) ?? root;
        IEvent evt = reader.CreateEvent(evtType, _localizer[$"event_norrinix2_{evtType.ToLower()}"], stEvtText, stEvent,
            apiEvent.Timestamp);

        await bus.Write(evt, token);
    }

    /// <summary>
    /// Normalizes a hex card key to its last six hex digits, left-padded with zeros. The first two
    /// digits give the facility code and the remaining four the card code. Non-hex input throws
    /// FormatException.
    /// </summary>
    public static string DecodeW26(string rawHex)
    {
        if (string.IsNullOrWhiteSpace(rawHex))
            throw new ArgumentException("Input cannot be null or empty.", nameof(rawHex));

        rawHex = rawHex.Trim().ToUpperInvariant();

        // While длина > 6 и заканчивается на "00"
        while (rawHex.Length > 6 && rawHex.EndsWith("00", StringComparison.Ordinal))
        {
            rawHex = rawHex.Substring(0, rawHex.Length - 2);
        }

        // Берём последние 6 символов, если длина больше 6
        if (rawHex.Length > 6)
            rawHex = rawHex.Substring(rawHex.Length - 6);

        // Дополняем слева до 6 символов
        rawHex = rawHex.PadLeft(6, '0');

        // Парсим части
        byte facilityCode = byte.Parse(rawHex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        // Four hex digits always fit a ushort. For example "0A1B2C00" loses its trailing "00" to
        // become "0A1B2C", giving facility 10 and card 6956, formatted "010,06956".
        ushort cardCode = ushort.Parse(rawHex.Substring(2), System.Globalization.NumberStyles.HexNumber);

        // Формат вывода: FFF,CCCCC
        return $"{facilityCode:000},{cardCode:00000}";
    }

    /// <summary>
    /// Every event re-marks root as connected and writes its states. Reader states change only for
    /// events that carry an accessPointId matching a reader's integer DEVICE_ID and whose type is
    /// one of the switch cases.
    /// </summary>
    private async ValueTask processState(IDataBus<IIxrarenModel> bus, IUnit root, ApiEvent apiEvent,
        CancellationToken token)
    {
        StateExtensions.UpdateStates(root, _localizer, new[] { Consts.ST_CONNECTED });
        await bus.Write(root.ListCurrentStates, token);

        var apId = apiEvent.Data?["accessPointId"]?.GetValue<int>();
        if (apId == null)
        {
            return;
        }

        IUnit? reader = root.GetNode(x =>
            x.InternalType == Consts.OBJ_NORRINIX2_READER && x.Settings.Get(Consts.DEVICE_ID, 0) == apId);
        if (reader == null)
        {
            return;
        }

        string? oldState = null;
        string? newState = null;
        // BEGIN events only set a state and END events only clear one. Online status and mode
        // changes do both, clearing the old state and setting the new one.
        switch (apiEvent.EventType)
        {
            case EventTypes.AP_ONLINE_STATUS:
                if (apiEvent.Data?["onlineStatus"]?.GetValue<int>() == 0)
                {
                    oldState = Consts.ST_CONNECTED;
                    newState = Consts.ST_DISCONNECTED;
                }
                else
                {
                    oldState = Consts.ST_DISCONNECTED;
                    newState = Consts.ST_CONNECTED;
                }

                break;
            case EventTypes.MNG_STATE_CHANGED:
                oldState = apiEvent.Data?["oldMode"]?.GetValue<string>();
                newState = apiEvent.Data?["newMode"]?.GetValue<string>();
                break;
            case EventTypes.FIRE_UNLOCK_BEGIN:
                newState = Consts.ST_FIRE_UNLOCK;
                break;
            case EventTypes.FIRE_UNLOCK_END:
                oldState = Consts.ST_FIRE_UNLOCK;
                break;
            case EventTypes.DOOR_HOLD_BEGIN:
                newState = Consts.ST_DOOR_HOLD;
                break;
            case EventTypes.DOOR_HOLD_END:
                oldState = Consts.ST_DOOR_HOLD;
                break;
            case EventTypes.BOX_OPENED:
                newState = Consts.ST_TAMPER;
                break;
            case EventTypes.BOX_CLOSED:
                oldState = Consts.ST_TAMPER;
                break;
            default:
                return;
        }

        // The non-short-circuit |= makes both updates run, so clearing and setting each happen.
        // The bus is written only when at least one update returned true.
        var changed = false;
        changed |= !string.IsNullOrEmpty(oldState) && reader.ListCurrentStates.Update(
            reader.CreateState(oldState, _localizer["st_" + oldState.ToLower()], false));
        changed |= !string.IsNullOrEmpty(newState) && reader.ListCurrentStates.Update(
            reader.CreateState(newState, _localizer["st_" + newState.ToLower()], true));

        if (changed)
        {
            await bus.Write(reader.ListCurrentStates, token);
        }
    }
}
