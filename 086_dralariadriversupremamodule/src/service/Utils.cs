/*
 * Helpers that turn Suprema data into the driver's unit states, events and parameter maps.
 * UpdateAllStates walks every state possible for a unit's internal type and stores each one in the
 * unit's current states. States named as active get an alarm level from SupremaConstants and
 * produce an event. The GetStates overloads for device and door status yield those active names.
 * GetParameters flattens a WSEvent into a key/value map without nulls, and the remaining helpers
 * localize names, shorten event names, convert booleans and pull an error code from a failed API
 * call's JSON body.
 */
using System.ComponentModel;
using System.Text.Json;
using dralaria.driver.suprema.module.api;
using dralaria.driver.suprema.module.api.client;
using dralaria.driver.suprema.module.api.models;
using dralaria.driver.suprema.module.models;
using dralaria.primitives.consts;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.suprema.module.service;

public static class Utils
{
    /// <summary>
    /// The localized name is read from key evnt_ plus the lower-cased id, so HELD_OPEN reads
    /// evnt_held_open. The timestamp is passed to the unit only when present; otherwise the
    /// overload without a date is used.
    /// </summary>
    public static IEvent CreateEvent(this IUnit unit, IStringLocalizer localizer, string eventId, DateTime? dateTime, string description = "")
    {
        return dateTime == null ? unit.CreateEvent(eventId, localizer["evnt_" + eventId.ToLower()], description) : unit.CreateEvent(eventId, localizer["evnt_" + eventId.ToLower()], description, dateTime.Value);
    }

    /// <summary>
    /// Same lookup and date handling as the overload above, but it also forwards parms to the
    /// unit's event.
    /// </summary>
    public static IEvent CreateEvent(this IUnit unit, IStringLocalizer localizer, string eventId, ISettings parms, DateTime? dateTime, string description = "")
    {
        return dateTime == null ? unit.CreateEvent(eventId, localizer["evnt_" + eventId.ToLower()], description, parms) : unit.CreateEvent(eventId, localizer["evnt_" + eventId.ToLower()], description, parms, dateTime.Value);
    }

    /// <summary>
    /// Rebuilds every possible state, not just the active ones, so a state absent from activeStates
    /// is stored as inactive with AlarmLevel.NONE. Changed is true when any single Update call
    /// reported a change. Throws for internal types other than AX_SUPREMA, AX_SUPREMA_DEVICE and
    /// AX_SUPREMA_DOOR.
    /// </summary>
    public static StateUpdate UpdateAllStates(this IUnit unit, IStringLocalizer localizer, params string[] activeStates)
    {
        // Events come only from active states, so activeStates.Length serves as a capacity hint.
        List<IEvent> retEvents = new List<IEvent>(activeStates.Length);
        string[] allStates = GetPossibleStates(unit);
        bool changed = false;
        foreach (string state in allStates)
        {
            // Keys use the lower-cased code: state HELD_OPEN reads st_held_open and
            // evnt_held_open.
            var stateCode = state.ToLower();
            var stateName = localizer["st_" + stateCode];
            var eventName = localizer["evnt_" + stateCode];
            // Matching against activeStates is exact and case-sensitive. Active names that are not
            // in the possible-states list are ignored entirely.
            AlarmLevel level = (activeStates.Contains(state) ? unit.GetAlarmLevelByUnitState(state) : AlarmLevel.NONE);
            IState currentState = unit.CreateState(state, stateName, activeStates.Contains(state), level);
            // The |= keeps changed true once any state has changed, while every remaining state is
            // still updated.
            changed |= unit.ListCurrentStates.Update(currentState);
            // An active state whose localized event name is empty stores its state but raises no
            // event.
            if (currentState.IsActive && !string.IsNullOrEmpty(eventName))
            {
                // The event id is the unlocalized state code, and the event carries no timestamp
                // or parameters.
                IEvent @event = unit.CreateEvent(state, eventName);
                retEvents.Add(@event);
            }
        }
        return new StateUpdate(changed, unit.ListCurrentStates, retEvents);
    }
    
