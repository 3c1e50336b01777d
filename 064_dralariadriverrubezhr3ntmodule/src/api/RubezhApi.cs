/*
 * Finds the active project on a Rubezh server, records its device ids, and streams event batches
 * and state snapshots to one reader. InitializeProject has to run before GetConfiguration,
 * GetRegionCommand or ProcessState, because they read _project. Process starts ProcessEvent and
 * ProcessState as two polling loops. Both loops write into one bounded channel that the caller
 * reads as mixed GetEventResponse and GetStateResponses objects. They also share a linked
 * cancellation source, so a failure in either loop cancels the other and completes the channel.
 */
using System.Runtime.CompilerServices;
using System.Threading.Channels;
using Microsoft.Extensions.Logging;
using dralaria.driver.rubezh_r3_nt.module.api.extensions;
using dralaria.driver.rubezh_r3_nt.module.api.models;
using dralaria.driver.rubezh_r3_nt.module.api.transport;
using dralaria.driver.rubezh_r3_nt.module.models;
using dralaria.driver.rubezh_r3_nt.module.models.extensions;
using dralaria.driver.rubezh_r3_nt.service;

namespace dralaria.driver.rubezh_r3_nt.module.api;

internal class RubezhApi : IRubezhNTApi
{
    private readonly ILogger _logger;
    private readonly IRubezhHttpClient _client;
    private readonly IR3NtRepository _repository;

    /// <summary>
    /// Holds an empty id and an empty device set until InitializeProject replaces it, so
    /// ProcessState reports no devices before then.
    /// </summary>
    private ProjectResponse _project = new(string.Empty, new HashSet<string>());
    /// <summary>
    /// Capacity 150: once it is full, WriteAsync in both loops waits for the reader of Process, so
    /// a slow reader slows polling.
    /// </summary>
    private readonly Channel<object> _channel = Channel.CreateBounded<object>(150);
    /// <summary>
    /// Created in Process and cancelled in the loops' catch blocks, so the loops depend on Process
    /// having run first.
    /// </summary>
    private CancellationTokenSource? _processingTokenSource;

    public RubezhApi(ILogger<RubezhApi> logger, IRubezhHttpClient client, IR3NtRepository repository)
    {
        _logger = logger;
        _client = client;
        _repository = repository;
    }

    public async Task InitializeProject(CancellationToken token)
    {
        _project = await InitializeActiveProject(token);
    }

    private async Task<ProjectResponse> InitializeActiveProject(CancellationToken token)
    {
        var projects = await _client.GetProjectsAsync(token);
        if (projects == null || projects.Count == 0)
        {
            _logger.LogError(DriverConstants.LogID, "No projects found");
            throw new InvalidOperationException("No projects found");
        }

        // Only the first project whose status is "ACTIVE" is used.
        var activeProject = projects.FirstOrDefault(p => p.status == "ACTIVE");
        if (activeProject == null)
        {
            _logger.LogError(DriverConstants.LogID, "No active project found");
            throw new InvalidOperationException("No active project found");
        }

        var devices = await _client.GetDevicesAsync(activeProject.id, token);
        // Keeps only devices whose projectId matches the active project; the set drops duplicate
        // ids and serves the lookups in ProcessState.
        var devicesUuid = devices.Where(d => d.projectId == activeProject.id)
            .Select(d => d.id)
            .ToHashSet();

        return new ProjectResponse(activeProject.id, devicesUuid);
    }
    

    public async ValueTask<GetEventResponse> GetEvents(DateTimeOffset? occuredAfter, CancellationToken token)
    {
        var request = new GetEventRequest(occuredAfter);
        return await _client.GetEventAsync(request, token);
    }

    public async ValueTask<IReadOnlyCollection<InternalDevice>> GetConfiguration(CancellationToken token)
    {
        _logger.LogInformation(DriverConstants.LogID, "GetConfiguration method called.");
        var configuration = await _client.GetConfigurationAsync(token);
        var regions = await _client.GetRegionsAsync(_project.Uuid, token);
        var devices = configuration.ToInternalConfiguration();
        // Returns devices first, then regions, in one list.
        return devices.Concat(regions.ToInternalRegion()).ToList();
    }
    
