/*
 * Wraps a Protege client and a repository of event positions behind one API that can log in,
 * discover the device tree, poll for events and states, and send control commands.
 * GetConfiguration walks sites, then controllers, then five device types, and turns each raw
 * client result into units with AutoMapper, passing the parent unit through the mapping options.
 * Poll walks an already built unit tree of controllers, devices and their children. For each
 * controller it reads the last stored event id from the repository and writes back a new one after
 * every non-empty batch. Dispose logs out and disposes the client once, and a running Poll stops
 * when it sees the disposed flag.
 */
using System.Runtime.CompilerServices;
using AutoMapper;
using dralaria.driver.protege.module.consts;
using dralaria.driver.protege.module.service;
using dralaria.driver.protege.service;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.protege.module.api;

public class ProtegeApi : IProtegeApi, IDisposable
{
    private readonly ILogger<ProtegeApi> _logger;
    private readonly IMapper _mapper;

    /// <summary>
    ///     Login
    /// </summary>
    private string _login;

    /// <summary>
    ///     Password
    /// </summary>
    private string _password;

    /// <summary>
    ///     The repository
    /// </summary>
    private readonly IProtegeRepository _repository;

    /// <summary>
    ///     Url
    /// </summary>
    private string _url;

    /// <summary>
    /// Set by Dispose; it keeps Dispose from running twice and makes Poll leave on its next pass
    /// through the loop.
    /// </summary>
    private bool _isDisposed;

    /// <summary>
    ///     The client
    /// </summary>
    private readonly IProtegeClient _client;

    /// <summary>
    ///     The constructor
    /// </summary>
    /// <param name="logger">logger</param>
    /// <param name="mapper">mapper</param>
    /// <param name="client">protege client</param>
    /// <param name="repository">repository</param>
    public ProtegeApi(ILogger<ProtegeApi> logger, IMapper mapper, IProtegeClient client, IProtegeRepository repository)
    {
        _mapper = mapper;
        _logger = logger;
        _client = client;
        _repository = repository;
    }

    /// <summary>
    ///     Login
    /// </summary>
    /// <param name="url">Url</param>
    /// <param name="login">Login</param>
    /// <param name="pass">Password</param>
    /// <param name="token">Cancellation Token</param>
    /// <returns>True/False</returns>
    public async ValueTask<bool> Login(string url, string login, string pass, CancellationToken token)
    {
        _logger.LogInformation(ProtegeConsts.LogId, "Attempting to login with user {User}", login);
        try
        {
            // The client login is synchronous and nothing in this method is awaited, so the
            // returned ValueTask is already complete.
            if (!_client.Login(url, login, pass))
            {
                _logger.LogWarning(ProtegeConsts.LogId, "Login failed for user {User}", login);
                return false;
            }
        }
        catch (Exception)
        {
            // Any exception from the client becomes false, so callers see a thrown error the same
            // way as a rejected login; only the log tells them apart, and the exception object is
            // not logged.
            _logger.LogError(ProtegeConsts.LogId, "Exception occurred during login for user {User}", login);
            return false;
        }
        _logger.LogInformation(ProtegeConsts.LogId, "Login succeeded for user {User}", login);

        return true;
    }


