/*
 * Creates, reads and deletes time windows on a Bolid Orion device through IContextOrionApi, and
 * keeps repository links that map each access point schedule Uid to a window Id for the current
 * device. CreateTimeZones narrows a person's access points down to schedules that have no link yet
 * and passes each one to CreateTimeZone. CreateTimeZone either builds a new window or reuses an
 * existing one, then records the link. Deletion runs as async streams: intervals first, then the
 * window, then the link, so callers see each failing step as it happens. Window Id 1 serves
 * "always" schedules, and the delete methods skip it.
 */
using dralaria.driver.bolid.module.api.interfaces;
using dralaria.driver.bolid.module.api.models;
using dralaria.driver.bolid.module.service;
using dralaria.boilerplate.data.model;
using dralaria.driver.bolid.module.interfaces;
using Microsoft.Extensions.Logging;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.driver.bolid.module.consts;
using System.Runtime.CompilerServices;
namespace dralaria.driver.bolid.module.api.impl;

/// <summary>
/// Holds no state beyond the injected Orion API, repository and logger; every link call takes its
/// device Id from the API's context.
/// </summary>
internal sealed class TimeZoneApi(
    IContextOrionApi orionApi,
    dralaria.driver.bolid.module.interfaces.IBolidRepository repository,
    ILogger logger) : ITimeZoneApi
{
    private readonly IContextOrionApi _orionApi = orionApi;
    private readonly dralaria.driver.bolid.module.interfaces.IBolidRepository _repository = repository;
    private readonly ILogger _logger = logger;

    public async Task<IApiResult<TTimeWindow>> CreateTimeZone(IUnit root, AccessPoint accessPoint, CancellationToken token)
    {
        // The access point Uid is looked up in the unit tree, because only a reader node supplies
        // the direction needed for the intervals.
        var unitMatcher = root.GetNode(accessPoint.Uid);

        if (unitMatcher is not IReader unitOfReader)
            return new ApiResult<TTimeWindow>(null, false, $"Reader not found associated with {accessPoint.Name} access point");

        IApiResult<TTimeWindow> apiResult;

            
        // An always-on schedule gets no new window; it reuses the device window with Id 1.
        if (accessPoint.Timezone.IsAlways())
        {
            var getResult = await GetTimeZone(1, token);

            if (getResult.Success)
            {
                apiResult =  new ApiResult<TTimeWindow>(getResult.Result);
            }
            else
            {
                return new ApiResult<TTimeWindow>(null, false, "Failed to get time window");
            }
        }
        else
        {
            var newTimeWindow = new TTimeWindow
            {
                Name = accessPoint.Timezone.Name,
                Calendar = new byte[372].Select(x => (byte) 15).ToArray(),
                TimeIntervals = accessPoint.Timezone.Intervals.Select(timeInterval => new TTimeInterval
                {
                    IsEnterActivity = unitOfReader.Direction is Direction.Enter or Direction.Inside, // Вход
                    IsExitActivity = unitOfReader.Direction is Direction.Exit or Direction.Inside,  // Выход

                    StartTime = timeInterval.Begin.ToUniversalTime(),
                    EndTime = timeInterval.End.ToUniversalTime(),

                    Days = new bool[15].Select((x, i) =>
                            i < 7 &&
                            (((int) timeInterval.Days) & (1 << i)) > 0).ToArray()

                }).ToArray()
            };

            var timeWindowCreateReq = new CreateTimeWindowRequest
            {
                TimeWindow = newTimeWindow
            };

            apiResult = await _orionApi.CreateTimeWindowAsync(timeWindowCreateReq, token);
        }

        // On failure no link is written, so a later CreateTimeZones call will try this schedule
        // again.
        if (apiResult.Success == false)
            return apiResult;
        
        // The link ties the schedule Uid to the Orion window Id for this device; CreateTimeZones
        // looks it up by InnerId and DeleteTimeZoneWithLink removes it by OuterId.
        var newLink = new BolidTimeZoneLink
        {
            BolidDeviceId = _orionApi.Context.DeviceId,
            InnerId = accessPoint.Timezone.Uid,
            OuterId = apiResult.Result.Id      //Bolid TimeWindow.Id
        };

        await _repository.UpdateLink(x => x.BolidTimeZoneLinks, newLink, token);

        return apiResult;
    }

    public async IAsyncEnumerable<IApiResult<TTimeWindow>> CreateTimeZones(
        IUnit root, Person person, [EnumeratorCancellation] CancellationToken token)
    {

        // Access points on this device's readers are collapsed to one per schedule Uid, so the
        // first of them met decides the reader direction used for that schedule's window; other
        // devices' units in the levels are passed over. Schedules that already
        // have a stored link for this device are dropped. Task.WhenAll keeps the input order, so
        // the results come back in the same order as the grouped schedules.
        var accessPoints = (await Task.WhenAll(person.AccessData.Levels
                .SelectMany(x => x.AccessPoints)
                .Where(x => root.GetNode(x.Uid) is IReader)
                .Select(x => (AccessPoint: x, x.Timezone))
                .GroupBy(x => x.Timezone.Uid)
                .Select(x => x.First())
                .Select(async x => (await _repository.GetLink<BolidTimeZoneLink>(_orionApi.Context.DeviceId, l => l.BolidTimeZoneLinks, l => l.InnerId == x.Timezone.Uid, token)).Success == false ? x.AccessPoint : null)))
            .Where(x => x is not null);

        // Schedules are created one at a time and each result is yielded as soon as it arrives; a
        // failed result does not stop the remaining schedules.
        foreach (var accessPoint in accessPoints)
        {
            var createResult = await CreateTimeZone(root, accessPoint, token);
            
            yield return createResult;
        }
    }

    public async IAsyncEnumerable<IApiResult> DeleteTimeZone(TTimeWindow timeWindow, [EnumeratorCancellation] CancellationToken token)
    {
        // Window 1 is the shared always window, so asking to delete it yields nothing at all.
        if (timeWindow.Id == 1)
            yield break;

        // deleteTimeIntervals yields only failures, so any result seen here ends the stream before
        // the window itself is deleted.
        await foreach(var result in deleteTimeIntervals(timeWindow.TimeIntervals, token))
        {
            yield return result;

            if (result.Success == false)
                yield break;
        }

        var deleteTimeWindowReq = new DeleteTimeWindowRequest
        {
            TimeWindow = timeWindow
        };

        var deleteResult = await _orionApi.DeleteTimeWindowAsync(deleteTimeWindowReq, token);

        yield return deleteResult;
    }

    public async IAsyncEnumerable<IApiResult> DeleteTimeZoneWithLink(TTimeWindow timeWindow, [EnumeratorCancellation] CancellationToken token)
    {
        // A failed step ends the stream and leaves the link stored. For window 1, which
        // DeleteTimeZone skips without yielding, only the link is deleted.
        await foreach(var result in DeleteTimeZone(timeWindow, token))
        {
            yield return result;

            if (result.Success == false)
                yield break;
        }

        var deleteLinkResult = await _repository.DeleteLink(_orionApi.Context.DeviceId, x => x.BolidTimeZoneLinks,
            x => x.OuterId == timeWindow.Id, token);

        yield return deleteLinkResult;
    }

    public async IAsyncEnumerable<IApiResult> DeleteAllTimeZones([EnumeratorCancellation] CancellationToken token)
    {
        var getResult = await GetTimeZones(token);

        if (getResult.Success == false)
        {
            yield return getResult;
            yield break;
        }

        // Unlike the single-window methods, a failure here is passed on but the loop still goes on
        // to the next window.
        foreach (var timeWindow in getResult.Result)
        {
            await using var deleteEnumerator = DeleteTimeZone(timeWindow, token).GetAsyncEnumerator();

            while (await deleteEnumerator.MoveNextAsync())
                yield return deleteEnumerator.Current;
        }

        // All links for the device are deleted once every window has been tried, whether or not
        // each deletion succeeded.
        var deleteLinkResult = await _repository.DeleteAllLinks(_orionApi.Context.DeviceId, x => x.BolidTimeZoneLinks, token);

        yield return deleteLinkResult;
    }
    
    public async Task<IApiResult<TTimeWindow>> GetTimeZone(int bolidTimeZoneId, CancellationToken token)
    {
        var timeWindowGetReq = new GetTimeWindowByIdRequest
        {
            Id = bolidTimeZoneId
        };

        var result = await _orionApi.GetTimeWindowByIdAsync(timeWindowGetReq, token);
        
        return result;
    }

    public async Task<IApiResult<TTimeWindow[]>> GetTimeZones(CancellationToken token)
    {
        var timeWindowsGetReq = new GetTimeWindowsRequest();

        var result = await _orionApi.GetTimeWindowsAsync(timeWindowsGetReq, token);

        return result;

    }

    private async IAsyncEnumerable<IApiResult> deleteTimeIntervals(
        IEnumerable<TTimeInterval> timeIntervals, [EnumeratorCancellation] CancellationToken token)
    {
        foreach (var timeInterval in timeIntervals)
        {
            // Cancellation ends this stream without yielding a result, so DeleteTimeZone then goes
            // on to the window request with the same token.
            if (token.IsCancellationRequested)
                yield break;

            var deleteTimeIntervalReq = new DeleteTimeIntervalRequest
            {
                TimeInterval = timeInterval
            };

            var deleteIntervalResult = await _orionApi.DeleteTimeIntervalAsync(deleteTimeIntervalReq, token);

            // Successful interval deletions are not reported; only failures reach the caller.
            if (deleteIntervalResult.Success == false)
                yield return deleteIntervalResult;
        }
    }
}
