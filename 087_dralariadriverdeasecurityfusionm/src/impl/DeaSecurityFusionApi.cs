/*
 * Runs one session of the map library for a platform root. StartAsync maps the root's units into a
 * FusionRoot, initialises the library with its net-client settings, registers every controller and
 * starts a background poller. The FusionRoot's state changes and events are written to the root's
 * data bus, fire-and-forget. UpdateSettings rebuilds the FusionRoot and restarts polling,
 * DownloadConfiguration adds the library's tree as units, and ExecuteCommand runs actions on
 * inputs and lines. StartAsync must run first, because polling and events need its root and run
 * token.
 */
using System.Runtime.CompilerServices;
using dralaria.driver.dea_security_fusion.module.consts;
using dralaria.driver.dea_security_fusion.module.impl.DeaMap;
using dralaria.driver.dea_security_fusion.module.impl.Entities;
using dralaria.driver.dea_security_fusion.module.impl.Factories;
using dralaria.driver.dea_security_fusion.module.impl.Helpers.Interfaces;
using dralaria.driver.dea_security_fusion.module.impl.Managers.Interfaces;
using dralaria.driver.dea_security_fusion.module.impl.Services.Interfaces;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.dea_security_fusion.module.impl;

/// <summary>
/// Bridges the map library and the platform: maps the root node to a FusionRoot, registers its
/// controllers with the library, polls their states and runs the inputs' and lines' commands.
/// </summary>
public class DeaSecurityFusionApi : IAsyncDisposable, IDisposable
{
    private readonly ILogger _logger;
    private readonly IStringLocalizer _localizer;
    private readonly IFactory _factory;
    private readonly IMediator _mediator;
    private readonly IServiceProvider _container;
    private readonly IDeaMapHandler _deaMap;
    private readonly IFusionRootHelper _rootHelper;
    private readonly IUnitHelper _unitHelper;
    private readonly IServiceFactory _serviceFactory;
    private RootNode<DeaSecurityFusionApi>? _root;
    /// <summary>
    /// MapRoot replaces this object instead of editing it, apart from IsConnected. Pollers and
    /// commands use whichever instance is current when they start.
    /// </summary>
    private FusionRoot _fusionRoot = new();
    private CancellationTokenSource? _runCts;
    private CancellationTokenSource? _pollCts;
    private bool _isDisposed;

    public DeaSecurityFusionApi(ILogger<DeaSecurityFusionApi> logger, IStringLocalizer localizer, IFactory factory, IMediator mediator)
    {
        _logger = logger;
        _localizer = localizer;
        _factory = factory;
        _mediator = mediator;
        // Services come from a container this class builds itself, not from the caller's. A null
        // from Configure stops construction.
        _container = new DeaFusionContainer().Configure(logger, localizer) ?? throw new InvalidOperationException("Container is not configured");
        _deaMap = _container.GetRequiredService<IDeaMapHandler>();
        _rootHelper = _container.GetRequiredService<IFusionRootHelper>();
        _unitHelper = _container.GetRequiredService<IUnitHelper>();
        _serviceFactory = _container.GetRequiredService<IServiceFactory>();
    }

    public ValueTask StartAsync(RootNode<DeaSecurityFusionApi> root, CancellationToken token)
    {
        ObjectDisposedException.ThrowIf(_isDisposed, this);
        _root = root;
        // Linked to the caller's token, so either that cancellation or Dispose stops every poller
        // linked beneath it.
        _runCts = CancellationTokenSource.CreateLinkedTokenSource(token);
        // Mapping comes first because Init reads the port, name and password from the mapped
        // FusionRoot.
        MapRoot();
        var result = _deaMap.Init(_fusionRoot.DeaMapNetClientPort, _fusionRoot.DeaMapNetClientName, _fusionRoot.DeaMapNetClientPassword);
        if (result != DeaMapConsts.DEA_MAP_OPOK && result != DeaMapConsts.DEA_MAP_INIT_ALREADYDONE)
        {
            _logger.LogError($"DeaMapInit error: {result}");
        }
        // INIT_ALREADYDONE also counts as connected, so a library that is already initialised is
        // used as it is.
        _fusionRoot.IsConnected = result is DeaMapConsts.DEA_MAP_OPOK or DeaMapConsts.DEA_MAP_INIT_ALREADYDONE;
        var controllerDeaMap = _container.GetRequiredService<IControllerDeaMap>();
        foreach (var controller in _fusionRoot.Controllers)
        {
            controllerDeaMap.AddControllerToDeaMap(controller);
        }
        StartPolling();
        return ValueTask.CompletedTask;
    }

    /// <summary>
    /// One poller runs at a time, over the current objects: the library's signals go to it alone.
    /// </summary>
    private void StartPolling()
    {
        // The previous poller is cancelled before a new one starts. The null-forgiving _runCts
        // means StartAsync must already have run.
        _pollCts?.Cancel();
        _pollCts = CancellationTokenSource.CreateLinkedTokenSource(_runCts!.Token);
        // Captured into locals so that a later MapRoot swapping _fusionRoot does not change the
        // root this poller walks.
        var (polling, fusionRoot, token) = (_container.GetRequiredService<IStatePollingManager>(), _fusionRoot, _pollCts.Token);
        _ = Task.Run(() => polling.StartPollingAsync(fusionRoot, token), token);
    }

