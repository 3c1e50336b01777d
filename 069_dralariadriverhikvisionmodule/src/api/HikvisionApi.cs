/*
 * Talks to a Hikvision security receiver over its HTTP API, with each request going through send
 * on a fresh client. DownloadConfiguration pages through the panel list and uses getDevices to
 * gather each panel's subsystems, extension devices and paged zones before yielding it. GetStates
 * reuses getDevices for one panel. GetEvents polls the alarm log without end and keeps its place
 * in a field that every enumeration on this instance shares.
 */
using System.Runtime.CompilerServices;
using dralaria.driver.hikvision.module.api.interfaces;
using dralaria.driver.hikvision.module.consts;
using dralaria.driver.hikvision.module.extensions;
using dralaria.driver.hikvision.module.models;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.hikvision.module.api;

/// <summary>
/// Reads the receiver: the panels it serves (devIndex), their subsystems, extension devices and zones,
/// and its alarm log from the moment the API is created, page by page.
/// </summary>
public class HikvisionApi(IHikvisionClientFactory clientFactory, ILogger logger, ConnectionSettings connectionSettings) : IHikvisionApi
{
    private const int PAGE = 50;
    /// <summary>
    /// Captured once at construction as local time with its offset, so every event search starts
    /// from that moment and earlier events are never requested.
    /// </summary>
    private readonly string _eventsFrom = DateTimeOffset.Now.ToString("yyyy-MM-ddTHH:mm:sszzz");
    /// <summary>
    /// Counts the events already returned. It only grows and is never reset, so a second GetEvents
    /// enumeration on this instance continues where the first stopped.
    /// </summary>
    private int _eventPosition;

    public async Task<bool> Ping(CancellationToken token)
    {
        // Only HttpRequestException is turned into false; cancellation and any other exception
        // from the request reach the caller.
        try
        {
            await send<ResponseStatus>(HttpMethod.Get, "/ISAPI/SecurityCP/status/receiver?format=json", null, token);
            return true;
        }
        catch (HttpRequestException ex)
        {
            logger.LogWarning(DriverConst.LOG_ID, "{0}: Ping {1}:{2} failed. {3}", nameof(HikvisionApi), connectionSettings.Ip, connectionSettings.Port, ex.Message);
            return false;
        }
    }

    public async IAsyncEnumerable<InternalUnit> DownloadConfiguration([EnumeratorCancellation] CancellationToken token)
    {
        // total starts at 1 so the first request is always made; after that, the count from the
        // reply takes over. With 120 panels, pages of 50, 50 and 20 move position to 50, 100 and
        // 120, and the loop ends.
        for (int position = 0, total = 1; position < total;)
        {
            var root = await send<Root>(HttpMethod.Post, "/ISAPI/SecurityCP/DeviceMgmt/deviceList?format=json",
                new DeviceSearchBody(new SearchDescription(position, PAGE, new Filter())), token);
            (total, position) = (root.SearchResult.TotalMatches, position + root.SearchResult.NumOfMatches);
            // Stops on an empty page even if the reported total has not been reached, so the loop
            // cannot keep asking for the same position.
            if (root.SearchResult.NumOfMatches == 0) break;

            foreach (var panel in root.SearchResult.MatchList)
            {
                // Several requests run for each panel before it is yielded, so the work advances
                // only as the caller consumes items.
                var devices = await getDevices(panel.Device.DevIndex, token);
                yield return new Branch(panel, devices.SubSystems, devices.ExtensionDevices, devices.Zones).ToInternalUnit();
            }
        }
    }

    public async Task<IEnumerable<InternalState>> GetStates(string devIndex, CancellationToken token) =>
        (await getDevices(devIndex, token)).ToInternalStates().ToList();

    public async IAsyncEnumerable<IEnumerable<HikvisionEvent>> GetEvents([EnumeratorCancellation] CancellationToken token)
    {
        while (true)
        {
            var response = await send<EventSearchResponse>(HttpMethod.Post, "/ISAPI/SecurityCP/alarmSearch?format=json",
                new EventSearchRequest(new EventSearchDescription { SearchResultPosition = _eventPosition, MaxResults = PAGE, TimeSpan = { StartTime = _eventsFrom } }), token);
            var events = response.Result.EventList ?? [];
            _eventPosition += events.Count;
            if (events.Count > 0)
                yield return events;
            // A full page means more events may be waiting, so the next request goes out at once.
            // A short page means the log is caught up, so the loop waits PollInterval. The delay
            // takes the token, so cancelling ends the loop by throwing.
            if (events.Count < PAGE)
                await Task.Delay(connectionSettings.PollInterval, token);
        }
    }

    private async Task<Devices> getDevices(string devIndex, CancellationToken token)
    {
        var subSystems = await send<Root>(HttpMethod.Get, $"/ISAPI/SecurityCP/status/subSystems?format=json&devIndex={devIndex}", null, token);
        var exDevStatus = await send<Root>(HttpMethod.Get, $"/ISAPI/SecurityCP/status/exDevStatus?format=json&devIndex={devIndex}", null, token);
        var zones = new List<ZoneWrapper>();
        for (int position = 0, total = 1; position < total;)
        {
            var root = await send<Root>(HttpMethod.Post, $"/ISAPI/SecurityCP/status/zones?format=json&devIndex={devIndex}",
                new ZoneSearchBody(new ZoneCond(devIndex, position, PAGE)), token);
            zones.AddRange(root.ZoneSearch.ZoneList ?? []);
            (total, position) = (root.ZoneSearch.TotalMatches, position + root.ZoneSearch.NumOfMatches);
            // Same paging as DownloadConfiguration: stop when a page is empty, whatever the
            // reported total says.
            if (root.ZoneSearch.NumOfMatches == 0) break;
        }

        return new Devices(subSystems.SubSysList ?? [], exDevStatus.ExDevStatus, zones);
    }

    private async Task<T> send<T>(HttpMethod method, string url, object? body, CancellationToken token)
    {
        // Each request creates and disposes its own client, so the class holds no client between
        // calls and Dispose has nothing to release.
        using var client = clientFactory.CreateClient(connectionSettings);
        return await client.SendRequest<T>(method, url, body, token);
    }

    public void Dispose() { }
}
