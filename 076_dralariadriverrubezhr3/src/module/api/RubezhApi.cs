/*
 * Wraps one Rubezh HTTP endpoint and turns its data into internal models. Each call gets a fresh
 * client from the factory for the configured host, then either fetches data and converts it or
 * sends a command built from an action id. Poll is a long-running async stream that stores the
 * last seen event id in the shared repository, keyed by host. Each loop yields new events if there
 * are any, then a full state snapshot, then waits 500 ms.
 */
using System.Runtime.CompilerServices;
using dralaria.driver.rubezh_r3.module.api.models;
using dralaria.driver.rubezh_r3.module.api.transport;
using dralaria.driver.rubezh_r3.module.models;
using dralaria.driver.rubezh_r3.module.models.converters;
using dralaria.driver.rubezh_r3.service;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_r3.module.api;

public class RubezhApi(ILogger<RubezhApi> logger, IRubezhApiFactory apiFactory, int port, string host, IGlobalRepository context) : IRubezhApi, IDisposable
{
    private readonly ILogger _logger = logger;
    private readonly IGlobalRepository _context = context;
    private readonly string _url = host;
    private readonly int _port = port;
    private readonly IRubezhApiFactory _apiFactory = apiFactory;

    public async ValueTask<InternalStates> GetStates(CancellationToken token)
    {
        using var client = _apiFactory.CreateHttpClient(_url);
        var zoneStates = await client.GetZoneState(token);
        var states = await client.GetState(token);
        // One device state can expand to several internal states, so SelectMany is used. Zone
        // states map one-to-one and are placed after the device states.
        var internalStates = states.DeviceStates.SelectMany(x => x.ToInternalState());
        var internalZoneStates = zoneStates.Zone.Select(x => x.ToInternalState());

        internalStates = internalStates.Concat(internalZoneStates);
        return new InternalStates
        {
            States = internalStates.ToArray()
        };
    }

    public async ValueTask<InternalConfiguration> GetConfiguration(CancellationToken token)
    {
        _logger.LogInformation(DriverConstants.LogID, "Get configuration {0}:{1}", _url, _port);
        using var client = _apiFactory.CreateHttpClient(_url);
        var config = await client.GetConfiguration(token);
        var iconfig = config.ToInternalConfiguration(_logger);
        // Device types are adjusted on the already converted device list before the configuration
        // is returned.
        InternalConfigurationExtensions.AdjustDeviceTypes(null, iconfig.Devices);
        return iconfig;
    }

    public async ValueTask<Dictionary<string, List<string>>> GetSupportedCommands(CancellationToken token)
    {
        using var client = _apiFactory.CreateHttpClient(_url);
        var registry = await client.GetDeviceRegistry(token);
        var dict = new Dictionary<string, List<string>>();
        foreach (var drv in registry.Drv)
        {
            var commands = new List<string>();
            var ctrlProps = drv.PropInfoList
                .Where(x => x.Name.StartsWith("Control$"));
            foreach (var cprop in ctrlProps)
            {
                // Control$RunWithParam is kept only when its edit type contains "blink", and every
                // other Control$ property is kept. For example, Control$Reset is kept, and
                // RunWithParam with edit type "list" is dropped.
                if (cprop.Name == "Control$RunWithParam" && cprop.EditType.Contains("blink"))
                    commands.Add(cprop.Name);
                else if (cprop.Name != "Control$RunWithParam")
                    commands.Add(cprop.Name);
            }

            // Assigning through the indexer means a repeated driver id replaces the earlier list,
            // so the last one wins.
            dict[drv.Id] = commands;
        }

        return dict;
    }

    public async ValueTask<Response> SendResetCommand(string actionId, CancellationToken token)
    {
        using var client = _apiFactory.CreateHttpClient(_url);
        // All three send methods turn the action id into a command name and build content from it.
        // They differ only in the target: none, a zone, or a device guid.
        var command = actionId.GetCommandName();
        var content = command.GetResetCommandContent();
        return await client.SendCommand(content, token);
    }

    public async ValueTask<Response> SendZoneCommand(string actionId, string zoneId, CancellationToken token)
    {
        using var client = _apiFactory.CreateHttpClient(_url);
        var command = actionId.GetCommandName();
        var content = command.GetZoneCommandContent(zoneId);
        return await client.SendCommand(content, token);
    }

    public async ValueTask<Response> SendDeviceCommand(string actionId, string guid, CancellationToken token)
    {
        using var client = _apiFactory.CreateHttpClient(_url);
        var command = actionId.GetCommandName();
        var content = command.GetDeviceCommandContent(guid);
        return await client.SendCommand(content, token);
    }

    public async IAsyncEnumerable<object> Poll([EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogDebug(DriverConstants.LogID, "Poll has been started");
        // The client is not in a using block because the method yields. The finally block disposes
        // it when enumeration ends or is abandoned.
        var client = _apiFactory.CreateHttpClient(_url);
        try
        {
            if (client is null) throw new ArgumentException("_client");
            var lastEventId = await client.GetLastEventsId(token);
            var id = await _context.GetRybezhEventId(_url, token);
            // The stored id only moves forward. Jumping to the device's latest id means older
            // history is not replayed when polling starts.
            if (lastEventId > id)
                await _context.UpdateRybezhEventId(_url, lastEventId, token);

            while (!token.IsCancellationRequested)
            {
                var events = await client.GetEvents(await _context.GetRybezhEventId(_url, token), token);

                var internalEvents = events.ToInternalEvents();
                if (internalEvents.Events.Count > 0)
                {
                    // The highest IdEvent is saved before yielding, so the next request starts
                    // after it. For events 41, 43 and 42, the stored id becomes 43.
                    await _context.UpdateRybezhEventId(_url,
                        internalEvents.Events.OrderBy(x => x.IdEvent).Last().IdEvent, token);
                    yield return internalEvents;
                }

                // A state snapshot is yielded on every pass, even when no events arrived.
                var states = await GetStates(token);
                yield return states;

                // Cancelling the token during this delay throws instead of ending the loop
                // quietly.
                await Task.Delay(500, token);
            }
        }
        finally
        {
            client?.Dispose();
        }
    }

    /// <summary>
    /// Clients are created and disposed per call, so nothing is held here.
    /// </summary>
    public void Dispose()
    {
    }
}