    /// <summary>
    ///     Get configuration
    /// </summary>
    /// <param name="root">Root unit</param>
    /// <param name="token">Token</param>
    /// <returns>Units sequence</returns>
    public async IAsyncEnumerable<(string, IUnit)> GetConfiguration(IUnit root,
        [EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogInformation(ProtegeConsts.LogId, "Get configuration");

        // Each controller gets one client call per entry, and its children come out in this order:
        // inputs, outputs, doors, areas, trouble inputs.
        var deviceTypes = new DeviceTypeTable[]
        {
            DeviceTypeTable.PROTEGE_INPUT,
            DeviceTypeTable.PROTEGE_OUTPUT,
            DeviceTypeTable.PROTEGE_DOOR,
            DeviceTypeTable.PROTEGE_AREA,
            DeviceTypeTable.PROTEGE_TROUBLE_INPUT
        };
        // All units are collected before the first is yielded, so every client request finishes
        // before the consumer sees any result, and each parent always comes before its children.
        var units = new List<(string, IUnit)>();
        // Sites are requested with id 0, and root is passed as "parent" in the mapping items so
        // each mapped site can refer to it.
        foreach (var site in _mapper.Map<IEnumerable<IUnit>>(await _client.GetConfiguration(DeviceTypeTable.PROTEGE_SITE, 0, token), opt => { opt.Items["parent"] = root; }))
        {
            units.Add((root.Uid, site));

            // A site without an "id_device" setting makes the client look up controllers with id
            // 999.
            foreach (var controller in _mapper.Map<IEnumerable<IUnit>>(
                         await _client.GetConfiguration(DeviceTypeTable.PROTEGE_CONTROLLER,
                             site.Settings.Get<int>("id_device", 999), token), opt => { opt.Items["parent"] = site; }))
            {
                units.Add((site.Uid, controller));

                foreach (var deviceType in deviceTypes)
                {
                    foreach (var device in _mapper.Map<IEnumerable<IUnit>>(
                                 await _client.GetConfiguration(deviceType,
                                     controller.Settings.Get<int>("id_device", 999), token),
                                 opt => { opt.Items["parent"] = controller; }))
                    {
                        units.Add((controller.Uid, device));
                    }
                }
            }
        }
        // Each pair is the parent's Uid followed by the unit, e.g. (root.Uid, site) or
        // (controller.Uid, door).
        foreach (var (uidParent, unit) in units)
        {
            yield return (uidParent, unit);
        }
    }

    /// <summary>
    ///     Disposing
    /// </summary>
    public void Dispose()
    {
        // A second call returns here without logging out or disposing the client again.
        if (_isDisposed) return;
        _isDisposed = true;

        _client.Logout();
        _client.Dispose();
    }


    /// <summary>
    ///     Poll
    /// </summary>
    /// <param name="node">Node</param>
    /// <param name="token">Token</param>
    /// <returns>Sequence of changes</returns>
    public async IAsyncEnumerable<object> Poll(IUnit node, IStringLocalizer localizer,
        [EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogDebug(ProtegeConsts.LogId, "Poll has been started");
        // Cancellation is checked only here; a cancel during Task.Delay throws instead, and then
        // "Polling ended" is not logged.
        while (!token.IsCancellationRequested)
        {
            if (_isDisposed)
            {
                _logger.LogWarning(ProtegeConsts.LogId, "Poll exited early due to disposed client.");
                yield break;
            }

            // The node must implement INode<IUnit> or the cast throws, and its direct children are
            // treated as controllers.
            using var children = ((INode<IUnit>)node).GetChildren().GetEnumerator();
            while (children.MoveNext())
            {
                var controller = children.Current;
                // The repository is keyed by "id_device" as a string, defaulting to "-1", while
                // the client takes the same setting as an int.
                var protegeEventId = await _repository.GetProtegeEventId(controller.Settings.Get<string>("id_device", "-1"), token);
                var protegeEvents = await _client.GetEvents(controller.Settings.Get<int>("id_device", -1), protegeEventId, token);
                // Empty batches are neither stored nor yielded. Otherwise the EventID of the first
                // entry is saved and becomes the starting id for the next pass.
                if (protegeEvents.EventReportData.Count > 0)
                {
                    // Update on database setiap poll berhasil
                    await _repository.UpdateProtegeEventId(controller.Settings.Get<string>("id_device", "-1"), protegeEvents.EventReportData.First().EventID, token);

                    yield return protegeEvents;
                }
                using var devices = ((INode<IUnit>)controller).GetChildren().GetEnumerator();
                while (devices.MoveNext())
                {
                    var device = devices.Current;
                    // Children of each device are read one by one. Controller id, device id, and
                    // the unit's type_device and id_device select the state, which is yielded on
                    // every pass whether or not it changed.
                    using var trouble = ((INode<IUnit>)device).GetChildren().GetEnumerator();
                    while (trouble.MoveNext())
                    {
                        var unit = trouble.Current;
                        // Read
                        var status = await _client.GetState(
                            controller.Settings.Get<int>("id_device", -1),
                            device.Settings.Get<int>("id_device", -1),
                            unit.Settings.Get<int>("type_device", -1),
                            unit.Settings.Get<int>("id_device", -1),
                            token);

                        yield return status;
                    }
                }
            }
            // A 100 ms pause between full passes over the tree.
            await Task.Delay(100, token);
        }
        _logger.LogDebug(ProtegeConsts.LogId, "Polling ended");
    }

    public async ValueTask<bool> SendCommand(
      long siteId,
      long controllerId,
      long controlType,
      long deviceId,
      int controlOperation,
      CancellationToken token,
      params long[] settings)
    {
        _logger.LogInformation(ProtegeConsts.LogId, "SendCommand");
        // When no settings are given, a single zero is sent, so the client always receives at
        // least one value.
        if (settings.Length == 0)
        {
            settings = new long[1];
        }
        return await _client.ControlDevice(siteId, controllerId, controlType, deviceId, controlOperation, token, settings);
    }

    /// <summary>
    /// Forwards to the client's ping without logging.
    /// </summary>
    public async ValueTask<bool> Ping()
    {
        return await _client.PingAsync();
    }
}