    public async ValueTask<CommandResult> GetRegionCommand(string actionId, string regionId, CancellationToken token)
    {
        var actionTitle = actionId.GetCommandName();
        var newRequest = new RegionRequest(actionTitle, _project.Uuid, new RegionParametrs(regionId));
        return await _client.GetCommandAsync(newRequest, token);
    }

    public async Task ProcessEvent(CancellationToken token)
    {
        var url = _client.BaseUrl;
        while (!token.IsCancellationRequested)
        {
            try
            {
                // The cursor is stored per BaseUrl, so each server keeps its own last-received
                // time.
                var currentTime = await _repository.GetRybezhEventTime(url, token);
                var eventResponse = await GetEvents(currentTime, token);

                if (eventResponse.Content != null && eventResponse.Content.Any())
                {
                    var maxReceivedTime = eventResponse.Content.Max(e => e.Received);
                    var minReceivedTime = eventResponse.Content.Min(e => e.Received);
                    // If a batch spans less than one second, the cursor moves one second past the
                    // newest event. For example, events received at x.2 s and x.7 s store x+1.7 s.
                    // Otherwise the cursor is the newest Received time.
                    var newTime = maxReceivedTime - minReceivedTime < TimeSpan.FromSeconds(1)
                        ? maxReceivedTime.AddSeconds(1)
                        : maxReceivedTime;
                    // The cursor is saved before the batch is queued.
                    await _repository.UpdateRybezhEventTime(url, newTime, token);
                    await _channel.Writer.WriteAsync(eventResponse, token);
                }
                else
                {
                    _logger.LogDebug(DriverConstants.LogID, "No new events received");
                    // An empty poll waits 5 seconds, but a non-empty batch polls again at once.
                    await Task.Delay(TimeSpan.FromSeconds(5), token); 
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(DriverConstants.LogID, ex, "Error processing events");
                // Cancelling stops the other loop, and completing the writer ends the read loop in
                // Process. The rethrown exception then surfaces through Task.WhenAll.
                _processingTokenSource!.Cancel();
                _channel.Writer.TryComplete();
                throw;
            }
        }
    }

    public async Task ProcessState(CancellationToken token)
    {
        while (!token.IsCancellationRequested)
        {
            try
            {
                var configuration = await _client.GetConfigurationAsync(token);
                // Devices are limited to the ids found by InitializeActiveProject, while every
                // region in the configuration is reported.
                var deviceStates = configuration.devices
                    .Where(d => _project.DevicesUuid.Contains(d.id))
                    .Select(device => new GetStateResponse(device.id,
                        configuration.project.id,
                        device.name,
                        device.generalStateCategoryView,
                        device.activeStateViews)
                    ).ToList();

                var regionStates = configuration.regions.Select(region => new GetStateResponse(region.id,
                    configuration.project.id,
                    region.name,
                    region.generalStateView,
                    region.activeStateViews)).ToList();

                var allStates = deviceStates.Concat(regionStates).ToList();
                // One combined snapshot is queued per poll, then the loop waits 5 seconds.
                await _channel.Writer.WriteAsync(new GetStateResponses(allStates), token);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error processing states");
                _processingTokenSource!.Cancel();
                _channel.Writer.TryComplete();
                throw;
            }

            await Task.Delay(TimeSpan.FromSeconds(5), token);
        }
    }

    public async IAsyncEnumerable<object> Process([EnumeratorCancellation] CancellationToken token)
    {
        // Linked to the caller's token, so either the caller cancelling or a loop failure stops
        // both loops.
        _processingTokenSource = CancellationTokenSource.CreateLinkedTokenSource(token);
        
        var eventTask = ProcessEvent(_processingTokenSource.Token);
        var stateTask = ProcessState(_processingTokenSource.Token);

        try
        {
            // The read ends only when a failing loop completes the channel or when the caller's
            // token is cancelled.
            await foreach (var item in _channel.Reader.ReadAllAsync(token))
                yield return item;

            // Awaited after reading stops, so a loop's exception reaches whoever enumerates
            // Process.
            await Task.WhenAll(eventTask, stateTask);
        }
        finally
        {
            // Stops both loops when enumeration ends, fails, or is abandoned by disposing the
            // enumerator.
            _processingTokenSource.Cancel();
        }
    }

    public void Dispose()
    {
        // Disposing the client also disposes its HttpClient.
        _processingTokenSource?.Dispose();
        _client.Dispose();
    }
}
