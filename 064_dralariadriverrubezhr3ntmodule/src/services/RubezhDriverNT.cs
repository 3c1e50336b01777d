/*
 * Runs a driver for a Rubezh R3 NT device on top of the generic Driver base. PostInitialize keeps
 * a reconnect loop going: it creates an API through the factory, publishes connection and state
 * messages, and then forwards what the API streams onto the root's data bus. DownloadConfiguration
 * yields the root unit, then a unit tree built from the device configuration. PerformAction and
 * DownloadConfiguration read root.DeviceLogic and throw a CoreException when it is null, so they
 * depend on an API having been set up. UpdateSettings restarts the loop when connection settings
 * on the root change.
 */
using System.Runtime.CompilerServices;
using dralaria.driver.rubezh_r3_nt.module.api;
using dralaria.driver.rubezh_r3_nt.module.api.models;
using dralaria.driver.rubezh_r3_nt.module.extensions;
using dralaria.driver.rubezh_r3_nt.module.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.server.exceptions;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_r3_nt.module.services;

internal class RubezhDriverNT(
    ILogger<RubezhDriverNT> logger,
    IMediator mediator,
    IStringLocalizer<RubezhDriverNT> stringLocalizer,
    IRubezhApiFactory apiFactory) : Driver<IRubezhNTApi>(logger, mediator, stringLocalizer)
{
    private readonly IRubezhApiFactory _apiFactory = apiFactory;

    public override string Brand => DriverConstants.BRAND;

    public override string Model => DriverConstants.MODEL;

    public override string Version => DriverConstants.VERSION;

    public override string AsmName => DriverConstants.ASM;

    /// <summary>
    ///     Уникальное имя сервиса поставщика для маршрутизации запросов
    /// </summary>
    public override string ServiceOwner => DriverConstants.OWNER;

    /// <summary>
    ///     Этап завершения инициализации драйвера
    /// </summary>
    protected override async ValueTask PostInitialize(RootNode<IRubezhNTApi> root, CancellationToken token)
    {
        Logger.LogInformation(DriverConstants.LogID, "Start of PostInitialize");
        // Initial states go out before any connection attempt, so consumers have a baseline even
        // if the device is never reached.
        await root.DataBus.Write(root.GetInitialStates(Localizer), token);

        // Получение параметров подключения
        var connectionSettings = DriverConstants.GetConnectionSettings(root);

        // Holds the failure from the current pass. A cancellation leaves it null. It is cleared
        // after the delay, so one failure never carries into the next pass.
        Exception exception = null;

        while (true)
        {
            token.ThrowIfCancellationRequested();

            // The API's using scope is this try block, so each pass disposes its API before the
            // next pass creates a new one.
            try
            {
                // Создание API через фабрику (фабрика возвращает полностью инициализированный API)
                using var api = await _apiFactory.CreateApi(connectionSettings, token);

                // Установка API в RootNode для использования в других частях драйвера
                await root.SetupApi(api);
                Logger.LogDebug(DriverConstants.LogID, "API successfully created and initialized");

                // Работаем до возникновения исключения или отмены задачи
                if (root.GetConnectionState(Localizer, true))
                {
                    // The CONNECTED event and the current states are written only when
                    // GetConnectionState with true returns true.
                    await root.DataBus.Write(
                        root.CreateEvent(DriverConstants.CONNECTED, Localizer[DriverConstants.CONNECTED.ToLower()]), token);
                    await root.DataBus.Write(root.ListCurrentStates, token);
                }

                // Process yields items until it ends, throws or is cancelled. If it ends normally,
                // the loop starts a new connection at once with no delay, because exception stays
                // null.
                var processor = api.Process(token);
                await using var enumerator = processor.GetAsyncEnumerator();

                while (await enumerator.MoveNextAsync())
                {
                    var item = enumerator.Current;

                    // Only state and event responses become messages. Any other item type maps to
                    // null and is not written.
                    IIxrarenModel message = item switch
                    {
                        GetStateResponses states => root.GetStates(states, Localizer),
                        GetEventResponse e => root.GetEvents(e, Localizer),
                        _ => null
                    };

                    switch (message)
                    {
                        // Each active state whose Uid resolves to a node also produces an event on
                        // that node. These events are written before the state envelope itself.
                        case IStates stateEnvelope:
                            foreach (var state in stateEnvelope.StatesCollection.Where(x => x.IsActive))
                                if (root.GetNode(state.Uid) is { } unit)
                                    await root.DataBus.Write(unit.CreateEvent(state.State, state.FriendlyName), token);
                            break;
                    }

                    if (message is { } model) await root.DataBus.Write(model, token);
                }
            }
            catch (OperationCanceledException e)
            {
                Logger.LogTrace(DriverConstants.LogID, e, "Token canceled");
            }
            catch (Exception e)
            {
                exception = e;
            }

            // On cancellation, exception is null, so the loop continues and
            // ThrowIfCancellationRequested at the top ends the method.
            if (exception == null) continue;
            // The disconnect path runs only when GetConnectionState with false returns true. It
            // then writes the current states, a DISCONNECTED event, and initial states for each
            // child.
            if (root.GetConnectionState(Localizer, false))
            {
                Logger.LogError(DriverConstants.LogID, exception, "Error occured");
                await root.DataBus.Write(root.ListCurrentStates, token);
                await root.DataBus.Write(
                    root.CreateEvent(DriverConstants.DISCONNECTED, Localizer[DriverConstants.DISCONNECTED.ToLower()]), token);
                foreach (var child in root.GetChildren())
                    await root.DataBus.Write(child.GetInitialStates(Localizer), token);
            }

            // The wait observes the token, so a cancellation during the five-second pause ends the
            // method with an exception.
            await Task.Delay(TimeSpan.FromSeconds(5), token);
            exception = null;
        }
    }

    /// <summary>
    ///     Метод для обработки конфигурации модуля. Загрузка конфигурации.
    /// </summary>
    protected override async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(
        RootNode<IRubezhNTApi> root, IUnit unit, [EnumeratorCancellation] CancellationToken token)
    {
        Logger.LogInformation(DriverConstants.LogID, "Start of DownloadConfiguration");

        IRubezhNTApi api = root.DeviceLogic ??
                           throw new CoreException("Service is not initialized", CoreError.InternalServerError);

        Logger.LogTrace(DriverConstants.LogID, "Yielding root unit with UID: {RootUid}", root.Uid);
        // The root is yielded first with an empty parent path, so a consumer receives it before
        // any unit that names it as parent.
        yield return ("", root);

        var devices = await api.GetConfiguration(token);

        await foreach (var (parentPath, rootNode) in CreateUnitFromInternalConfiguration(root, devices))
        {
            Logger.LogInformation(DriverConstants.LogID, "Yielding unit with UID: {UnitUid}, Owner UID: {OwnerUid}",
                rootNode.Uid, root.Uid);
            yield return (parentPath, rootNode);
        }
    }

    /// <summary>
    /// Works recursively. Each device's children are built and attached with AddChild before the
    /// device itself is yielded. The caller therefore receives only the direct children of the
    /// given parent, with deeper units carried inside them.
    /// </summary>
    private async IAsyncEnumerable<(string ParentPath, IUnit Unit)> CreateUnitFromInternalConfiguration(
        IUnit parent,
        IEnumerable<InternalDevice> devices)
    {
        // Count() enumerates devices once before the loop walks them again.
        Logger.LogInformation(DriverConstants.LogID, "Processing {DeviceCount} devices", devices.Count());

        foreach (var device in devices)
        {
            Logger.LogDebug(DriverConstants.LogID, "Processing device: Name={DeviceName}", device.Name);

            // The device Guid is stored under PARAM_GUID, and PerformAction later reads it from
            // the unit settings to address the area.
            var overrideSettings = new Dictionary<string, object>
            {
                { DriverConstants.PARAM_GUID, device.Guid }
            };

            var rootNode = await ConstructUnit(parent.Uid, device.InternalType, device.Name,
                overrideSettings, parent);

            await foreach (var (_, subUnit) in CreateUnitFromInternalConfiguration(rootNode, device.Children))
                ((IMutableNode<IUnit>)rootNode).AddChild(subUnit);

            yield return (parent.Uid, rootNode);

            Logger.LogInformation(DriverConstants.LogID, "Unit created: UID={UnitUid}, ParentUID={ParentUid}",
                rootNode.Uid, parent.Uid);
        }
    }

    protected override async Task<IMessage> PerformAction(RootNode<IRubezhNTApi> root, IUnit unit,
        IAction action, CancellationToken token)
    {
        Logger.LogInformation(DriverConstants.LogID, "Start of PerformAction");
        var api = root.DeviceLogic ??
                  throw new CoreException("Service is not initialized", CoreError.InternalServerError);


        // Only area units asked to enable or disable region guard reach the API. Every other
        // combination falls through to the not-supported sys-info event.
        if (unit.InternalType is DriverConstants.TYPE_AX_RUBEZH_R3_NT_AREA && action.Id is DriverConstants.ACTION_ENABLE_REGION_GUARD or DriverConstants.ACTION_DISABLE_REGION_GUARD
           )
            switch (unit.InternalType)
            {
                case DriverConstants.TYPE_AX_RUBEZH_R3_NT_AREA:
                    // A missing PARAM_GUID yields an empty string, which is passed to the API
                    // unchanged.
                    var guidRegion = unit.Settings.Get(DriverConstants.PARAM_GUID, string.Empty);

                    var resultRegion = await api.GetRegionCommand(action.Id, guidRegion, token);

                    // An empty or null Message counts as success. Any text selects the
                    // not-completed message. Both messages embed the localized action name.
                    var messageRegion = string.IsNullOrEmpty(resultRegion.Message)
                        ? Localizer[DriverConstants.ACTION_COMPLETED.ToLower(), Localizer[action.Id.ToLower()]]
                        : Localizer[DriverConstants.ACTION_NOT_COMPLETED.ToLower(), Localizer[action.Id.ToLower()]];

                    return root.CreateSysInfoEvent(Localizer, messageRegion);
                default:
                    throw new NotSupportedException($"Unknown command: {action.Id}");
            }


        return root.CreateSysInfoEvent(Localizer, Localizer[DriverConstants.NOT_SUPPORTED_ACTION.ToLower()]);
    }

    protected override Task UpdateSettings(RootNode<IRubezhNTApi> root, IUnit node, ISettings settings,
        IDictionary<string, (object oldVal, object newVal)> changes, CancellationToken token)
    {
        // Reference comparison: only changes to the root node itself are considered.
        if (root == node)
            if (changes.Keys.Any(x => x is DriverConstants.PARAM_ADDRESS or DriverConstants.PARAM_PORT or DriverConstants.PARAM_USERNAME or DriverConstants.PARAM_PASSWORD or DriverConstants.PARAM_USE_SSL or DriverConstants.PARAM_GUID))
            {
                Logger.LogInformation(DriverConstants.LogID, "Start of UpdateSettings");
                // The running loop is cancelled, then PostInitialize is started again with
                // root.Token and not awaited. UpdateSettings therefore completes at once while the
                // new loop runs on.
                root.CancelTask();

                PostInitialize(root, root.Token);
            }

        return Task.CompletedTask;
    }
}