    /// <summary>
    /// Maps long event names to fixed short forms by exact, case-sensitive match. Any other name is
    /// cut to its first 32 characters, trimmed and upper-cased. For example, a 40-character name
    /// keeps characters 0 to 31, and a 10-character name is only trimmed and upper-cased.
    /// </summary>
    public static string NormalizeEventName(string eventName)
    {
        return eventName switch
        {
            "VERIFY_SUCCESS_ID_FINGERPRINT_PIN" => "VERIFY_SUCCESS_ID_FP_PIN",
            "VERIFY_SUCCESS_CARD_FINGERPRINT_PIN" => "VERIFY_SUCCESS_CARD_FP_PIN",
            "VERIFY_SUCCESS_MOBILE_CARD_FINGER" => "VERIFY_SUCCESS_MCARD_FP",
            "VERIFY_SUCCESS_MOBILE_CARD_FINGER_PIN" => "VERIFY_SUCCESS_MCARD_FP_PIN",
            "VERIFY_SUCCESS_MOBiLE_CARD_FACE_PIN" => "VERIFY_SUCCESS_MCARD_FACE_PIN",
            "VERIFY_SUCCESS_MOBILE_CARD_FACE_FINGER" => "VERIFY_SUCCESS_MCARD_FACE_FP",
            "VERIFY_SUCCESS_MOBILE_CARD_FINGER_FACE" => "VERIFY_SUCCESS_MCARD_FP_FACE",
            "VERIFY_DURESS_CARD_FINGERPRINT_PIN" => "VERIFY_DURESS_CARD_FP_PIN",
            "VERIFY_DURESS_MOBiLE_CARD_FINGER_PIN" => "VERIFY_DURESS_MCARD_FP_PIN",
            "VERIFY_DURESS_MOBILE_CARD_FACE_FINGER" => "VERIFY_DURESS_MCARD_FACE_FP",
            "VERIFY_DURESS_MOBILE_CARD_FINGER_FACE" => "VERIFY_DURESS_MCARD_FP_FACE",
            "ACCESS_DENIED_FORCED_LOCK_SCHEDULE" => "ACCESS_DENIED_FRCD_LOCK_SCHEDULE",
            "ACCESS_DEVICE_FAILED_TO_FACE_DETECT" => "ACCESS_DEVICE_FAILED_FACE_DETECT",
            "ACCESS_DENIED_FAILED_TO_CAMERA_CAPTURE" => "ACCESS_DENIED_FAILED_CAM_CAPTURE",
            "ACCESS_DENIED_ANTI_TAILGATING_DEVICE" => "ACCESS_DENIED_ANTI_TAILGATING_DEV",
            "ABNORMAL_FEVER_DETECT_HIGH_TEMPERATURE" => "ABNORMAL_FEVER_DETECT_HIGH_TEMP",
            "ABNORMAL_FEVER_DETECT_NONE_TEMPERATURE" => "ABNORMAL_FEVER_DETECT_NONE_TEMP",
            "PARTIAL_UPDATE_FAIL_MISMATCHED_FORMAT" => "PRTL_UPDATE_FAIL_MISMATCHED_FMT",
            "PARTIAL_UPDATE_FAIL_FULL_CREDENTIAL" => "PRTL_UPDATE_FAIL_FULL_CREDENTIAL",
            "PARTIAL_UPDATE_FAIL_USER_DATA_ERROR" => "PRTL_UPDATE_FAIL_USER_DATA_ERROR",
            "BS2_EVENT_DEVICE_SYSTEM_ERROR_OPENGL " => "BS2_DEVICE_SYSTEM_ERROR_OPENGL",
            "BS2_EVENT_ZONE_OCCP_ACCESS_DENIED_VIOLATION" => "BS2_ZONE_ACCESS_DENIED_VIOLATION",
            "BS2_EVENT_ZONE_OCCP_FULL_DETECTED" => "BS2_ZONE_FULL_DETECTED",
            "BS2_EVENT_ZONE_OCCP_AVAILABILITY_RECOVERED" => "BS2_ZONE_AVAILABILITY_RECOVERED",
            "BS2_EVENT_ZONE_OCCP_EXIT_OCCURRED_COUNT_ZERO" => "BS2_ZONE_EXIT_OCCURRED_COUNT_ZERO",
            "BS2_EVENT_ZONE_OCCP_ALMOST_FULL_STEP1" => "BS2_ZONE_ALMOST_FULL_STEP1",
            "BS2_EVENT_ZONE_OCCP_ALMOST_FULL_STEP2" => "BS2_ZONE_ALMOST_FULL_STEP2",
            "BS2_EVENT_ZONE_OCCP_ACCESS_DENIED" => "BS2_ZONE_ACCESS_DENIED",
            "BS2_EVENT_ZONE_OCCP_ACCESS_DENIED_NET_FAILURE" => "BS2_ZONE_ACCESS_DENIED_NET_FAIL",
            "ZONE_INTRUSION_ALARM_DISARM_ARM_GRANTED" => "ZONE_INTZ_ALRM_DISARM_ARM_GRANTED",
            "ZONE_INTRUSION_ALARM_DISARM_ARM_SUCCESS" => "ZONE_INTZ_ALRM_DISARM_ARM_SUCCESS",
            "ZONE_INTRUSION_ALARM_DISARM_DENIED" => "ZONE_INTZ_ALRM_DISARM_DENIED",
            "ZONE_INTERLOCK_VIOLATION_DOOR_OPEN" => "ZONE_ILK_VIOLATION_DOOR_OPEN",
            "ZONE_INTERLOCK_VIOLATION_INPUT_DETECT" => "ZONE_ILK_VIOLATION_INPUT_DETECT",
            "ZONE_INTERLOCK_ALARM_DOOR_OPEN_DENIED" => "ZONE_ILK_ALARM_DOOR_OPEN_DENIED",
            "ZONE_INTERLOCK_ALARM_INDOOR_DENIED" => "ZONE_ILK_ALARM_INDOOR_DENIED",
            _ => eventName[..Math.Min(32, eventName.Length)].Trim().ToUpper(),
        };
    }

