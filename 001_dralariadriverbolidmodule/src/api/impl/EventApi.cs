/*
 * Streams unit events and item states from the Orion API to one consumer. ProcessEvents starts
 * three background loops that all write into one bounded channel, and yields whatever they
 * produce. One loop pages through the device event log by time window and saves its position in
 * the repository. The other two re-poll the states of the unit tree: sections and section groups
 * on the event interval, all other units on the state interval. Event pages with loop items also
 * trigger a state query for those loops and their sections, and each loop completes the channel
 * when it exits, which ends the enumeration.
 */
using System.Data;
using dralaria.driver.bolid.module.api.interfaces;
using dralaria.driver.bolid.module.api.models;
using dralaria.driver.bolid.module.interfaces;
using dralaria.driver.bolid.module.utils;
using dralaria.lib.driver.utility;
using dralaria.primitives;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.driver.bolid.module.api.impl;

internal sealed class EventApi(
    IContextOrionApi orionApi,
    IBolidRepository repository,
    IOptions<BolidOptions> options,
    ILogger logger) : IEventApi
{
    private readonly IContextOrionApi _orionApi = orionApi;
    private readonly IBolidRepository _repository = repository;
    private readonly ILogger _logger = logger;
    private readonly IOptions<BolidOptions> _options = options;

    /// <summary>
    /// Shared by the three loops. With a capacity of 50, WriteAsync waits while the consumer lags,
    /// so polling slows to the pace of the reader.
    /// </summary>
    private readonly System.Threading.Channels.Channel<UnitEvent<object>> _channel = System.Threading.Channels.Channel.CreateBounded<UnitEvent<object>>(50);

    public async IAsyncEnumerable<UnitEvent<object>> ProcessEvents(IUnit root, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        using var linkedTokenSource = CancellationTokenSource.CreateLinkedTokenSource(token);
        // The tasks start at once and run on the linked token, so cancelling it from here stops
        // them without cancelling the caller's token.
        var tasks = new[]
        {
            getSectionStates(root, linkedTokenSource.Token),
            getStates(root, linkedTokenSource.Token),
            getEvents(linkedTokenSource.Token)
        };

        try
        {
            // Ends when any loop completes the channel or when the caller's token is cancelled.
            await foreach (var value in _channel.Reader.ReadAllAsync(token))
            {
                yield return value;
            }
        }
        finally
        {
            // Stops the pollers also when the consumer ends enumeration early.
            linkedTokenSource.Cancel();
        }

        linkedTokenSource.Cancel();
        // Waits for all loops to finish. An exception thrown by one of them, cancellation
        // included, surfaces here to the consumer.
        await Task.WhenAll(tasks);
    }

    private async Task getEvents(CancellationToken token)
    {
        // The channel is completed on every exit, including cancellation or a thrown error.
        // Because it is completed without an error, the reader just stops, and the cause shows
        // only through this task.
        using var @defer = Defer.Make(() => _channel.Writer.TryComplete(null));

        var deviceResult = await _repository.GetDevice(_orionApi.Context.DeviceId, token);
        // Without a stored device record there is no saved position to resume from, so the loop
        // fails at once.
        if (!deviceResult.Success)
            throw new CoreException("Device not found", CoreError.NotFound, null);

        var device = deviceResult.Result;

        // When the saved position is older than the recovery threshold, the backlog is dropped and
        // reading restarts one second before now, from offset zero.
        if (DateTime.UtcNow - device.LastDate > _options.Value.ArchiveEventRecoveryThreshold)
        {
            // may happen archive restoration or time shift
            device.LastDate = DateTime.UtcNow.AddSeconds(-1);
            device.LastOffset = 0;
        }

        while (true)
        {
            token.ThrowIfCancellationRequested();
            // On a restart mid-window LastDate still equals the last beginTime, so adding the
            // saved offset resumes after the pages already sent. Example: 250 events, 100 per
            // page, stopped after the second page: LastOffset is 200 and paging continues from 200.
            var restartOffset = device.LastOffset;
            var beginTime = device.LastDate;
            var endTime = DateTime.UtcNow; // for stable value

            var request = new GetEventsCountRequest
            {
                BeginTime = beginTime,
                EndTime = endTime
            };

            // A failed count leaves LastDate and LastOffset unchanged, so after the delay the same
            // window start is retried with a later end time.
            var countResult = await _orionApi.GetEventsCountAsync(request, token);
            if (!countResult.Success)
            {
                await Task.Delay(_options.Value.EventPollingInterval, token);
                continue;
            }

            if (countResult.Result > 0)
            {
                var partition = new ListRequest(_options.Value.EventsPerRequest, countResult.Result);

                while (partition.NextOffset(out var offset, out var count))
                {
                    token.ThrowIfCancellationRequested();
                    offset += restartOffset;

                    var eventsRequest = new GetEventsRequest
                    {
                        BeginTime = beginTime,
                        EndTime = endTime,
                        Offset = offset,
                        Count = count
                    };

                    var eventsResult = await _orionApi.GetEventsAsync(eventsRequest, token);
                    // A failed page stops the inner loop. The code below then moves LastDate to
                    // endTime, so the rest of this window is not requested again.
                    if (!eventsResult.Success)
                        break;

                    // ReSharper disable once ForeachCanBePartlyConvertedToQueryUsingAnotherGetEnumerator
                    foreach (var evn in eventsResult.Result)
                        await _channel.Writer.WriteAsync(evn.CreateEvent(), token);

                    await refreshSectionsForSensorEvents(eventsResult.Result, token);
                    // Progress is saved after every page, with LastDate kept at beginTime, so a
                    // crash resumes this same window at the next offset.
                    device.LastOffset = offset + count;
                    device.LastDate = beginTime;

                    await _repository.UpdateDevice(device, token);
                }
            }

            // The whole window is done; the next pass starts at endTime at offset zero, so an
            // event logged just after endTime falls into it.
            device.LastOffset = 0;
            device.LastDate = endTime;

            await _repository.UpdateDevice(device, token);
            await Task.Delay(_options.Value.EventPollingInterval, token);
        }
        // ReSharper disable once FunctionNeverReturns
    }

    private async Task refreshSectionsForSensorEvents(IEnumerable<TEvent> events, CancellationToken token)
    {
        var list = new List<TItem>();

        // Only events on LOOP items lead to a state query: the loop itself and its section, each
        // only when its id is positive.
        foreach (var ev in events.Where(ev => ev.ItemType == "LOOP"))
        {
            if (ev.ItemId > 0)
            {
                list.Add(new TItem
                {
                    ItemType = "LOOP",
                    ItemId = ev.ItemId
                });
            }

            if (ev.SectionId > 0)
            {
                list.Add(new TItem
                {
                    ItemType = "SECTION",
                    ItemId = ev.SectionId
                });
            }
        }

        if (list.Count == 0)
            return;

        // Keeps one item per type and id pair. For example, three events from loop 5 in section 2
        // yield two items: loop 5 and section 2.
        var items = list
            .GroupBy(x => (x.ItemType, x.ItemId))
            .Select(x => x.First())
            .ToArray();

        await writeItemStates(items, token);
    }

    private Task getSectionStates(IUnit root, CancellationToken token)
    {
        // The two predicates split the Bolid units with no overlap: sections and section groups
        // here, every other unit in getStates.
        return pollItemStates(root, unit => unit.BolidType is "SECTION" or "SECTIONGROUP", _options.Value.EventPollingInterval, token);
    }

    private Task getStates(IUnit root, CancellationToken token)
    {
        return pollItemStates(root, unit => unit.BolidType is not ("SECTION" or "SECTIONGROUP"), _options.Value.StatePollingInterval, token);
    }

    private async Task pollItemStates(IUnit root, Func<IBolidUnit, bool> match, TimeSpan interval, CancellationToken token)
    {
        using var defer = Defer.Make(() => _channel.Writer.TryComplete(null));

        while (true)
        {
            token.ThrowIfCancellationRequested();
            // Units are sent in chunks of UnitsPerProcess. writeItemStates chunks again by the
            // same size, so each chunk here becomes one request.
            foreach (var arr in root.GetNodes(x => x is IBolidUnit unit && match(unit)).Chunk(_options.Value.UnitsPerProcess))
            {
                token.ThrowIfCancellationRequested();
                var items = arr.OfType<IBolidUnit>().Select(x => x.ToTItem()).ToArray();
                if (items.Length == 0)
                    continue;

                await writeItemStates(items, token);
            }

            await Task.Delay(interval, token);
        }
    }

    private async Task writeItemStates(TItem[] items, CancellationToken token)
    {
        foreach (var chunk in items.Chunk(_options.Value.UnitsPerProcess))
        {
            token.ThrowIfCancellationRequested();
            // When a chunk's request fails, that chunk is skipped and the next chunk is still
            // queried.
            var itemStatesResult = await _orionApi.GetItemsStatesAsync(new GetItemsStatesRequest
            {
                Items = chunk
            }, token);

            if (itemStatesResult.Success)
            {
                foreach (var itemState in itemStatesResult.Result)
                {
                    await _channel.Writer.WriteAsync(itemState.CreateState(), token);
                }
            }
        }
    }
}
