/*
 * Exposes remote schedules as Timezone records through the data provider interface. GetAllPaged
 * reads the schedule list in offset batches, fetches each schedule's detail and converts it, or
 * builds a stub from the list item when the detail is null or the call throws. GetAll flattens
 * those pages, and Find and FindAll filter that stream with Probe, so these lookups re-read the
 * list page by page instead of querying by key. API failures are logged and end enumeration or
 * yield null rather than propagate.
 */
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.suprema.module.api;
using dralaria.driver.suprema.module.api.models.schedules;
using dralaria.driver.suprema.module.extensions;
using Microsoft.Extensions.Logging;
using System.Runtime.CompilerServices;

namespace dralaria.driver.suprema.module.service.data_providers;

internal class SupremaTimezoneProvider(ISupremaApi supremaApi, ILogger logger) : IDataProvider<Timezone>
{
    /// <summary>
    /// Page size for list requests; a page shorter than this is also taken as the last one.
    /// </summary>
    private const int BATCH_SIZE = 50;
    private readonly ISupremaApi _supremaApi = supremaApi;
    private readonly ILogger _logger = logger;

    public async ValueTask<Timezone?> Find(Timezone probe, CancellationToken token)
    {
        // Returning on the first match stops the async enumeration, so later pages and their
        // detail calls are never requested.
        await foreach (var timezone in GetAll(token))
        {
            if (timezone.Probe(probe))
            {
                return timezone;
            }
        }
        return null;
    }

    public async IAsyncEnumerable<Timezone> FindAll(Timezone probe, [EnumeratorCancellation] CancellationToken token)
    {
        await foreach (var timezone in GetAll(token))
        {
            if (timezone.Probe(probe))
            {
                yield return timezone;
            }
        }
    }

    public async IAsyncEnumerable<Timezone> FindAll(Timezone[] probes, [EnumeratorCancellation] CancellationToken token)
    {
        await foreach (var timezone in GetAll(token))
        {
            // A timezone is yielded if it matches any probe; an empty probes array yields nothing.
            if (probes.Any(x => timezone.Probe(x)))
            {
                yield return timezone;
            }
        }
    }

    public async ValueTask<Timezone?> Get(string uid, CancellationToken token)
    {
        _logger.LogDebug(SupremaConstants.LOG_ID, "BioSTAR: TimezoneProvider.Get started, uid={Uid}", uid);
        // Blank ids return null without calling the API.
        if (string.IsNullOrWhiteSpace(uid))
        {
            return null;
        }
        try
        {
            _logger.LogDebug(SupremaConstants.LOG_ID, "BioSTAR: TimezoneProvider calling GetSchedule uid={Uid}", uid);
            var schedule = await _supremaApi.GetSchedule(uid, token);
            return schedule?.ToTimezone() ?? null;
        }
        catch (Exception ex)
        {
            _logger.LogWarning(SupremaConstants.LOG_ID, ex, "BioSTAR: Get schedule {ScheduleId} failed", uid);
            return null;
        }
    }

    public async IAsyncEnumerable<Timezone> GetAll([EnumeratorCancellation] CancellationToken token)
    {
        await foreach (var page in GetAllPaged(token))
        {
            foreach (var timezone in page.Items)
            {
                yield return timezone;
            }
        }
    }

    public async IAsyncEnumerable<PagedResponse<Timezone>> GetAllPaged([EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogDebug(SupremaConstants.LOG_ID, "BioSTAR: TimezoneProvider.GetAllPaged started");
        var offset = 0;
        // Cancellation is checked only between pages; a cancelled call inside the try is caught
        // like any other failure, logged, and ends the loop.
        while (!token.IsCancellationRequested)
        {
            ICollection<BioStarScheduleListItem> schedules;
            try
            {
                _logger.LogDebug(SupremaConstants.LOG_ID, "BioSTAR: TimezoneProvider calling GetSchedules offset={Offset}, batchSize={BatchSize}", offset, BATCH_SIZE);
                schedules = await _supremaApi.GetSchedules(BATCH_SIZE, offset, token);
                _logger.LogDebug(SupremaConstants.LOG_ID, "BioSTAR: TimezoneProvider.GetSchedules completed offset={Offset}, count={Count}", offset, schedules.Count);
            }
            catch (Exception ex)
            {
                _logger.LogWarning(SupremaConstants.LOG_ID, ex, "BioSTAR: Get schedules failed at offset {Offset}", offset);
                break;
            }

            // This is the size of the current page, not a server-wide total.
            var totalCount = schedules.Count;
            if (totalCount == 0)
            {
                break;
            }
            var timezoneList = new List<Timezone>(schedules.Count);
            foreach (var schedule in schedules)
            {
                // Items without an id are dropped, so a page can hold fewer timezones than
                // totalCount while the offset still advances by totalCount.
                if (string.IsNullOrWhiteSpace(schedule.Id)) continue;
                try
                {
                    var detail = await _supremaApi.GetSchedule(schedule.Id, token);
                    timezoneList.Add(detail?.ToTimezone() ?? schedule.ToTimezoneStub());
                }
                catch (Exception ex)
                {
                    _logger.LogWarning(SupremaConstants.LOG_ID, ex, "BioSTAR: Get schedule {ScheduleId} failed", schedule.Id);
                    timezoneList.Add(schedule.ToTimezoneStub());
                }
            }

            // For example, a second page at offset 50 holding 30 items gives PageToken(50, 50,
            // 80).
            var pagedResponse = new PagedResponse<Timezone>(
                new PageToken(BATCH_SIZE, offset, offset + totalCount),
                timezoneList
            );
            yield return pagedResponse;

            offset += totalCount;
            // With 120 schedules the pages hold 50, 50 and 20, and the short third page ends the
            // loop; with exactly 100, a third request returns nothing and the break at the empty
            // check ends it instead.
            if (totalCount < BATCH_SIZE)
            {
                break;
            }
        }
    }

    public IAsyncEnumerable<PagedResponse<Timezone>> FindAllPaged(Timezone probe, CancellationToken token)
    {
        throw new NotImplementedException();
    }

    public IAsyncEnumerable<PagedResponse<Timezone>> FindAllPaged(Timezone[] probe, CancellationToken token)
    {
        throw new NotImplementedException();
    }
}