    /// <summary>
    /// Only the exact strings "true" and "1" give true. "True", " 1", "yes" and null all give
    /// false, and a null receiver does not throw.
    /// </summary>
    public static bool ToBoolValue(this string boolString)
    {
        return boolString is "true" or "1";
    }

    /// <summary>
    /// Writes lower-case "true", which ToBoolValue reads back as true.
    /// </summary>
    public static string ToBoolString(this bool value)
    {
        return value ? "true" : "false";
    }

    /// <summary>
    /// Selects the state list for the unit's internal type. Unknown types throw here, which makes
    /// UpdateAllStates throw before any state is updated.
    /// </summary>
    private static string[] GetPossibleStates(this IUnit unit)
    {
        return unit.InternalType switch
        {
            "AX_SUPREMA" => SupremaConstants.ALL_OWNER_ST,
            "AX_SUPREMA_DEVICE" => SupremaConstants.ALL_DEVICE_ST,
            "AX_SUPREMA_DOOR" => SupremaConstants.ALL_DOOR_ST,
            _ => throw new Exception("CreateStates extension does not support type " + unit.InternalType),
        };
    }

    /// <summary>
    /// Reads the alarm level from the per-type table in SupremaConstants. UpdateAllStates calls
    /// this only for states found in activeStates.
    /// </summary>
    private static AlarmLevel GetAlarmLevelByUnitState(this IUnit unit, string state)
    {
        return unit.InternalType switch
        {
            "AX_SUPREMA" => SupremaConstants.GetOwnerAlarmLevel(state),
            "AX_SUPREMA_DEVICE" => SupremaConstants.GetDeviceAlarmLevel(state),
            "AX_SUPREMA_DOOR" => SupremaConstants.GetDoorAlarmLevel(state),
            _ => throw new Exception("CreateStates extension does not support type " + unit.InternalType),
        };
    }

