/*
 * Turns the panel's event log and its changed TCO states into Event values for the driver's
 * publish step. GetEvents loops until cancelled: it reads the records past the saved log position,
 * then the changed TCO states, then waits the polling interval. Each record is matched to units
 * through compare settings built from the object it names.
 */
using System.Runtime.CompilerServices;
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.extensions;
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.services.api.interfaces;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using static dralaria.driver.rubezh_08.module.transport.Protocol;

namespace dralaria.driver.rubezh_08.module.services.api;

/// <summary>
/// Reads the panel's event log from the position kept in the device record, every polling interval,
/// and hands each record on as an event for the units its object names.
/// </summary>
internal class EventApi : IEventApi
{
    private readonly ILogger _logger;
    private readonly IRubezhApi _rubezhApi;
    private readonly IRubezhRepository _repository;
    private readonly IOptions<RubezhOptions> _options;

    public EventApi(ILogger logger, IRubezhApi rubezhApi, IRubezhRepository repository, IOptions<RubezhOptions> options,
        RootNode<IRubezhApi> root)
    {
        _logger = logger;
        _rubezhApi = rubezhApi;
        _repository = repository;
        _options = options;
    }

    public async IAsyncEnumerable<Event> GetEvents([EnumeratorCancellation] CancellationToken token)
    {
        // With no stored record a new one is used; it is saved the first time the position moves.
        var device = await _repository.GetDevice(_rubezhApi.SerialNumber, token)
                     ?? new RubezhDevice { SerialNumber = _rubezhApi.SerialNumber };
        while (!token.IsCancellationRequested)
        {
            await foreach (var result in _rubezhApi.GetEvents(device.LastEvent, token))
            {
                if (!result.Success)
                {
                    _logger.LogError(Driver.LogId, "[{0}] Failed to read events. Error: {1}", nameof(EventApi), result.Error);
                    // A failed read ends this pass. The TCO states are still read, and the next
                    // pass starts again from the saved position.
                    break;
                }

                // The position is saved before the record is yielded, so after a restart reading
                // resumes past it.
                if (device.LastEvent != result.Result.LastIndex)
                {
                    device.LastEvent = result.Result.LastIndex;
                    await _repository.UpdateDevice(device, token);
                }

                yield return toEvent(result.Result.Event);
            }

            // A failed state read yields no states in this pass.
            var states = await _rubezhApi.GetChangedTcoStates(token);
            // The id is the hardware state as four hex digits, so 0x1A gives STATE001A. The event
            // may match any TCO type, is narrowed by serial and id, and is stamped with local
            // time.
            foreach (var state in states.Success ? states.Result : [])
                yield return new Event($"STATE{state.State.HwState:X4}", Types.GetTcoTypes(), EventType.State,
                    new IxrarenSettings<object>(), tcoSettings(state.TcoId), DateTime.Now);

            await Task.Delay(_options.Value.PollingInterval, token);
        }
    }

    /// <summary>
    /// Uses the same keys as the tco_common_settings that GrubberApi gives each TCO, so publish
    /// finds the TCO by its BCP serial and id.
    /// </summary>
    private static IxrarenSettings<object> tcoSettings(TcoId id) => new(new Dictionary<string, object>
    {
        { "tco_common_settings", new IxrarenSettings<object>(new Dictionary<string, object> { { "serial", id.BcpSerial }, { "rubezh_id", id.Id } }) }
    });

    private static Event toEvent(RubezhEvent @event)
    {
        var compare = new Dictionary<string, object>();
        // A TCO is compared on its ids, an SU on its serial and a zone on its number. An object
        // that fails to parse keeps empty compare settings.
        switch (@event.RubegObjectType)
        {
            case RubegObjectTypes.TCO when @event.RubegObject.TryParseTcoId(out var tcoId):
                return toEvent(@event, tcoSettings(tcoId));
            // BCP hardware is left out here and falls through to empty compare settings.
            case RubegObjectTypes.HARDWARE when @event.RubegObject.TryParseHardwareId(out var hardwareId)
                                               && hardwareId.HardwareType != RubegHardwareTypes.BCP:
                compare["su_common_settings"] = new IxrarenSettings<object>(new Dictionary<string, object>
                    { { "serial", hardwareId.Serial } });
                break;
            case RubegObjectTypes.ZONE when @event.RubegObject.TryParseZone(out var zone):
                // The zone number is stored as a byte under config.
                compare["config"] = (byte)zone.Number;
                break;
        }

        return toEvent(@event, new IxrarenSettings<object>(compare));
    }

    private static Event toEvent(RubezhEvent @event, IxrarenSettings<object> compare)
    {
        var settings = new Dictionary<string, object>
        {
            { "event", @event.Event }, { "param_type", (byte)@event.ParamType }, { "param_data", @event.ParamData }
        };
        // The id is the event code as four hex digits, so 0x0105 gives EVENT0105. The code and its
        // parameter go into the event's settings.
        return new Event($"EVENT{@event.Event:X4}", @event.ToInternalTypes(), EventType.Event,
            new IxrarenSettings<object>(settings), compare, @event.Date);
    }
}
