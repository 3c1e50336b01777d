/*
 * Keeps one connection session to the Bolid API alive and turns its event stream into unit states
 * and events on the data bus. Start loops until its token is cancelled. Each pass waits for the
 * connection and marks the root CONNECTED. It then races a disconnect watcher against event
 * processing. When either one ends or fails, the root is marked DISCONNECTED and the pass-local
 * token is cancelled. After a two-second pause it starts over. Each incoming item becomes a unit
 * state, and each incoming event becomes a bus event, with card and person data attached when they
 * can be found.
 */
using System.Net;
using System.Text.RegularExpressions;

using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;

using dralaria.driver.bolid.module.api;
using dralaria.driver.bolid.module.api.interfaces;
using dralaria.driver.bolid.module.api.models;
using dralaria.driver.bolid.module.consts;
using dralaria.driver.bolid.module.interfaces;
using dralaria.driver.bolid.module.utils;

using dralaria.lib.driver.states;
using dralaria.lib.driver.extension;

using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;

namespace dralaria.driver.bolid.module.services;

using IUnit = primitives.poco.interfaces.IUnit;
using ILogger = Microsoft.Extensions.Logging.ILogger;
using IIxrarenModel = primitives.poco.interfaces.IIxrarenModel;

using IStringLocalizer = Microsoft.Extensions.Localization.IStringLocalizer;

#pragma warning disable CA1031 // Do not catch general exception types
#pragma warning disable IDE0060

internal sealed class Session : ISession
{
    private readonly ILogger _logger;
    private readonly IStringLocalizer _localizer;
    private readonly IBolidRepository _repository;

    /// <summary>
    /// Exposed so other parts of the driver use the same API instance that the session connects
    /// through.
    /// </summary>
    public IBolidApi Api { get; private set; }

