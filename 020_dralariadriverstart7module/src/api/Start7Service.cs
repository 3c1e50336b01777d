/*
 * Talks to the controller over one client at a time. Connect replaces the client, starts listening
 * and a 10-second keep-alive, then turns event packets into state lists. It also settles pending
 * commands by the id in each reply. SendCommand registers a TaskCompletionSource under a fresh id
 * before sending, so the accepted or rejected reply completes it with true or false.
 * GetConfiguration and SendCommand need Connect to have created the client first.
 */
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using dralaria.driver.start7.module.api.extensions;
using dralaria.driver.start7.module.api.models;
using dralaria.driver.start7.module.transport;
using dralaria.driver.start7.module.transport.models;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.start7.module.api;

internal class Start7Service(ILogger<Start7Service> logger, Func<string, int, IStart7Client> clientFactory) : IStart7Api
{
    internal const string COMMANDS = "Commands";
    internal const string EVENTS = "Events";
    internal const string COMMAND_ACCEPTED = "CommandAccepted";
    internal const string COMMAND_REJECTED = "CommandRejected";

    /// <summary>
    /// The controller's command names for the actions the meta declares.
    /// </summary>
    internal static readonly Dictionary<string, string> CommandNames = new()
    {
        ["CONTROL_ON"] = "Контроль вкл",
        ["CONTROL_OFF"] = "Контроль выкл",
        ["ON"] = "Вкл",
        ["OFF"] = "Выкл",
    };

    /// <summary>
    /// Pending commands keyed by command id. An entry leaves only when a reply with that id
    /// arrives.
    /// </summary>
    private readonly ConcurrentDictionary<string, TaskCompletionSource<bool>> _pending = new();
    private IStart7Client? _client;
    /// <summary>
    /// A shared counter for command and configuration request ids, incremented atomically.
    /// </summary>
    private int _commandId;

    public async IAsyncEnumerable<object> Connect(string ip, int port, [EnumeratorCancellation] CancellationToken token)
    {
        // The previous client is disposed before a new one takes its place.
        _client?.Dispose();
        var client = _client = clientFactory(ip, port);
        await client.ConnectAsync(ip, port, token);
        Task listening = client.StartListening(token);
        // Connected is reported as soon as the client connects, before any packet is read.
        yield return new ApiConnectionState(true);

        _ = keepAlive(client, token);
        await foreach (TransportEvent ev in client.StreamEvents(token))
        {
            switch (ev.Packet.Type)
            {
                case COMMAND_ACCEPTED or COMMAND_REJECTED:
                    // Replies without an id, or with an id not pending, are ignored.
                    if (ev.Packet.Commands?.Command?.Id is { } id && _pending.TryRemove(id, out var tcs))
                        tcs.TrySetResult(ev.Packet.Type == COMMAND_ACCEPTED);
                    break;
                case EVENTS:
                    yield return CreateStates(ev);
                    break;
            }
        }
        // Awaited after the event stream ends, so a listening failure surfaces from Connect.
        await listening;
    }

    private async Task keepAlive(IStart7Client client, CancellationToken token)
    {
        try
        {
            // The loop stops when the client disconnects or the token is cancelled. Any error,
            // cancellation included, is only logged.
            while (client.IsConnected)
            {
                await Task.Delay(TimeSpan.FromSeconds(10), token);
                await client.SendKeepAlive(token);
            }
        }
        catch (Exception e)
        {
            logger.LogDebug("Keep-alive stopped: {0}", e.Message);
        }
    }

    public async IAsyncEnumerable<List<ApiInternalConfiguration>> GetConfiguration([EnumeratorCancellation] CancellationToken token)
    {
        IStart7Client client = GetClient();
        await client.SendIssue(new TransportIssue(Start7Client.REQUEST, Interlocked.Increment(ref _commandId).ToString(), "GetConfiguration"), token);
        await foreach (TransportEvent ev in client.StreamConfiguration(token))
        {
            yield return ev.Packet.Devices.GetApiInternalConfigurations();
            // Only the first configuration packet is used.
            yield break;
        }
    }

    public async ValueTask SendCommand(IUnit unit, string actionId, TaskCompletionSource<bool> tcs, CancellationToken token)
    {
        IStart7Client client = GetClient();
        // An unknown action throws before an id is taken or anything is registered.
        if (!CommandNames.TryGetValue(actionId, out var name)) throw new NotSupportedException(actionId);
        var id = Interlocked.Increment(ref _commandId).ToString();
        // The device address comes from the unit's settings, with 0 for missing numbers and an
        // empty ip.
        var device = new Device
        {
            Option = unit.Settings.Get("option", 0),
            Id = unit.Settings.Get("id", 0),
            Level = unit.Settings.Get("level", 0),
            Type = unit.Settings.Get("type", 0),
            Num1 = unit.Settings.Get("num1", 0),
            Num2 = unit.Settings.Get("num2", 0),
            Num3 = unit.Settings.Get("num3", 0),
            Ip = unit.Settings.Get("ip", string.Empty),
        };
        _pending[id] = tcs;
        await client.SendCommand(new TransportCommand(COMMANDS, id, name, device), token);
    }

    /// <summary>
    /// Throws until Connect has created a client.
    /// </summary>
    public IStart7Client GetClient() => _client ?? throw new ArgumentNullException(nameof(_client));

    /// <summary>
    /// Devices without a state are skipped, and missing names become "UNKNOWN".
    /// </summary>
    public ApiStates CreateStates(TransportEvent ev) =>
        new(ev.Packet.Devices.Where(d => d.State is not null)
            .Select(d => (new DeviceAddress(d.Option, d.Id, d.Level, d.Type, d.Num1, d.Num2, d.Num3, d.Name ?? "UNKNOWN", d.Ip ?? string.Empty), d.State!))
            .ToList());

    public void Dispose() => _client?.Dispose();
}