    /// <summary>
    /// Fixed properties are always added first. Nested objects add keys only when present, and a
    /// final pass removes every null value, so a missing key means missing data. User group and
    /// timezone fields use null-conditional access, so they become null when their object is absent
    /// and are then dropped.
    /// </summary>
    public static IDictionary<string, object?> GetParameters(this WSEvent e)
    {
        var parms = new Dictionary<string, object?>
        {
            // Event Properties
            { "parameter", e.Parameter },
            { "datetime", e.Datetime },
            { "server_datetime", e.ServerDatetime },
            { "index", e.Index },
            { "user_id_name", e.UserIdName },
            { "user_group_id", e.UserGroupId?.Id },
            { "user_group_name", e.UserGroupId?.Name },
            { "user_phone", e.UserPhone },
            { "user_email", e.UserEmail },
            { "is_dst", e.IsDst },
            { "temperature", e.TemperatureDouble },
            { "timezone_half", e.Timezone?.Half },
            { "timezone_hour", e.Timezone?.Hour },
            { "timezone_negative", e.Timezone?.Negative },
        };

        if (e.DeviceId is not null)
        {
            parms.Add("device_id", e.DeviceId.IdLong);
            parms.Add("device_name", e.DeviceId.Name);
        }

        // A blank or whitespace-only packet device id is left out, not stored as an empty string.
        if (!string.IsNullOrWhiteSpace(e.PktDeviceId))
        {
            parms.Add("pkt_device_id", e.PktDeviceId);
        }

        if (e.EventTypeId is not null)
        {
            // main_code is stored as an int, not in its source type, so consumers read it as a
            // plain number.
            parms.Add("code", e.EventTypeId.CodeInt);
            parms.Add("main_code", (int)e.EventTypeId.MainEvent);
            parms.Add("sub_code", e.EventTypeId.SubEvent);
            parms.Add("name", e.EventTypeId.Name);
            parms.Add("description", e.EventTypeId.Description);
            parms.Add("enable_alert", e.EventTypeId.EnableAlertBool);
            parms.Add("alertable", e.EventTypeId.AlertableBool);
            parms.Add("alert_name", e.EventTypeId.AlertName);
            parms.Add("alert_message", e.EventTypeId.AlertMessage);
        }

        if (e.UserId is not null)
        {
            parms.Add("prm_user_id", e.UserId.UserIdUInt64);
            parms.Add("user_name", e.UserId.Name);
            parms.Add("user_photo_exists", e.UserId.PhotoExistsBool);
        }

        // For two doors this adds door_id_count=2, door_name_count=2, door_id_0, door_name_0,
        // door_id_1 and door_name_1. A null or empty list adds no door keys.
        if (e.DoorIdList is { Count: > 0 })
        {
            parms.Add("door_id_count", e.DoorIdList.Count);
            parms.Add("door_name_count", e.DoorIdList.Count);
            for (int r = 0; r < e.DoorIdList.Count; r++)
            {
                parms.Add($"door_id_{r}", e.DoorIdList[r].IdLong);
                parms.Add($"door_name_{r}", e.DoorIdList[r].Name);
            }
        }

        // ToList copies the keys first, because removing entries while enumerating the dictionary
        // would throw.
        foreach (string key in parms.Where(p => p.Value == null).Select(p => p.Key).ToList())
        {
            parms.Remove(key);
        }

        return parms;
    }

    /// <summary>
    /// A null status, or a Status other than 0 or 1, yields only UNKNOWN. A Status of 0 yields only
    /// DISCONNECTED, and 1 yields only CONNECTED.
    /// </summary>
    public static IEnumerable<string> GetStates(this SupremaDeviceStatus? status)
    {
        switch (status?.Status)
        {
            case 0:
                yield return "DISCONNECTED";
                // Without this yield break, enumeration would fall through and also yield UNKNOWN.
                yield break;

            case 1:
                yield return "CONNECTED";
                yield break;

        }

        yield return "UNKNOWN";
    }