    public Session(IBolidApi api, IBolidRepository repository,
        Microsoft.Extensions.Logging.ILogger<Session> logger, Microsoft.Extensions.Localization.IStringLocalizer<BolidDriver> localizer)
    {
        Api = api;
        _repository = repository;
        _logger = logger;
        _localizer = localizer;
    }
    public async ValueTask Start(IUnit root, IDataBus<IIxrarenModel> bus, CancellationToken token)
    {
        var connectionSettings = root.GetConnectionSettigs();

        // A placeholder exception, so that the first real failure always counts as different from
        // the last one.
        var lastException = new Exception();

        while (!token.IsCancellationRequested)
        {
            // A fresh linked source for each pass, so that cancelling it in reconnect stops
            // whichever of the two raced tasks is still running without cancelling the outer
            // token.
            using var localCts = CancellationTokenSource.CreateLinkedTokenSource(token);
            try
            {
                await WaitForConnect(connectionSettings, localCts.Token);
                await setConnected(root, bus, localCts.Token);
                // The inner await rethrows the exception of whichever task finished first. That
                // failure reaches the catch below and still leads to the disconnect and reconnect
                // steps.
                await await Task.WhenAny(WaitForDisconnect(connectionSettings, localCts.Token),
                    processEvents(root, bus, localCts.Token));
            }
            //Status cancel task
            catch (OperationCanceledException) { }
            catch (Exception ex)
            {
                _logger.LogError(Driver.LogId, ex.Message);

                // An HTTP error is posted to the bus only when it differs from the previous
                // failure, so a failure that repeats on every retry is reported once.
                if (!lastException.IsSameException(ex) && ex is HttpRequestException httpEx)
                    await notifyHttpError(httpEx, root, bus, token);

                lastException = ex;
            }

            await setDisconnected(root, bus, token);
            // When the outer token is cancelled during the delay, the delay's cancellation
            // exception ends Start, because it is thrown outside the try.
            await reconnect(localCts, token);
        }
        return;
    }
    /// <summary>
    /// Reads the connection status stream until it reports true. If the stream ends without a true
    /// value, this also returns and the session carries on.
    /// </summary>
    public async Task WaitForConnect(ConnectionSettings connectionSettings, CancellationToken token)
    {
        await foreach (var isConnected in Api.Connect(connectionSettings, token))
        {
            if (isConnected)
                return;
        }
    }
    /// <summary>
    /// The mirror of WaitForConnect: it completes on the first false value or when the stream ends,
    /// and that finishes the WhenAny race in Start.
    /// </summary>
    public async Task WaitForDisconnect(ConnectionSettings connectionSettings, CancellationToken token)
    {
        await foreach (var isConnected in Api.Connect(connectionSettings, token))
        {
            if (!isConnected)
                return;
        }
    }
    async Task processState(TItem state, IUnit unit, IDataBus<IIxrarenModel> bus, CancellationToken token)
    {
        var st = unit.CreateState(state.State, _localizer);
        st.WasOccurred = state.Timestamp;

        // Every other active state is cleared before the new one is set, so a unit holds one state
        // from this stream at a time. A missing friendly name is only logged, and the state is
        // still set.
        var affectedStates = await unit.UnsetStates(x => x.State != st.State, bus, token);

        if (string.IsNullOrEmpty(st.FriendlyName))
            _logger.LogError(Driver.LogId,
                "Friendly name of state is empty. InternalType: {0}. State: {1}",
                unit.InternalType, st.State);

        await unit.SetState(bus, st, _localizer, token);
    }
    async Task processEvent(TEvent @event, IUnit root, IUnit unit, IDataBus<IIxrarenModel> bus, CancellationToken token)
    {
        var settings = new IxrarenSettings<object>();

        // A missing link leaves personUid empty, and the event is then sent without a person.
        var link = await _repository.GetLink<BolidPersonLink>(x => x.BolidPersonLinks,
            x => x.BolidId == @event.PersonId, token);

        var personUid = link.Success ? link.Result!.IntellectId : string.Empty;

        if (!string.IsNullOrEmpty(personUid))
            settings.SetPersonUid(personUid);

        // The description is used when the event has no card number, so a card can also be found
        // inside free text.
        var value = string.IsNullOrEmpty(@event.CardNo) ? @event.Description : @event.CardNo;

        if (!string.IsNullOrEmpty(value))
            await assignCard(root, bus, settings, personUid, value, token);

        // Event type 32 from a Reader unit is built as the localized ACCESS_IN event; all other
        // combinations go through the generic CreateEvent mapping.
        var msg = unit.Type == UnitType.Reader && @event.EventTypeId == 32
            ? unit.CreateLocalizedEvent("ACCESS_IN", _localizer, @event.Description, @event.EventDate, settings)

            : unit.CreateEvent(@event.EventTypeId, _localizer, @event.Description, @event.EventDate, settings);

        if (string.IsNullOrEmpty(msg.FriendlyName))
            _logger.LogError(Driver.LogId,
                "Friendly name of event is empty. InternalType: {0}. Event: {1}",
                unit.InternalType, msg.Id);

        await bus.Write(msg, token);
        return;
    }
    async Task assignCard(IUnit root, IDataBus<IIxrarenModel> bus,
        IxrarenSettings<object> settings, string personUid, string value, CancellationToken token)
    {
        // Only the first run of 16 hex digits is taken; for example, "card 0011AABBCCDDEEFF"
        // yields "0011AABBCCDDEEFF". Values with a shorter run are ignored without logging.
        var cardMatch = Regex.Match(value, "[0-9a-fA-F]{16}");

        if (!cardMatch.Success)
            return;

        var card = cardMatch.Value;

        try
        {
            // The identifier path is built from personUid, so with no linked person it starts with
            // "/card.0".
            var id = new Identifier<TouchMemory>($"{personUid}/card.0",
                "card_0", new TouchMemory(card));

            var cardFormat = (CardFormat)root.GetCardFromat();

            settings.SetIdentifier(id, cardFormat);
        }
        catch
        {
            _logger.LogWarning(Driver.LogId, "Failed to convert card. Card: {0}", card);
            await bus.Write(root.CreateLocalizedEvent("ERROR", _localizer,
                _localizer["card_formatting_error"]), token);
            return;
        }
    }
    async Task processEvents(IUnit root, IDataBus<IIxrarenModel> bus, CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "Events process is started");

