/*
 * Converts device pushes (new-device notices, access events, errors, door states) into ApiEvent
 * and ApiState objects with localized text. Access events may need a person's name. It is looked
 * up in the repository, then in cachedNames, then on the device. If none is found, the event is
 * parked in unfinishedEvents and null is returned. A later EventContinuation with the same serial
 * and user id removes the parked event and returns it with the name filled in. It also caches the
 * name, so the next event for that user is resolved from memory.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.zkteco.module.services.api.models;
using dralaria.driver.zkteco.module.services.repository;
using dralaria.driver.zkteco.module.services.server.models;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.zkteco.module.services.api.extensions;

internal static class ApiExtensions
{
    /// <summary>
    /// The "new_device" resource is used as a format template: device name, serial number and
    /// address fill placeholders {0}, {1} and {2}.
    /// </summary>
    internal static ApiEvent ToApiEvent(this DeviceUpdateRequest @event, IStringLocalizer localizer)
    {
        return new ApiEvent {
            EventCode = "SYS_INFO",
            InternalType = "AX_ZK_PUSH_SERVER",
            LocalizedDescription = string.Format(localizer["new_device"], @event.DeviceName, @event.SerialNumber, @event.Address),
            LocalizedCode = localizer[$"SYS_INFO".ToLower()]
        };
    }
    /// <summary>
    /// Returns null when the event needs user data but no lookup found any. The event is then kept
    /// in unfinishedEvents with the current time, waiting for the EventContinuation overload to
    /// complete it.
    /// </summary>
    internal static async ValueTask<ApiEvent?> ToApiEvent(this EventRequest @event, IZkApi api,
        ConcurrentDictionary<Guid, (DateTime, ApiEvent)> unfinishedEvents, ConcurrentDictionary<string, string> cachedNames, IStringLocalizer localizer, IZkTecoRepository repo, CancellationToken token)
    {
        var evDetails = getEventDetails(@event);
        var user = UserInfo.Empty;
        if (evDetails.IsUserDataNeeded)
        {
            user = await getUserDetails(@event, api, cachedNames, repo, token);
            if (user.IsEmpty)
            {
                // The user is empty here, so UserId keeps the raw id from the event; the
                // continuation overload matches on that id and the serial. A card of "0" means the
                // event carried none, and the empty user's card is used.
                var unfinished = new ApiEvent {
                    Serial = @event.SerialNumber,
                    Address = @event.Address,
                    EventCode = evDetails.HeadLine,
                    Time = @event.Time,
                    InternalType = evDetails.InternalType,
                    LocalizedDescription = @event.getLocalizedDescription(localizer),
                    LocalizedCode = localizer[evDetails.HeadLine.ToLower()],
                    UserId = @event.UserId,
                    Card = (@event.CardNumber == "0" ? user.Card : @event.CardNumber),
                    Direction = @event.Direction
                };
                unfinishedEvents.TryAdd(Guid.NewGuid(), (DateTime.Now,unfinished));
                return null;
            }
        }

        var ev = new ApiEvent {
            Serial = @event.SerialNumber,
            Address = @event.Address,
            EventCode = evDetails.HeadLine,
            Time = @event.Time,
            InternalType = evDetails.InternalType,
            LocalizedDescription = @event.getLocalizedDescription(localizer),
            LocalizedCode = localizer[evDetails.HeadLine.ToLower()],
            UserId = user.Uid ?? string.Empty,
            Name = user.Name ?? string.Empty,
            Surname = user.Surname ?? string.Empty,
            Card = (@event.CardNumber == "0" ? user.Card : @event.CardNumber),
            Direction = @event.Direction,
            IsUserDataNeed = !user.IsEmpty && evDetails.IsUserDataNeeded
        };

        return ev;
    }
    
    /// <summary>
    /// Arms are tried in order, so the listed codes win over the ranges. For example, 0x1b (27)
    /// gives ACCESS_DENIED, not ERROR, while 25 gives ERROR, 150 gives ALARM and 5 falls through to
    /// SYS_INFO. For normal passages, direction 0 means ACCESS_IN and any other value ACCESS_OUT1.
    /// </summary>
    private static EventDetails getEventDetails(EventRequest ev)
    {
        return ev.EventCode switch {
            // Normality
            0x00 or 0x03 or 0x0e or 0x0f or 0x11 or 0xcb => 
                new EventDetails(ev.Direction == 0 ? "ACCESS_IN" : "ACCESS_OUT1", "AX_ZK_PUSH_DOOR"),
            // Access Denied
            0x17 or 0x18 or 0x1b or 0x1d or 0x1e or 0x21 or 0x22 or 0x35 =>
                new EventDetails("ACCESS_DENIED", "AX_ZK_PUSH_DOOR"),
            // Error
            >= 20 and < 100 =>
                new EventDetails("ERROR", "AX_ZK_PUSH_CONTROLLER"),
            // Alarm
            >= 100 and < 200 =>
                new EventDetails("ALARM", "AX_ZK_PUSH_CONTROLLER"),
            _ => new EventDetails("SYS_INFO", "AX_ZK_PUSH_CONTROLLER")
        };
    }

    /// <summary>
    /// Sources are tried cheapest first: repository, then the in-memory name cache keyed by the raw
    /// UserId string, then a request to the device by serial. An id that cannot be parsed gives
    /// UserInfo.Empty.
    /// </summary>
    private static async ValueTask<UserInfo> getUserDetails(EventRequest @event, IZkApi api, ConcurrentDictionary<string, string> cachedNames, IZkTecoRepository repo,
        CancellationToken token)
    { 
        if (@event.TryGetUserId(out var id))
        {
            var p = await repo.GetPersonById(id, token);
            if (p is not null)
                return new UserInfo(p.Uid, p.Info == null ? string.Empty : p.Info.Name, p.Info == null ? string.Empty : p.Info.Surname, p.Info == null ? string.Empty : p.Info.Card);
            if (cachedNames.TryGetValue(@event.UserId, out var fromMemory))
                return new UserInfo(string.Empty, fromMemory, string.Empty, string.Empty);

            var (res, name) = await api.GetUserNameById(@event.SerialNumber, id, token);
            if (res.Error > 0) return name;
        }

        return UserInfo.Empty;
    }
    /// <summary>
    /// Only the first parked event with matching serial and UserId is completed; others for the
    /// same user stay queued. Returns null when nothing matches.
    /// </summary>
    internal static ApiEvent? ToApiEvent(this EventContinuation ec, 
        ConcurrentDictionary<Guid,(DateTime,ApiEvent)> unfinishedEvents, ConcurrentDictionary<string, string> cachedNames)
    {
        foreach (var ue in unfinishedEvents)
        {
            var ev = ue.Value.Item2;
            if (ev.Serial == ec.SerialNumber && ev.UserId == ec.UserId)
            {
                unfinishedEvents.TryRemove(ue.Key, out _);
                // TryAdd keeps the first name cached for this user id, so a later, different name
                // does not replace it.
                cachedNames.TryAdd(ec.UserId, ec.UserName);
                
                var apiEvent = ev with {
                    UserId = string.Empty,
                    Name = ec.UserName.Trim()
                };
                return apiEvent;
            }
        }

        return null;
    }

    /// <summary>
    /// UserId stays empty unless the Additional payload yields a pin that the repository knows. The
    /// description key is "event_" plus the lower-cased error code.
    /// </summary>
    internal static async ValueTask<ApiEvent> ToApiEvent(this ErrorRequest @event, IStringLocalizer localizer, IZkTecoRepository repository, CancellationToken token)
    {
        var uid = "";
        var userId = extractUserId(@event.Additional);
        if (userId != -1)
        {
            var repoModel = await repository.GetPersonById(userId, token);
            uid = repoModel?.Uid ?? "";
        }
        return new ApiEvent {
            EventCode = "ERROR",
            InternalType = "AX_ZK_PUSH_CONTROLLER",
            Serial = @event.SerialNumber,
            LocalizedDescription = localizer["event_" + @event.ErrorCode.ToLower()],
            LocalizedCode = localizer["ERROR".ToLower()],
            UserId = uid
        };

        // Returns -1 on malformed Base64 or JSON, or on a missing or non-integer "pin" property;
        // no exception escapes.
        int extractUserId(string base64data)
        {
            try
            {
                // Missing '=' padding is restored to a multiple of four: a 6-character string gets
                // "==", and an 8-character one gets nothing.
                var data = Convert.FromBase64String(base64data + String.Concat(Enumerable.Repeat("=", (4 - base64data.Length % 4) % 4)));
                var json = JsonSerializer.Deserialize<JsonElement>(data);
                var first = json.EnumerateObject().FirstOrDefault(x =>  x.Name == "pin");
                return Int32.TryParse(first.Value.ToString(), out var userId) ? userId : -1;
            }
            catch
            {
                return -1;
            }
        }
    }

    /// <summary>
    /// Sensor and Alarm are hex strings read two characters, or one byte, at a time. An odd length
    /// makes the last Substring throw.
    /// </summary>
    internal static ApiState ToApiState(this StateRequest @event)
    {
        IEnumerable<string> sensorInfo = Array.Empty<string>();
        var internalType = "AX_ZK_PUSH_DOOR";
        for (var i = 0; i < @event.Sensor.Length; i += 2)
        {
            var b = Convert.ToByte(@event.Sensor.Substring(i, 2), 16);
                
            // Each byte holds four 2-bit door fields, lowest bits first. For example, "05"
            // (0b00000101) gives ST_CLOSED, ST_CLOSED, ST_NO_SENSOR, ST_NO_SENSOR. Values 0 and 3
            // both map to ST_NO_SENSOR.
            for (var j = 0; j < 4; j++)
            {
                var ss = (b >> (j * 2) & 3);
                sensorInfo = sensorInfo.Append(ss switch {
                    0x01 => "ST_CLOSED",
                    0x02 => "ST_OPEN",
                    _ => "ST_NO_SENSOR"
                });
            }
        }
            
        IEnumerable<string[]> alarmInfo = Array.Empty<string[]>();
        for (var i = 0; i < @event.Alarm.Length; i += 2)
        {
            var b = Convert.ToByte(@event.Alarm.Substring(i, 2), 16);
            var eventArray = new List<string>();
            // Each byte becomes one array listing the flags set in it. For example, "03" has bits
            // 0 and 1 set and gives a two-element array, and "00" gives an empty array. A bit with
            // no matching AlarmStatus member adds an empty string.
            for (var j = 0; j < 8; j++)
            {
                var alarm = (AlarmStatus)(1 << j);
                if ((b & (1 << j)) == 0)
                    continue;
                eventArray.Add(alarm switch {
                    AlarmStatus.AccidentalDoorOpening => "ST_ACCIDENTAL_DOOR_OPENING",
                    AlarmStatus.Tamper => "ST_TAMPER",
                    AlarmStatus.DuressPassword => "ST_DURESS_PASSWORD",
                    AlarmStatus.DuressFingerprint => "ST_DURESS_FINGERPRINT",
                    AlarmStatus.DoorSensorTimeout => "ST_DOOR_SENSOR_TIMEOUT",
                    AlarmStatus.MainsPowerFailure => "ST_MAIN_POWER_FAILURE",
                    AlarmStatus.BatteryPowerFailure => "ST_BATTERY_POWER_FAILURE",
                    AlarmStatus.ReaderDisassembly => "ST_READER_DISASSEMBLY",
                    _ => string.Empty
                });
            }
            alarmInfo = alarmInfo.Append(eventArray.ToArray());
        }
            
        return new ApiState(@event.SerialNumber, internalType, new StatesContainer(
            Array.Empty<string>(),
            new List<string>(sensorInfo).ToArray(),
            Array.Empty<string>(),
            new List<string[]>(alarmInfo).ToArray())
        );
    }
    
    /// <summary>
    /// The event text key is "event" plus the code as two lower-case hex digits: code 3 becomes
    /// "event03" and code 203 becomes "eventcb". Verify type "4" with code 0x0f gives "(&lt;vt_card
    /// text&gt;) &lt;event0f text&gt;". An unlisted verify type gives the event text alone.
    /// </summary>
    private static string getLocalizedDescription(this EventRequest ev, IStringLocalizer localizer)
    {
        return ev.VerifyType switch
        {
            "1" => $"({localizer["vt_fingerprint"]}) {localizer[$"event{ev.EventCode:x2}"]}",
            "2" => $"({localizer["vt_user_id"]}) {localizer[$"event{ev.EventCode:x2}"]}",
            "3" => $"({localizer["vt_password"]}) {localizer[$"event{ev.EventCode:x2}"]}",
            "4" => $"({localizer["vt_card"]}) {localizer[$"event{ev.EventCode:x2}"]}",
            "5" => $"({localizer["vt_fingerprint_or_password"]}) {localizer[$"event{ev.EventCode:x2}"]}",
            "6" => $"({localizer["vt_fingerprint_or_card"]}) {localizer[$"event{ev.EventCode:x2}"]}",
            "7" => $"({localizer["vt_card_or_password"]}) {localizer[$"event{ev.EventCode:x2}"]}",
            "8" => $"({localizer["vt_user_id_and_fingerprint"]}) {localizer[$"event{ev.EventCode:x2}"]}",
            "9" => $"({localizer["vt_fingerprint_and_password"]}) {localizer[$"event{ev.EventCode:x2}"]}",
            "10" => $"({localizer["vt_card_and_fingerprint"]}) {localizer[$"event{ev.EventCode:x2}"]}",
            "11" => $"({localizer["vt_card_and_password"]}) {localizer[$"event{ev.EventCode:x2}"]}",
            "12" => $"({localizer["vt_fingerprint_and_password_and_card"]}) {localizer[$"event{ev.EventCode:x2}"]}",
            "13" => $"({localizer["vt_user_id_and_fingerprint_and_password"]}) {localizer[$"event{ev.EventCode:x2}"]}",
            "14" => $"({localizer["vt_user_id_and_fingerprint_or_card_and_fingerprint"]}) {localizer[$"event{ev.EventCode:x2}"]}",
            "15" => $"({localizer["vt_face"]}) {localizer[$"event{ev.EventCode:x2}"]}",
            "16" => $"({localizer["vt_face_and_fingerprint"]}) {localizer[$"event{ev.EventCode:x2}"]}",
            "17" => $"({localizer["vt_face_and_password"]}) {localizer[$"event{ev.EventCode:x2}"]}",
            "18" => $"({localizer["vt_face_and_card"]}) {localizer[$"event{ev.EventCode:x2}"]}",
            "19" => $"({localizer["vt_face_and_fingerprint_and_card"]}) {localizer[$"event{ev.EventCode:x2}"]}",
            "20" => $"({localizer["vt_face_and_fingerprint_and_password"]}) {localizer[$"event{ev.EventCode:x2}"]}",
            "21" => $"({localizer["vt_finger_vein"]}) {localizer[$"event{ev.EventCode:x2}"]}",
            "22" => $"({localizer["vt_finger_vein_and_password"]}) {localizer[$"event{ev.EventCode:x2}"]}",
            "23" => $"({localizer["vt_finger_vein_and_card"]}) {localizer[$"event{ev.EventCode:x2}"]}",
            "24" => $"({localizer["vt_finger_vein_and_password_and_card"]}) {localizer[$"event{ev.EventCode:x2}"]}",
            _ => localizer[$"event{ev.EventCode:x2}"]
        };
    }
}
