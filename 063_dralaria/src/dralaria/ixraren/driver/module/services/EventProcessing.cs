/*
 * Fills in a severity level and a skip-database-save flag on incoming events from the device's
 * element model, then reports each event to a metric observer. Process passes non-event models
 * through unchanged. For events, enrichment returns early when the severity setting already
 * exists. Otherwise it asks the cache for a result keyed on the uid, with its numeric segments
 * removed, and the event id, and it fetches from the device controller on a miss. Fetch problems
 * turn into a Failed result instead of an exception, and a failed result leaves the event
 * untouched.
 */
namespace dralaria.ixraren.driver.module.services;

using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using dralaria.lib.metrics.module.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.dto.meta;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

/// <summary>
/// Failed carries level 0 and default flags, so callers check Success before using the other
/// fields.
/// </summary>
internal readonly record struct EventDataResult(bool Success, int Level, dralaria.primitives.poco.EventFlags eventFlags)
{
    public static EventDataResult Failed() => new EventDataResult(Success: false, Level: 0, eventFlags: new dralaria.primitives.poco.EventFlags());
    
    public static EventDataResult CreateSuccess(int level, dralaria.primitives.poco.EventFlags eventFlags) =>
        new EventDataResult(Success: true, Level: level, eventFlags);
}

internal class EventProcessing : IMessageProcessor
{
    private const string IXRAREN_EVENT_SEVERITY_LEVEL = "ixraren_event_severity_level";

    private readonly ILogger _logger;
    private readonly IStringLocalizer<EventProcessing> _localizer;
    private readonly IFactory _factory;
    private readonly ICache _cache;
    private readonly IDriverContext _driverContext;
    private readonly IMetricEventObserver _metricEventObserver;

    public EventProcessing(
        ILogger<EventProcessing> logger,
        IStringLocalizer<EventProcessing> localizer,
        IFactory factory,
        ICache cache,
        IDriverContext driverContext,
        IMetricEventObserver metricEventObserver)
    {
        _logger = logger;
        _localizer = localizer;
        _factory = factory;
        _cache = cache;
        _driverContext = driverContext;
        _metricEventObserver = metricEventObserver;
    }

    public bool IsModelSupported(IIxrarenModel ixrarenModel) => 
        ixrarenModel is IEvent;

    public async ValueTask<IIxrarenModel> Process(IIxrarenModel model, CancellationToken token)
    {
        // Models that are not events are returned as they are and are not reported to metrics.
        if (model is not IEvent ev) return model;
        
        await this.EnrichEventFromDriver(ev, token);
        
        await _metricEventObserver.OnEvent(ev, token);

        return ev;
    }

    /// <summary> Populates missing event fields (alarm level, event flags) from driver device config </summary>
    internal async ValueTask EnrichEventFromDriver(IEvent @event, CancellationToken token)
    {
        // Any existing severity setting, whatever its value, skips the lookup, and it also leaves
        // the skip flag as it is.
        if (@event.Settings.Get(IXRAREN_EVENT_SEVERITY_LEVEL) != null) 
            return;

        var cacheKey = this.BuildCacheKey(@event.Uid, @event.Id);

        // The factory runs only on a cache miss. The entry is shared by all uids that differ only
        // in their dotted numeric segments.
        var result = await _cache.Get<ValueTask<EventDataResult>>(cacheKey,
            async () =>
            {
                return await this.FetchEventDataFromDriver(@event.Uid, @event.Id, token);
            });

        if (result.Success)
        {
            PopulateEventFields(@event, result);
        }
    }

    /// <summary> Retrieves event data from device controller </summary>
    internal async ValueTask<EventDataResult> FetchEventDataFromDriver(string uid, string eventId, CancellationToken token)
    {
        try
        {
            var dc = _driverContext.GetDeviceController(uid);
            
            if(dc is null)
            {
                _logger.LogWarning("[{service}] Failed to get device controller. Id: {id}. Uid: {uid}", nameof(EventProcessing), eventId, uid);
                return EventDataResult.Failed();
            }

            var model = await dc.GetElement(uid, token);

            // The event and the state are matched by the same id. The state is the default value
            // when no state matches.
            var ev = model.Events.FirstOrDefault(x => x.Id == eventId);
            var state = model.States.FirstOrDefault(x => x.Id == eventId);

            if (ev == default)
            {
                _logger.LogWarning("[{service}] Event not found. Id: {id}. Uid: {uid}", nameof(EventProcessing), eventId, uid);
                return EventDataResult.Failed();
            }

            // Event alarm takes precedence; a zero alarm falls back to the matching state's type
            // when that is positive. A missing state keeps the event alarm.
            var severityLevel = ev.Alarm switch
            {
                > 0 => ev.Alarm,
                0 when state.Type > 0 => state.Type,
                _ => ev.Alarm
            };

            // With the precedence above, alarm 0 and state type 3 give level 3, and alarm 2 gives
            // level 2 whatever the state. The skip flag is copied from the device's event
            // definition.
            return EventDataResult.CreateSuccess(level: severityLevel, eventFlags: new dralaria.primitives.poco.EventFlags(skipDbSave: ev.SkipDbSave));
        }
        catch (Exception ex)
        {
            // Any exception from the controller lookup or the element fetch becomes a logged
            // warning and a Failed result, so Process does not see it.
            _logger.LogWarning(ex, "[{service}] Failed to get severity level for event. Id: {id}. Uid: {uid}", nameof(EventProcessing), eventId, uid);
            return EventDataResult.Failed();
        }
    }

    /// <summary> Applies fetched event data to event model </summary>
    private static void PopulateEventFields(IEvent @event, EventDataResult data)
    {
        // Stores the level under the same key that EnrichEventFromDriver tests before fetching.
        @event.Settings.Set(IXRAREN_EVENT_SEVERITY_LEVEL, data.Level);
        @event.EventFlags.SkipDbSave = data.eventFlags.SkipDbSave;
    }

    private string BuildCacheKey(string uid, string eventId)
    {
        // Removes every dot followed by digits so uids that differ only in those segments share
        // one cache entry, e.g. "dev.12.in" becomes "dev.in".
        var uidWithoutNumbers = System.Text.RegularExpressions.Regex.Replace(uid, @"\.[0-9]+", "");
        // Joins the parts with the platform's directory separator, for example
        // "EventProcessing/dev.in/ev1" on Unix.
        return Path.Combine(nameof(EventProcessing), uidWithoutNumbers, eventId);
    }

}
