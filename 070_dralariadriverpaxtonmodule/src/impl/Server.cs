/*
 * Holds one HttpClient for the root's address, rebuilt by UpdateSettings, and the Door and Reader
 * wrappers over it. SyncDevicesAsync walks the doors and their readers into units, and
 * ExecuteCommand maps actions to door calls. Two loops run until cancelled, with a two second wait
 * between passes: UpdateStatuses reports the link and door states, and UpdateEvents forwards new
 * log events and stores the highest id it sent. Every call that needs the server goes through the
 * door property, which throws while no client exists.
 */
using System.Text.Json;
using dralaria.driver.paxton.module.consts;
using dralaria.driver.paxton.module.handlers;
using dralaria.driver.paxton.module.helpers.interfaces;
using dralaria.driver.paxton.module.impl.entities;
using dralaria.driver.paxton.module.impl.factories;
using dralaria.driver.paxton.module.impl.repository;
using dralaria.driver.paxton.module.models.enums;
using dralaria.driver.paxton.module.models.events;
using dralaria.driver.paxton.module.service;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using MediatR;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.paxton.module.impl;

/// <summary>
/// The session with the access-control server at the root's "server_adress": its doors and their readers for the
/// download, door commands, and two polling loops, one for the doors' status flags and the server's link, one for
/// the server's event log from the last event read (kept per device in SQLite).
/// </summary>
public class Server : IAsyncDisposable
{
    /// <summary>
    /// Handed as is to HttpClientFactory.CreateClient for each new client.
    /// </summary>
    private const int RequestTimeout = 10;
    private static readonly TimeSpan PollInterval = TimeSpan.FromSeconds(2);
    private readonly RootNode<PaxtonApi> _root;
    private readonly EventRepository _events;
    private readonly ILogger _logger;
    private readonly Func<EventMessage, Task<bool>> _sendEvent;
    private readonly Func<StateMessage, Task<bool>> _sendState;
    /// <summary>
    /// Null while the address is invalid or after disposal; the loops and the door property check
    /// it before use.
    /// </summary>
    private HttpClient? _client;
    /// <summary>
    /// Built together with _client and left as they are when a later address is invalid, which is
    /// why door checks _client rather than itself.
    /// </summary>
    private Door? _door;
    private Reader? _reader;

    public Server(RootNode<PaxtonApi> root, PaxtonContext dbContext, ILogger logger,
        Func<EventMessage, Task<bool>> sendEvent, Func<StateMessage, Task<bool>> sendState)
    {
        _root = root;
        _events = new EventRepository(logger, dbContext);
        _logger = logger;
        _sendEvent = sendEvent;
        _sendState = sendState;
        UpdateSettings(root);
    }

    /// <summary>
    /// Connects anew with the root's address, login and password; an address that is no absolute url leaves the
    /// server without a connection, which its link then reports.
    /// </summary>
    public void UpdateSettings(IUnit root)
    {
        // A missing setting becomes an empty string, which fails the absolute-URI check below.
        var address = root.Settings.Get<string>(PaxtonProperties.ServerAdress, string.Empty) ?? string.Empty;
        // The old client is dropped before the address is validated, so an invalid new address
        // leaves the server with no connection at all.
        _client?.Dispose();
        _client = null;
        if (!Uri.TryCreate(address, UriKind.Absolute, out _))
        {
            _logger.LogError("Invalid server address \"{address}\"", address);
            return;
        }
        var handler = new BearerTokenHandler(root.Settings.Get<string>(PaxtonProperties.ServerLogin, string.Empty) ?? string.Empty,
            root.Settings.Get<string>(PaxtonProperties.ServerPassword, string.Empty) ?? string.Empty);
        _client = HttpClientFactory.CreateClient(address, RequestTimeout, handler);
        _door = new Door(_client);
        _reader = new Reader(_client);
    }

    private Door door => _client is null ? throw new InvalidOperationException("The server's address is invalid") : _door!;

    /// <summary>
    /// The root first, then each door under it followed by its readers.
    /// </summary>
    public async IAsyncEnumerable<(string, IUnit)> SyncDevicesAsync(RootNode<PaxtonApi> root, IMediator mediator, IUnitHelper unitHelper)
    {
        // The root goes first, with an empty parent id, so the caller has it before any child that
        // names it as parent.
        yield return (string.Empty, root);
        // A null doors list throws after the root has already been yielded.
        var doors = await door.GetDoorsAsync() ?? throw new HttpRequestException("The server's doors cannot be read");
        foreach (var info in doors)
        {
            var id = info.Id.ToString();
            var doorUnit = await unitHelper.ConstructUnitAsync(root, Objects.PAXTON_DOOR, info.Name,
                new Dictionary<string, object> { ["external_id"] = id }, mediator, DriverConst.ROOT);
            yield return (root.Uid, doorUnit);
            var readers = await _reader!.GetDoorsReadersAsync(id);
            foreach (var reader in readers?.Readers ?? [])
            {
                // A reader's external_id joins the door id and its sub-address: door 12 with
                // sub-address 2 gives "12.2".
                var readerUnit = await unitHelper.ConstructUnitAsync(doorUnit, Objects.PAXTON_READER, reader.PeripheralName,
                    new Dictionary<string, object> { ["external_id"] = $"{id}.{reader.SubAddress}" }, mediator, DriverConst.ROOT);
                yield return (doorUnit.Uid, readerUnit);
            }
        }
    }