        // The event API lives only as long as this processing pass and is disposed when the loop
        // ends or is cancelled.
        using var eventApi = Api.GetEventApi();

        await foreach (var unitEv in eventApi.ProcessEvents(root, token))
        {
            // An empty BolidType means the event belongs to the controller itself. Otherwise a
            // child is looked up by both type and id.
            var unit = string.IsNullOrEmpty(unitEv.BolidType) ? root :
                root.GetNode(x => x is IBolidUnit bolidUnit && bolidUnit.BolidType == unitEv.BolidType && bolidUnit.BolidId == unitEv.Id);

            // Events for units that are not in the tree are logged with whatever detail their
            // payload offers and then skipped.
            if (unit is null)
            {
                string log;
                switch (unitEv.Event)
                {
                    case TItem item:
                        log = $"State: {item.State}. ItemType: {item.ItemType}";
                        break;

                    case TEvent ev:
                        log = $"EventId: {ev.EventId}. EventTypeId: {ev.EventTypeId}. Description: {ev.Description}";
                        break;

                    default:
                        log = string.Empty;
                        break;
                }
                _logger.LogWarning(Driver.LogId,
                    "Event of non-existent unit. Id: {0}. BolidType: {1}. {2}",
                    unitEv.Id, string.Join(", ", unitEv.BolidType), log);
                continue;
            }
            // Payloads that are neither TItem nor TEvent are dropped without logging.
            switch (unitEv.Event)
            {
                case TItem item:
                    await processState(item, unit, bus, token);
                    break;

                case TEvent ev:
                    await processEvent(ev, root, unit, bus, token);
                    break;
            }
        }
    }

    private async Task setConnected(IUnit root, IDataBus<IIxrarenModel> bus, CancellationToken token)
    {
        // DISCONNECTED is cleared before CONNECTED is set, so the root never shows both states.
        await root.UnsetState(bus, root.CreateLocalizedState("DISCONNECTED", _localizer), token);
        await root.SetState(bus, root.CreateLocalizedState("CONNECTED", _localizer), _localizer, token);
    }
    private async Task setDisconnected(IUnit root, IDataBus<IIxrarenModel> bus, CancellationToken token)
    {
        // The DISCONNECTED state and the child state reset happen only when CONNECTED was actually
        // cleared. Repeated failed connection attempts therefore do not post them again.
        if (await root.UnsetState(bus, root.CreateLocalizedState("CONNECTED", _localizer), token))
        {
            await root.SetState(bus, root.CreateLocalizedState("DISCONNECTED", _localizer), _localizer, token);
            await root.SetInitChildStates(bus, _localizer, token);
        }
    }
    private async Task notifyHttpError(HttpRequestException ex, IUnit root, IDataBus<IIxrarenModel> bus, CancellationToken token)
    {
        // Errors without a status code, such as network failures, produce no bus event. An empty
        // localized description also suppresses the event.
        if (ex.StatusCode is not null && (HttpStatusCode)ex.StatusCode is var code)
        {
            var ev = root.CreateLocalizedEvent("ERROR", _localizer,
                _localizer.GetLocalizedHttpError(code));

            if (!string.IsNullOrEmpty(ev.Description))
                await bus.Write(ev, token);
        }
    }
    private async Task reconnect(CancellationTokenSource localCts, CancellationToken token)
    {
        // Cancelling first stops the leftover task from the WhenAny race before the pause between
        // attempts.
        localCts.Cancel();
        await Task.Delay(2000, token);
    }
    public void Dispose() { }
}