    private void MapRoot()
    {
        var fusionRoot = new FusionRoot();
        // The handlers discard the returned tasks, which is why SendStateAsync catches and logs
        // its own exceptions.
        fusionRoot.StateChanged += sender => _ = SendStateAsync(sender);
        fusionRoot.EventOccured += e => _ = SendEventAsync(e.Item1, e.Item2, e.Item3);
        // IsConnected is carried over because Init runs only in StartAsync, not on each remap.
        fusionRoot.IsConnected = _fusionRoot.IsConnected;
        _rootHelper.MapRootNodeToFusionRoot(fusionRoot, _root!);
        _fusionRoot = fusionRoot;
    }

    private async ValueTask SendStateAsync(DeviceBase sender)
    {
        try
        {
            var unit = _root == null ? null : _unitHelper.FindUnitById(_root, sender.Id);
            if (unit == null) return;
            foreach (var (state, isActive) in sender.GetCurrentStatesDictionary())
            {
                var comments = _localizer[state.ToLower()].Value;
                // An event is written only when Update returns true for a state that is now
                // active, so clearing a state writes no event.
                if (unit.ListCurrentStates.Update(_factory.CreateState(state, isActive, comments, sender.Id, "")) && isActive)
                {
                    await _root!.DataBus.Write(_factory.CreateEvent(state, comments, sender.Id, "", sender.AxxonOneName));
                }
            }
            // The whole state list is written after every call, even when no state changed.
            await _root!.DataBus.Write(unit.ListCurrentStates);
        }
        catch (Exception e)
        {
            _logger.LogError($"SendStateAsync error: {e.Message} || {e.InnerException}");
        }
    }

    private async ValueTask SendEventAsync(DeviceBase sender, string eventId, string description)
    {
        if (_root == null) return;
        await _root.DataBus.Write(_factory.CreateEvent(eventId, _localizer[eventId.ToLower()].Value, sender.Id, description, sender.AxxonOneName));
    }

    /// <summary>
    /// Yields the root, then the units of the tree that it does not hold yet, each after its parent.
    /// </summary>
    public async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(RootNode<DeaSecurityFusionApi> root)
    {
        var nameFormat = root.Settings.Get(RootProperties.CustomNameFormat, string.Empty);
        var nameHelper = _container.GetRequiredService<ICustomNameHelper>();
        var tree = _container.GetRequiredService<IDownloadConfigurationManager>().GetTreeConfiguration(_fusionRoot);
        yield return (string.Empty, root);
        // Top-level tree nodes stand for the root itself, so the breadth-first walk starts from
        // their children, each paired with the root as parent.
        var pending = new Queue<(IUnit parent, ConfigurationTreeNode node)>(tree.SelectMany(x => x.Children!).Select(x => ((IUnit)root, x)));
        while (pending.TryDequeue(out var item))
        {
            // An existing unit matches by type and device_number setting. A unit without that
            // setting reads -1 and matches only a node numbered -1.
            var unit = item.parent.GetChildren().FirstOrDefault(x => x.InternalType == item.node.Type
                && x.Settings.Get("device_number", -1) == item.node.DeviceNumber);
            if (unit == null)
            {
                var name = nameHelper.CreateCustomName($"{item.node.DeviceNumber}", item.node.Name, item.node.Type, nameFormat);
                unit = await _unitHelper.ConstructUnitAsync(item.parent, item.node.Type!, name, item.node.Settings!, _mediator, ObjectsConsts.ROOT);
                // A unit that cannot be built is skipped together with its whole subtree.
                if (unit == null) continue;
                yield return (item.parent.Uid, unit);
            }
            // Children are also queued under units that already existed, with that unit as parent.
            // For example, with Controller 1 present and Input 3 new, only (controller uid, input)
            // is yielded.
            foreach (var child in item.node.Children!)
            {
                pending.Enqueue((unit, child));
            }
        }
    }

    public async Task<IMessage> ExecuteCommand(IUnit unit, IAction action, CancellationToken token)
    {
        var device = _rootHelper.FindObject(_fusionRoot, unit.InternalType, x => x.Id == unit.Uid);
        // Only inputs and lines take actions; any other object, or none found, falls to the
        // throwing arm.
        var result = device switch
        {
            Input input => await _serviceFactory.GetActionService(input).ExecuteCommandAsync(input, action.Id),
            Line line => await _serviceFactory.GetActionService(line).ExecuteCommandAsync(line, action.Id),
            _ => throw new InvalidOperationException($"Unit {unit.Uid} takes no action {action.Id}")
        };
        // The result id is both the event id, with action.Id as its description, and the returned
        // message Id, whose friendly name is localized by its lower-cased form.
        await SendEventAsync(device, result, action.Id);
        return new ActionMessage { Id = result, ModelUID = unit.ModelUID, Settings = unit.Settings, FriendlyName = _localizer[result.ToLower()].Value };
    }

    /// <summary>
    /// Rebuilds the objects from the units; a controller whose settings changed is registered
    /// anew with the library.
    /// </summary>
    public Task UpdateSettings(IUnit node, CancellationToken token)
    {
        // Remapping first means the controller found below already carries its new settings.
        MapRoot();
        if (_rootHelper.FindObject(_fusionRoot, node.InternalType, x => x.Id == node.Uid) is Controller controller)
        {
            _container.GetRequiredService<IControllerDeaMap>().AddControllerToDeaMap(controller);
        }
        StartPolling();
        return Task.CompletedTask;
    }

    public ValueTask DisposeAsync()
    {
        Dispose();
        return ValueTask.CompletedTask;
    }

    public void Dispose()
    {
        if (_isDisposed) return;
        _isDisposed = true;
        // Cancelling the run token also cancels the linked poll token. Each controller is then
        // removed from the library by its device number cast to ushort.
        _runCts?.Cancel();
        foreach (var controller in _fusionRoot.Controllers)
        {
            _deaMap.DeleteServer((ushort)controller.DeviceNumber);
        }
    }
}
