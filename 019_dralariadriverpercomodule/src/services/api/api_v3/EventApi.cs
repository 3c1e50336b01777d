/*
 * Streams access-controller events for one stored device as EventOutput records. GetEvent loads
 * the device by its Guid, sends a one-event probe, and lowers the stored LastId if the controller
 * reports a smaller id. It then repeatedly calls getEvents. Each call subscribes from LastId,
 * yields only newer events, and saves the highest id seen once a "done" message arrives.
 * makeRecordEvent and makeHeadLine map each raw EventV3 to a source string, a headline and a UTC
 * date.
 */
using System.Runtime.CompilerServices;

using dralaria.driver.perco.module.consts;
using dralaria.driver.perco.module.services.api.interfaces;
using dralaria.driver.perco.module.services.api.models;
using dralaria.driver.perco.module.services.repository;
using dralaria.driver.perco.module.services.repository.models;
using dralaria.driver.perco.module.services.transports;
using dralaria.driver.perco.module.services.transports.models.v3;
using dralaria.driver.perco.module.services.transports.models.v3.events;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.perco.module.services.api.api_v3;

internal class EventApi : BaseApi, IEventApi
{
    private readonly IPercoRepository _context;
    private readonly Guid _guid;
    private readonly PercoOptions _options;

    public EventApi(ILogger logger, PercoOptions options, PercoTransport transport, Guid guid, IPercoRepository device)
        : base(logger, transport)
    {
        this._context = device;
        this._guid = guid;
        this._options = options;
    }

    /// <summary>
    /// Asks for events between two ids; a null StartId and StopId, as in the overload below, asks
    /// from the controller's own position.
    /// </summary>
    private static GetEvents makeRequest(int position, int offset, int limit = 19)
    {
        return new GetEvents
        {
            Event = new EventReq
            {
                Limit = 19,
                StartId = position,
                StopId = offset,
                Done = 0
            }
        };
    }

    private static GetEvents makeRequest(int limit = 19)
    {
        return new GetEvents
        {
            Event = new EventReq
            {
                Limit = limit,
                Done = 0,
                StartId = null,
                StopId = null
            }
        };
    }

    public async IAsyncEnumerable<EventOutput> GetEvent([EnumeratorCancellation] CancellationToken token)
    {
        var device = await this._context.GetDevice(this._guid, token);
        if (device is null)
            throw new Exception();

        Logger.LogDebug(DriverConsts.LogId, "Events stream is setup");
        var run = makeRequest(1);
        var init = await PushMessage<GetEventResult>(run.Get, run, token);

        // A lifted comparison with a null Event is false. So LastId is only lowered, for example
        // from 500 to 3 when the controller's counter restarts, which lets later events above 3
        // pass the filter in getEvents.
        if (init.Answer.Event == "ok" && init.Event?.Id < device.LastId)
        {
            device.LastId = init.Event.Value.Id;
            await this._context.UpdateDevice(device, token);
        }

        while (!token.IsCancellationRequested)
        {
            var received = false;
            await foreach (var record in this.getEvents(device, token))
            {
                received = true;
                yield return record;
            }

            // Waits only after an empty round. A cancelled token makes Task.Delay throw instead of
            // returning.
            if (!received)
                await Task.Delay(this._options.PollingInterval, token);
        }
    }

    private async IAsyncEnumerable<EventOutput> getEvents(PercoDevice device,
        [EnumeratorCancellation] CancellationToken token)
    {
        // The linked source lets a "done" message end this one subscription without cancelling the
        // caller's token.
        using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token);
        var newest = device.LastId;
        // A LastId of 0 asks for the latest 19 with no id range. Otherwise, with LastId 100, the
        // range is 100 to 119.
        var request = newest == 0 ? makeRequest(19) : makeRequest(newest, newest + 19, 19);
        var last = new EventV3();
        await foreach (var (msg, ev) in this.Subscribe<GetEventResult>(request.Get, request, linkedCts.Token))
        {
            if (ev is null)
                continue;

            var current = ev.Value;
            // At "done", LastId is raised to the highest id yielded. With LastId 100 and events
            // 101 to 105, it is saved as 105.
            if (msg.Event == "done" && current.Done)
            {
                if (newest < last.Id)
                {
                    Logger.LogDebug(DriverConsts.LogId, "Event ID has updated {0} ({1})", last.Id, device.Address);
                    device.LastId = last.Id;
                    await this._context.UpdateDevice(device, token);
                }

                linkedCts.Cancel();
                continue;
            }

            // Drops events already delivered, including the starting id itself.
            if (newest >= current.Id)
            {
                continue;
            }

            if (last.Id < current.Id)
                last = current;

            yield return makeRecordEvent(current);
        }
    }

    private static EventOutput makeRecordEvent(EventV3 e)
    {
        // A card that fails to parse becomes 0.
        ulong.TryParse(e.Card, out var card);
        var index = e.Number + 1;
        // The guard arm comes first, so codes 184 to 193 map to the exec source whatever their
        // category is.
        string source = e.Category switch
        {
            _ when e.Code is > 183 and < 194 => "DRALARIA_PERCO_EXEC",
            0 or 1 or 4 => "DRALARIA_PERCO_EXEC",
            2 => "PERCOS20V2_ZONE",
            3 => "DRALARIA_PERCO_PAD",
            _ => "DRALARIA_PERCO"
        };
        var headline = makeHeadLine(e.Code, e.Dir);
        var code = e.Code;
        var date = DateTimeOffset.FromUnixTimeSeconds(e.Date).UtcDateTime;
        const int level = 3;
        var violation = new Violations
        {
            TimeViolation = e.TimeViolation == "true",
            PlaceViolation = e.PlaceViolation == "true"
        };
        var array = new[]
        {
            card
        };
        var cardArray = new[]
        {
            e.UidConfirm1,
            e.UidConfirm2
        };
        return new EventOutput(index, source, headline, code, date, level, violation, array, e.Dir, e.Uid, cardArray);
    }

    private static string makeHeadLine(int code, int? dir)
    {
        // Arm order matters. Codes 11 and 20 are caught before "< 16", so the other codes from 1
        // to 15 are ACCESS_DENIED, and 16 falls through to ALARM.
        return code switch
        {
            <= 0 => "SYS_INFO",
            11 or 20 => "ACCESS_IN",
            < 16 => "ACCESS_DENIED",
            17 => "EXEC_NOT_CLOSED",
            16 or 198 => "ALARM",
            196 => "HANDLE_ALARM",
            96 or 97 or 98 => "ACCESS_EXT",
            99 => "FORCED",
            102 => !dir.HasValue ? "UNLOCK" : dir == 0 ? "UNLOCK_IN" : "UNLOCK_OUT",
            103 => "LOCK",
            160 or 162 => "ACTIVE",
            161 or 163 => "NORMAL",
            _ => "SYS_INFO"
        };
    }

    protected override void Dispose(bool dispose)
    {
        base.Dispose(dispose);
    }
}
