/*
 * Wraps a Vault client and a repository as the driver's API for logging in, pinging, sending
 * device commands, streaming the configuration tree, fetching each device's initial state and
 * polling for new events. GetConfiguration maps controllers and their access points, inputs and
 * outputs to units with AutoMapper and yields each unit with its parent's Uid, always emitting a
 * controller before its children. Poll keeps its event cursor in the repository, keyed by the root
 * node's ip_server setting, and reads it again on every pass. Dispose sets a flag that ends a
 * running Poll loop, then logs the client out and disposes it.
 */
using AutoMapper;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System.Runtime.CompilerServices;
using System.Text.Json;
using dralaria.driver.vault.module.consts;
using dralaria.driver.vault.service;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;

namespace dralaria.driver.vault.module.api;

public class VaultApi : IVaultApi, IDisposable
{
    private readonly ILogger<VaultApi> _logger;
    /// <summary>
    /// Set only by Dispose and checked at the top of each Poll pass, so a running loop stops on its
    /// next iteration.
    /// </summary>
    private bool _isDisposed;
    private readonly IMapper             _mapper;
    private readonly IVaultRepository    _repository;
    private readonly IVaultClient        _client;

    public VaultApi(ILogger<VaultApi> logger, IMapper mapper, IVaultClient client, IVaultRepository repository)
    {
        _mapper = mapper;
        _logger = logger;
        _client = client;
        _repository = repository;
    }

    /// <summary>
    /// Attempts to login at the specified url based on the supplied user, pass and grantType
    /// </summary>
    public async ValueTask<bool> Login(string url, string login, string pass, string grantType, CancellationToken token)
    {
        _logger.LogInformation(VaultConsts.LogId, "Attempting to login with user {User}", login);
        _client.SetCustomerInfo("1", "1");
        return await _client.Login(url, login, pass, grantType, token);
    }

    public async ValueTask<bool> Ping(CancellationToken token)
    {
        return await _client.PingAsync(token);
    }

    /// <summary>
    /// Will actuate one Vault device based on deviceId and operation provided.
    /// </summary>
    /// <param name="entityId">The ID of the device to be actuated</param>
    /// <param name="actionId">The operation to be requested</param>
    /// <param name="duration">The duration when sending a timed state change to the given device.</param>
    public ValueTask<bool> SendCommand(int entityId, int entityType, int actionId, int duration, CancellationToken token)
    {
        _logger.LogInformation(VaultConsts.LogId, "Sending command to deviceId {DeviceId}, operation {Operation}", entityId, actionId);
        // The client's ValueTask is returned without awaiting it, so any failure surfaces when the
        // caller awaits the result.
        return _client.ControlDevice(entityId, entityType, actionId, duration, token);
    }