    /// <summary>
    /// Yields OPEN or CLOSE first, then one name for each alarm flag set. When Status is Normal,
    /// Unlocked adds UNLOCK or LOCK. Otherwise each schedule, operator or emergency flag set adds
    /// its own name, and plain UNLOCK/LOCK is not emitted. Example: Opened true, Alarm HeldOpen,
    /// Status Normal and Unlocked false yield OPEN, HELD_OPEN, LOCK.
    /// </summary>
    public static IEnumerable<string> GetStates(this SupremaDoorStatus? status)
    {
        if (status is null)
        {
            yield return "UNKNOWN";
            yield break;
        }

        yield return status.Opened ? "OPEN" : "CLOSE";

        if (status.Alarm != DoorAlarms.None)
        {
            if (status.Alarm.HasFlag(DoorAlarms.HeldOpen))
            {
                yield return "HELD_OPEN";
            }

            if (status.Alarm.HasFlag(DoorAlarms.ForcedOpen))
            {
                yield return "FORCED_OPEN";
            }

            if (status.Alarm.HasFlag(DoorAlarms.Apb))
            {
                yield return "ALARM_APB";
            }
        }

        // If Status is not Normal but has none of the six flags checked below, no lock state is
        // yielded at all.
        if (status.Status != DoorStatus.Normal)
        {
            if (status.Status.HasFlag(DoorStatus.ScheduleLocked))
            {
                yield return "LOCK_SCHEDULED";
            }

            if (status.Status.HasFlag(DoorStatus.ScheduleUnlocked))
            {
                yield return "UNLOCK_SCHEDULED";
            }

            if (status.Status.HasFlag(DoorStatus.OperatorLocked))
            {
                yield return "LOCK_OPERATOR";
            }

            if (status.Status.HasFlag(DoorStatus.OperatorUnlocked))
            {
                yield return "UNLOCK_OPERATOR";
            }

            if (status.Status.HasFlag(DoorStatus.EmergencyLocked))
            {
                yield return "LOCK_EMERGENCY";
            }

            if (status.Status.HasFlag(DoorStatus.EmergencyUnlocked))
            {
                yield return "UNLOCK_EMERGENCY";
            }
        }
        else
        {
            yield return status.Unlocked ? "UNLOCK" : "LOCK";
        }
    }

    /// <summary>
    /// The key is acb_error_code_ plus the code unchanged, so code X reads acb_error_code_X.
    /// </summary>
    public static string GetLocalizedAcbError(this IStringLocalizer localizer, string code)
    {
        return localizer["acb_error_code_" + code];
    }

    /// <summary>
    /// Returns the parsed body's Code. The result is an empty string when the body is blank or
    /// unparseable, has no Response object, or has a null Code. TryGetResponseCode returns true
    /// only after it has assigned response.
    /// </summary>
    public static string GetResponseCode(this ApiException ex)
    {
        return ex.TryGetResponseCode(out var response) ? response!.Response?.Code ?? "" : "";
    }

    /// <summary>
    /// Parses the exception's raw Response text as BioStarApiResponse with the shared
    /// BioStarJsonOptions. Returns true only when parsing succeeds and the result has a non-null
    /// Response. Any exception from deserialization is caught and reported as false.
    /// </summary>
    public static bool TryGetResponseCode(this ApiException ex, out BioStarApiResponse? response)
    {
        // Assigned up front so every false path leaves response null.
        response = null;

        if (string.IsNullOrWhiteSpace(ex.Response))
        {
            return false;
        }

        try
        {
            var data = JsonSerializer.Deserialize<BioStarApiResponse>(ex.Response, BioStarJsonOptions.Default);

            if (data?.Response is null)
            {
                return false;
            }

            response = data;
            return true;
        }
        catch
        {
            return false;
        }
    }
}
