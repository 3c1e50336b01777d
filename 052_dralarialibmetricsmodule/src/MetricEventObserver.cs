using System.Collections.Concurrent;
using dralaria.lib.metrics.module.interfaces;
using dralaria.lib.metrics.module.models;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.lib.metrics.module;

/// <summary>
/// Implementation of <see cref="IMetricEventObserver"/>.
/// </summary>
internal class MetricEventObserver: IMetricEventObserver
{
    /// <summary>
    /// Collection of monitored units by their internal type.
    /// <para>
    /// <seealso cref="MetricUnit.InternalType"/> represents available units in the controller.
    /// The collection may be outdated, all units must be re-checked before usage.
    /// </para>
    /// </summary>
    private readonly IReadOnlyCollection<(string type, string? name)> _metricTargets;

    /// <summary>
    /// The driver context.
    /// </summary>
    private readonly IDriverContext _driverContext;

    /// <summary>
    /// The logger.
    /// </summary>
    private readonly ILogger _logger;


    /// <summary>
    /// Internal storage of unit events.
    /// </summary>
    private readonly ConcurrentDictionary<string, ConcurrentDictionary<string, IEvent>> _unitEvents = new();
    
    /// <summary>
    /// Initializes a new instance of the <see cref="MetricEventObserver"/> class.
    /// </summary>
    /// <param name="driverContext">The driver context.</param>
    /// <param name="metricOptions">The metric options.</param>
    /// <param name="serverOptions">The server options.</param>
    /// <param name="logger">The logger.</param>
    public MetricEventObserver(
        IDriverContext driverContext,
        IOptions<MetricOptions> metricOptions,
        IOptions<MetricServerOptions> serverOptions,
        ILogger<MetricEventObserver> logger
        )
    {
        _driverContext = driverContext;
        _logger = logger;
        // Only units whose AnalogValueOptions.Value is set become targets, keyed by (InternalType,
        // option Id). The HashSet drops duplicate pairs and gives constant-time lookup in OnEvent.
        _metricTargets = metricOptions
                        .Value
                        .Metrics
                        .SelectMany(m => m.Devices)
                        .SelectMany(d => d.Units
                                        .Where(u => u.AnalogValueOptions is not null)
                                        .Select(u => (u.InternalType, u.AnalogValueOptions.Value!.Id))
                                    )
                        .ToHashSet();
    }

    /// <inheritdoc/>
    public async ValueTask OnEvent(IEvent @event, CancellationToken token)
    {
        var unitUid = @event.Uid;
        var controller = _driverContext.GetDeviceController(unitUid);
        if (controller == null)
        {
            _logger.LogWarning(MetricConstants.LogId, "[{service}] Device controller not found: {uid}", nameof(MetricEventObserver), unitUid);
            return;
        }

        var unit = await controller.GetElement(unitUid, token);
        // Events are filtered by the unit's current InternalType and the event Id, so a unit whose
        // type has changed since startup stops matching.
        if (!_metricTargets.Contains((unit.InternalType, @event.Id)))
        {
            return;
        }

        // The monitoring flag is read on every event, so clearing it takes effect on the next
        // matching event rather than immediately.
        var sendResult = unit.Properties.FirstOrDefault(x => x.Id == "_is_monitored");
        if (sendResult.Value is true)
        {
            // Only the latest event per event Id is kept; a newer event with the same Id
            // overwrites the older one.
            _unitEvents
                .GetOrAdd(unitUid, _ => [])
                [@event.Id] = @event;
        }
        else
        {
            //remove value event if sendResult = false or null (clear last sent values)
            _unitEvents.TryRemove(@event.Uid, out _);
        }
    }

    /// <inheritdoc/>
    public IReadOnlyCollection<IEvent> GetUnitEvents(string uid)
    {
        // A snapshot array is returned so callers never see later changes from OnEvent; an unknown
        // uid gives an empty collection.
        return _unitEvents.TryGetValue(uid, out var events)
            ? events.Values.ToArray()
            : [];
    }
    
}
