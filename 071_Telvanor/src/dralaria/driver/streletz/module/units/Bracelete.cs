/*
 * Represents a unit whose states, alarm levels and events are published to an IDataBus, and which
 * also keeps its last reported position. API state codes go through MapApiStateToDriverState into
 * SetStateAsync. SetStateAsync updates ListCurrentStates and, only when that update returns true,
 * writes the list and possibly an event to the bus. Position updates are kept in _lastGeolocation,
 * copied to Settings when both coordinates are nonzero, and read by IsInGeofence. The only action
 * it can perform is SEND_SMS, allowed while no active DISCONNECTED state is present.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.streletz.module.domain;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using Telvanor.StreletzIntegral.Api.Types;
using static dralaria.primitives.@extension.EventExtension;
using static dralaria.primitives.@extension.StateExtension;

namespace dralaria.driver.streletz.module.units;

internal class Bracelete : IxrarenUnit, IStreletzUnit
{
    /// <summary>
    /// Latest position from UpdateGeolocationAsync, kept even when its coordinates are zero; null
    /// until the first update, and while null IsInGeofence returns false.
    /// </summary>
    private Geodata? _lastGeolocation;

    public Bracelete(string uid, string internalType, string name, ISettings settings)
        : base(uid, internalType, name, (UnitType)5, settings)
    {
    }

    /// <summary>
    /// Any action id other than SEND_SMS is refused, whatever the current state.
    /// </summary>
    public bool CanPerformAction(IAction action)
    {
        return action.Id switch
        {
            "SEND_SMS" => IsConnected(),
            _ => false
        };
    }

    /// <summary>
    /// Applies NORMAL then DISARM through the short SetStateAsync overload, so each takes its level
    /// from GetAlarmLevel; neither has an event name, so at most the state list is written.
    /// </summary>
    public async Task SetupInitialStatesAsync(IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        await SetStateAsync(bus, localizer, "NORMAL", token);
        await SetStateAsync(bus, localizer, "DISARM", token);
    }

    /// <summary>
    /// A code with no mapping, such as 3, yields a null state and returns false before anything is
    /// written; otherwise the mapped level is used instead of GetAlarmLevel, and stateDescription
    /// becomes the state's text.
    /// </summary>
    public async Task<bool> UpdateStateFromApiAsync(IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, int stateCode, object? stateFlags, string stateDescription, CancellationToken token)
    {
        var (newState, alarmLevel) = MapApiStateToDriverState(stateCode);
        if (string.IsNullOrEmpty(newState)) return false;

        return await SetStateAsync(bus, localizer, newState, alarmLevel, stateDescription, token);
    }

    /// <summary>
    /// Alarm for ALARM, CRACKED and DISCONNECTED; every other name, including unknown ones, gets
    /// NORMAL.
    /// </summary>
    public AlarmLevel GetAlarmLevel(string state)
    {
        return state switch
        {
            "ALARM" or "CRACKED" or "DISCONNECTED" => AlarmLevel.Alarm,
            _ => AlarmLevel.NORMAL
        };
    }

    public async Task<bool> UpdateGeolocationAsync(IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, Geodata geodata, CancellationToken token)
    {
        _lastGeolocation = geodata;

        // A zero in either coordinate counts as no fix: the previously stored values stay in
        // Settings, though the event below is still written.
        if (geodata.Latitude != 0 && geodata.Longitude != 0)
        {
            Settings.Set("lastLatitude", geodata.Latitude);
            Settings.Set("lastLongitude", geodata.Longitude);
            // Falls back to the local clock when the fix carries no TimePoint.
            Settings.Set("lastGeodataTime", geodata.TimePoint ?? DateTime.Now);
        }

        var ev = this.CreateEvent("LOCATION_UPDATED", localizer["location_updated"], $"Lat: {geodata.Latitude}, Lon: {geodata.Longitude}");
        await bus.Write(ev, token);
        return true;
    }

    /// <summary>
    /// Text over 160 characters is cut to 157 and given three dots, so the result is exactly 160: a
    /// 200-character message becomes 157 + 3. The other two tuple slots are always 1 and 30.
    /// </summary>
    public (string MessageText, int AbonentNumber, int ValidityPeriodMinutes) PrepareSmsMessage(string messageText)
    {
        if (messageText.Length > 160)
        {
            messageText = messageText[..157] + "...";
        }
        return (messageText, 1, 30);
    }

    public Geodata? GetLastGeolocation()
    {
        return _lastGeolocation;
    }

    public bool IsInGeofence(double centerLat, double centerLon, double radiusMeters)
    {
        if (_lastGeolocation == null) return false;

        var lat = _lastGeolocation.Latitude;
        var lon = _lastGeolocation.Longitude;

        // Same zero-means-no-fix rule as UpdateGeolocationAsync.
        if (lat == 0 || lon == 0) return false;

        var latDiff = Math.Abs(lat - centerLat);
        var lonDiff = Math.Abs(lon - centerLon);
        // Straight-line distance on the raw degree differences, scaled by 111000 and compared with
        // radiusMeters: differences of 0.003 and 0.004 give 0.005 × 111000 = 555, inside a radius
        // of 600.
        var distance = Math.Sqrt(latDiff * latDiff + lonDiff * lonDiff) * 111000;

        return distance <= radiusMeters;
    }

    private bool IsConnected()
    {
        // True when no active DISCONNECTED state exists, including when the list is empty.
        return !ListCurrentStates.StatesCollection.Any(s => s.IsActive && s.State == "DISCONNECTED");
    }

    private async Task<bool> SetStateAsync(IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string state, CancellationToken token)
    {
        return await SetStateAsync(bus, localizer, state, GetAlarmLevel(state), null, token);
    }

    /// <summary>
    /// The display text is description when given, else the localized st_&lt;state&gt; key, e.g.
    /// st_alarm. Bus writes happen only when ListCurrentStates.Update returns true, and the full
    /// state list is written before any event.
    /// </summary>
    private async Task<bool> SetStateAsync(IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string state, AlarmLevel alarmLevel, string? description, CancellationToken token)
    {
        var localState = this.CreateState(state, $"{description ?? localizer["st_" + state.ToLower()]}", true, description ?? "", DateTime.Now, alarmLevel);
        if (ListCurrentStates.Update(localState))
        {
            await bus.Write(ListCurrentStates, token);
            var eventName = GetEventNameForState(state);
            if (!string.IsNullOrEmpty(eventName))
            {
                var ev = this.CreateEvent(eventName, localizer[eventName.ToLower()], description ?? "");
                await bus.Write(ev, token);
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Codes 0, 4 and 9 give alarm states, 1 and 2 give NORMAL and DISARM; any other code returns a
    /// null state despite the non-null tuple type, which UpdateStateFromApiAsync rejects.
    /// </summary>
    private (string State, AlarmLevel Level) MapApiStateToDriverState(int stateCode)
    {
        var (state, level) = stateCode switch
        {
            0 => ("DISCONNECTED", AlarmLevel.Alarm),
            4 => ("CRACKED", AlarmLevel.Alarm),
            9 => ("ALARM", AlarmLevel.Alarm),
            1 => ("NORMAL", AlarmLevel.NORMAL),
            2 => ("DISARM", AlarmLevel.NORMAL),
            _ => (null, AlarmLevel.NORMAL)
        };
        return (state!, level);
    }

    /// <summary>
    /// Only ALARM, DISCONNECTED and CONNECTED produce events; NORMAL, DISARM and CRACKED change the
    /// state list without one.
    /// </summary>
    private string? GetEventNameForState(string state)
    {
        return state switch
        {
            "ALARM" => "ALARM",
            "DISCONNECTED" => "DISCONNECTED",
            "CONNECTED" => "CONNECTED",
            _ => null
        };
    }
}
