/*
 * Wraps a door controller's HTTP API in async methods that share one injected HttpClient. Each
 * network call goes through RequestService.SendRequestAsync with auth required. A non-success
 * status becomes an exception through EnsureSuccessStatusCode, and otherwise the JSON body is
 * deserialized into a response model. Any failure is caught and returned as null, except
 * GetStatuses, which returns an empty status list. DecodeStatus is a pure static helper that turns
 * a device flag word into named boolean statuses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using dralaria.driver.paxton.module.models.device;
using dralaria.driver.paxton.module.models.enums;
using dralaria.driver.paxton.module.models.events;
using dralaria.driver.paxton.module.service;

namespace dralaria.driver.paxton.module.impl.entities;

public class Door(HttpClient httpClient)
{
    public async Task<DoorsResponse?> GetDoorsAsync()
    {
        try
        {
            var responseDoor = await RequestService.SendRequestAsync(httpClient, HttpMethod.Get, "/api/v1/doors", null, null, requireAuth: true);
            responseDoor.EnsureSuccessStatusCode();
            return JsonSerializer.Deserialize<DoorsResponse>(await responseDoor.Content.ReadAsStringAsync());
        }
        catch (Exception ex)
        {
            return null;
        }
    }

    public async Task<GetStatutesResponse?> GetStatuses()
    {
        try
        {
            // A raw SQL statement is sent as the "query" parameter of the custom query endpoint,
            // and it reads the address and status flag of every device row.
            var query = new Dictionary<string, string> { { "query", "SELECT Address, StatusFlag FROM devices" } };
            var response = await RequestService.SendRequestAsync(httpClient, HttpMethod.Get, "/api/v1/customquery/querydb", query, null, requireAuth: true);
            response.EnsureSuccessStatusCode();
            return JsonSerializer.Deserialize<GetStatutesResponse>(await response.Content.ReadAsStringAsync());
        }
        catch (Exception ex)
        {
            // An empty list instead of null lets callers iterate the result without a null check,
            // but it also makes a failed request look the same as having no devices.
            return new GetStatutesResponse { Statuses = [] };
        }
    }

    /// <summary>
    /// Flags that report a fault map straight through, while PSUIsOK, TamperStatusGood and
    /// DoorContactClosed are inverted, so a true value for any key means an abnormal condition. For
    /// example, flags with only those three healthy bits set give six false values, so NORMAL
    /// becomes true. Adding DoorOpen sets RELAY_OPEN to true and leaves NORMAL false.
    /// </summary>
    public static DoorEvent.DoorStatus DecodeStatus(DoorStatusFlags flags)
    {
        var doorStatuses = new Dictionary<string, bool>
        {
            { "INTRUDER_ALARM", flags.HasFlag(DoorStatusFlags.IntruderAlarm) },
            { "PSU_ERROR", !flags.HasFlag(DoorStatusFlags.PSUIsOK) },
            { "BOX_OPEN", !flags.HasFlag(DoorStatusFlags.TamperStatusGood) },
            { "CONTACTRON_OPEN", !flags.HasFlag(DoorStatusFlags.DoorContactClosed) },
            { "ALARM", flags.HasFlag(DoorStatusFlags.AlarmTripped) },
            { "RELAY_OPEN", flags.HasFlag(DoorStatusFlags.DoorOpen) },
            { "NORMAL", false },
            { "LINK_LOST", false }
        };

        // NORMAL and LINK_LOST start false, so this check looks only at the six conditions derived
        // from the flags. LINK_LOST is never set true here.
        if (!doorStatuses.Any(d => d.Value))
        {
            doorStatuses["NORMAL"] = true;
        }

        return new DoorEvent.DoorStatus { Statuses = doorStatuses };
    }

    public async Task<string?> AckAlarms(string doorId)
    {
        try
        {
            // A null doorId is sent as an empty address value.
            var query = new Dictionary<string, string> { { "address", doorId??"" } };
            var response = await RequestService.SendRequestAsync(httpClient, HttpMethod.Post, "/api/v1/events/alarms/acknowledge", query, null, requireAuth: true);
            response.EnsureSuccessStatusCode();
            // The response body is expected to be a JSON string literal.
            return JsonSerializer.Deserialize<string>(await response.Content.ReadAsStringAsync());
        }
        catch
        {
            return null;
        }
    }

    public async Task<CommandResponse?> OpenDoor(string doorId )
    {
        try
        {
            // int.Parse throws on a null or non-numeric id, and the catch turns that into null, so
            // a bad id looks the same as a failed request.
            var requestData = new CommandRequest { DoorId = int.Parse(doorId) };
            var response = await RequestService.SendRequestAsync(httpClient, HttpMethod.Post, "api/v1/commands/door/open", null, requestData, requireAuth: true);
            response.EnsureSuccessStatusCode();
            return JsonSerializer.Deserialize<CommandResponse>(await response.Content.ReadAsStringAsync());
        }
        catch
        {
            return null;
        }
    }

    public async Task<ResponseRelayControl?> RelayControl(string doorId, string relayId)
    {
        try
        {
            // Every relay command is a timed open with the same fixed duration and LED flash
            // count, so callers choose only the door and the relay.
            const int relayOpenTime = 7000;
            const int ledFlash = 3;
            const string relayAction = "TimedOpen";

            // DoorId must parse as an integer, while relayId is passed through unchanged as a
            // string.
            var requestData = new CommandRelayControl
            {
                DoorId = int.Parse(doorId),
                RelayFunction = new RelayFunction
                {
                    RelayId = relayId,
                    RelayAction = relayAction,
                    RelayOpenTime = relayOpenTime
                },
                LedFlash = ledFlash
            };

            var response = await RequestService.SendRequestAsync(httpClient, HttpMethod.Post, "api/v1/commands/door/control", null, requestData, requireAuth: true);
            response.EnsureSuccessStatusCode();
            return JsonSerializer.Deserialize<ResponseRelayControl>(await response.Content.ReadAsStringAsync());
        }
        catch (Exception ex)
        {
            return null;
        }
    }


    public async Task<CommandResponse?> CloseDoor(string doorId)
    {
        try
        {
            var requestData = new CommandRequest { DoorId = int.Parse(doorId) };
            var response = await RequestService.SendRequestAsync(httpClient, HttpMethod.Post, "api/v1/commands/door/close", null, requestData, requireAuth: true);
            response.EnsureSuccessStatusCode();
            return JsonSerializer.Deserialize<CommandResponse>(await response.Content.ReadAsStringAsync());
        }
        catch
        {
            return null;
        }
    }
    
    public async Task<CommandResponse?> HoldOpenDoor(string doorId)
    {
        try
        {
            var requestData = new CommandRequest { DoorId = int.Parse(doorId) };
            var response = await RequestService.SendRequestAsync(httpClient, HttpMethod.Post, "api/v1/commands/door/holdopen", null, requestData, requireAuth: true);
            response.EnsureSuccessStatusCode();
            return JsonSerializer.Deserialize<CommandResponse>(await response.Content.ReadAsStringAsync());
        }
        catch
        {
            return null;
        }
    }



    /// <summary>
    /// Each call returns a new empty dictionary.
    /// </summary>
    public Dictionary<string, object> GetSettings()
    {
        return new Dictionary<string, object>();
    }
}