    /// <summary>
    /// True when the server carried the command out on the unit's door.
    /// </summary>
    public async Task<bool> ExecuteCommand(IUnit unit, IAction action, CancellationToken token)
    {
        // Every action uses the unit's external_id; a unit without one sends an empty id.
        var id = unit.Settings.Get<string>("external_id", string.Empty) ?? string.Empty;
        // A null response fails each pattern and reads as false. Acknowledging alarms counts any
        // non-null response as success, and an unknown action id returns false without a request.
        return action.Id switch
        {
            PaxtonActions.OPEN_RELAY => await door.OpenDoor(id) is { Succeeded: true },
            PaxtonActions.OPEN_PERM or PaxtonActions.OPEN_REMONT => await door.HoldOpenDoor(id) is { Succeeded: true },
            PaxtonActions.CLOSE_REMOTE => await door.CloseDoor(id) is { Succeeded: true },
            PaxtonActions.ALARM_ACK => await door.AckAlarms(id) is not null,
            PaxtonActions.OPEN_RELAY1 => await door.RelayControl(id, "Relay1") is { Succeeded: true },
            PaxtonActions.OPEN_RELAY2 => await door.RelayControl(id, "Relay2") is { Succeeded: true },
            _ => false,
        };
    }

    /// <summary>
    /// The server's link on the root, and each door's states from its status flags, or LINK_LOST while the server
    /// does not answer.
    /// </summary>
    public async Task UpdateStatuses(CancellationToken token)
    {
        while (!token.IsCancellationRequested)
        {
            try
            {
                // && stops before the door property when there is no client, so that case reports
                // offline instead of throwing.
                var online = _client is not null && await door.GetDoorsAsync() is not null;
                await _sendState(new StateMessage { ObjectId = _root.Uid, ObjectType = Objects.PAXTON_SERVER, States = new() { ["CONNECTED"] = online, ["LINK_LOST"] = !online } });
                if (online)
                {
                    foreach (var status in (await door.GetStatuses())?.Statuses ?? [])
                    {
                        // Door states are addressed by an external id taken from the status
                        // address, whereas the offline branch addresses doors by unit id.
                        await _sendState(new StateMessage { ExternalId = status.Address, ObjectType = Objects.PAXTON_DOOR, States = Door.DecodeStatus((DoorStatusFlags)status.StatusFlag).Statuses });
                    }
                }
                else
                {
                    // Only the root's children of door type are marked.
                    foreach (var unit in _root.GetChildren().Where(x => x.InternalType == Objects.PAXTON_DOOR))
                    {
                        await _sendState(new StateMessage { ObjectId = unit.Uid, ObjectType = Objects.PAXTON_DOOR, States = new() { ["LINK_LOST"] = true, ["NORMAL"] = false } });
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one thrown by _sendState, is logged, and the loop carries
                // on after the usual wait.
                _logger.LogError("UpdateStatuses error: {message}", ex.Message);
            }
            // wait returns false on cancellation, which ends the loop without throwing.
            if (!await wait(token)) return;
        }
    }

    /// <summary>
    /// Sends the doors' events of the server's log that follow the last one read.
    /// </summary>
    public async Task UpdateEvents(CancellationToken token)
    {
        while (!token.IsCancellationRequested)
        {
            try
            {
                if (_client is not null)
                {
                    // The last id is kept per root uid, so each server resumes from its own
                    // position.
                    var last = await _events.GetLastEventIdAsync(_root.Uid);
                    var response = await RequestService.SendRequestAsync(_client, HttpMethod.Get, "/api/v1/events",
                        new Dictionary<string, string> { ["after"] = last.ToString() }, null, requireAuth: true);
                    // A failed request throws into the catch and leaves the stored id where it
                    // was.
                    response.EnsureSuccessStatusCode();
                    var events = JsonSerializer.Deserialize<List<DoorEvent>>(await response.Content.ReadAsStringAsync(token)) ?? [];
                    // The filter and the ordering guard against earlier or unsorted items. With
                    // last 40 and events 42, 40, 41, only 41 and then 42 are sent, and last
                    // becomes 42.
                    foreach (var item in events.Where(x => x.Id > last).OrderBy(x => x.Id))
                    {
                        await _sendEvent(new EventMessage { ObjectId = item.Address, ObjectType = Objects.PAXTON_DOOR, Event = item.EventType, EventDetails = item.Description, OccuredTime = item.Time });
                        last = item.Id;
                    }
                    // If sending throws midway, the id is not stored, and the events already sent
                    // go out again on the next pass.
                    if (events.Count > 0)
                    {
                        await _events.UpdateLastEventIdAsync(last, _root.Uid);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LogError("UpdateEvents error: {message}", ex.Message);
            }
            if (!await wait(token)) return;
        }
    }

    /// <summary>
    /// Returns true after the interval and false once the token is cancelled.
    /// </summary>
    private static async Task<bool> wait(CancellationToken token)
    {
        try
        {
            await Task.Delay(PollInterval, token);
            return true;
        }
        catch (OperationCanceledException)
        {
            return false;
        }
    }

    /// <summary>
    /// Disposes only the client. A loop still running then finds _client null: UpdateStatuses
    /// reports offline and UpdateEvents skips its request.
    /// </summary>
    public ValueTask DisposeAsync()
    {
        _client?.Dispose();
        _client = null;
        return ValueTask.CompletedTask;
    }
}