    public async IAsyncEnumerable<(string, IUnit)> GetConfiguration(IUnit root, [EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogInformation(VaultConsts.LogId, "Starting Vault configuration download...");

        var controllers = await _client.GetAllControllers(token);
        // An empty controller list ends the stream without yielding anything.
        if (!controllers.Any())
        {
            _logger.LogWarning(VaultConsts.LogId, "No controllers found in the system.");
            yield break;
        }

        _logger.LogInformation(VaultConsts.LogId, "Found {Count} controllers. Now fetching their child devices...", controllers.Count);

        foreach (var controllerDto in controllers)
        {
            // Cancellation is checked only between controllers; the awaited client calls inside
            // each iteration receive the token themselves.
            if (token.IsCancellationRequested)
            {
                yield break;
            }

            var controllerUnit = _mapper.Map<IUnit>(controllerDto, opts => opts.Items["parent"] = root);

            // A controller that fails to map is skipped together with all its children, because
            // their lists are fetched only after this check.
            if (controllerUnit == null!)
            {
                _logger.LogWarning(VaultConsts.LogId, "Failed to map ControllerDto (ID: {Id})", controllerDto.Id);
                continue;
            }

            // The controller is yielded before its children, so a consumer can attach it before
            // any child that names controllerUnit.Uid as its parent.
            yield return (root.Uid, controllerUnit);

            // The three lists are fetched one after another for each controller.
            var accessPoints = await _client.GetAccessPointsForController(controllerDto.Id, token);
            var inputs = await _client.GetInputsForController(controllerDto.Id, token);
            var outputs = await _client.GetOutputsForController(controllerDto.Id, token);

            foreach (var apDto in accessPoints)
            {
                // Access points, inputs and outputs all map to IUnit, so the internalType item is
                // what tells the mapping which kind of unit it is building.
                var apUnit = _mapper.Map<IUnit>(apDto, opts => {
                    opts.Items["parent"] = controllerUnit;
                    opts.Items["internalType"] = "VAULT_ACCESS_POINT";
                });

                if (apUnit == null!)
                {
                    continue;
                }

                yield return (controllerUnit.Uid, apUnit);
            }

            foreach (var inputDto in inputs)
            {
                var inputUnit = _mapper.Map<IUnit>(inputDto, opts => {
                    opts.Items["parent"] = controllerUnit;
                    opts.Items["internalType"] = "VAULT_INPUT";
                });
                if (inputUnit == null!)
                {
                    continue;
                }
                yield return (controllerUnit.Uid, inputUnit);
            }

            foreach (var outputDto in outputs)
            {
                var outputUnit = _mapper.Map<IUnit>(outputDto, opts => {
                    opts.Items["parent"] = controllerUnit;
                    opts.Items["internalType"] = "VAULT_OUTPUT";
                });
                if (outputUnit == null!)
                {
                    continue;
                }
                yield return (controllerUnit.Uid, outputUnit);
            }
        }

        _logger.LogInformation(VaultConsts.LogId, "Vault configuration download finished.");
    }

    public async IAsyncEnumerable<DeviceLogEvent> FetchInitialStateEvents(IUnit root, [EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogInformation(VaultConsts.LogId, "Starting fetch of initial states for all devices...");

        var allDevices = root.GetNodes();

        foreach (var device in allDevices)
        {
            if (token.IsCancellationRequested)
            {
                yield break;
            }

            // A node without an id_device setting reads as -1 and is skipped, so only nodes that
            // carry a device id are queried.
            var deviceId = device.Settings.Get("id_device", -1);

            if (deviceId == -1)
            {
                continue;
            }

            // The client receives the event types allowed for this node's internal type, and one
            // event per device is yielded, in node order.
            var supportedEvents = VaultStateEvents.GetAllowedFor(device.InternalType).ToArray();
            var lastEvent = await _client.GetLastEventState(deviceId, token, supportedEvents);
            yield return lastEvent;
        }
        _logger.LogInformation(VaultConsts.LogId, "Initial states fetch completed.");
    }

    public async IAsyncEnumerable<List<DeviceLogEvent>> Poll(IUnit node, IStringLocalizer localizer, [EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogInformation(VaultConsts.LogId, "Polling for Vault events has started.");

        // Only a RootNode<IVaultApi> carries the ip_server setting that keys the stored cursor.
        if (node is not RootNode<IVaultApi> rootNode)
        {
            _logger.LogError(VaultConsts.LogId, "Polling cannot start: root node is not of the correct type.");
            yield break;
        }

        var connectionString = rootNode.Settings.Get("ip_server", string.Empty);
        if (string.IsNullOrEmpty(connectionString))
        {
            _logger.LogError(VaultConsts.LogId, "Polling cannot start: 'ip_server' is not configured in root node settings.");
            yield break;
        }
        
        while (!token.IsCancellationRequested)
        {
            if (_isDisposed)
            {
                _logger.LogWarning(VaultConsts.LogId, "Poll exited: client is disposed.");
                yield break;
            }

            // The cursor is read from the repository on every pass rather than held in memory.
            var lastKnownId = await _repository.GetVaultEventId(connectionString, token);
            // Passes 10 as the batch argument.
            var newEvents = await _client.GetEventsBatch(lastKnownId, 10, token);

            if (newEvents.Count > 0)
            {
                // The cursor moves to the highest id in the batch before the batch is yielded, so
                // it is saved even if the consumer stops early; for ids 41, 42 and 43 the stored
                // value becomes 43.
                await _repository.UpdateVaultEventId(connectionString, newEvents.Max(a => a.Id), token);
                yield return newEvents;
            }

            // The loop waits 100 ms after every pass, even after a full batch. If the token is
            // cancelled during this wait, Task.Delay throws, so the closing log line runs only
            // when the loop condition sees the cancellation.
            await Task.Delay(100, token);
        }

        _logger.LogInformation(VaultConsts.LogId, "Polling for Vault events has stopped.");
    }

    public void Dispose()
    {
        // Repeated calls return here, so the client is logged out and disposed only once.
        if (_isDisposed)
        {
            return;
        }
        _isDisposed = true;
        _client.Logout();
        _client.Dispose();
    }
}
