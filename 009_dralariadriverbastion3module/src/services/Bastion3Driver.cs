/*
 * Runs the Bastion-3 driver on top of the generic Driver base. PostInitialize runs one lifecycle
 * per root, and a per-root semaphore keeps these lifecycles from overlapping. Each lifecycle
 * migrates the database, resets the tree state, wires a fresh API into the root and runs it until
 * it stops. DownloadConfiguration reads the device configuration through root.DeviceLogic, which
 * the running API provides. It yields (parent uid, unit) pairs in the order root, hosts,
 * instances, then device trees. PerformAction turns a unit's stored settings into a mapped command
 * and reports the outcome as an event, and UpdateSettings restarts the lifecycle when root
 * settings change.
 */
using System.Collections.Concurrent;
using dralaria.driver.bastion3.module.api;
using dralaria.driver.bastion3.module.protocolmapper;
using dralaria.driver.bastion3.module.services.repository;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Grpc.Core;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.bastion3.module.services;

public class Bastion3Driver : Driver<IBastion3Api>
{
    /// <summary>
    /// One single-slot semaphore per root, so only one lifecycle for a given root holds it at a
    /// time. Entries are added here and are not removed in this class.
    /// </summary>
    private readonly ConcurrentDictionary<RootNode<IBastion3Api>, SemaphoreSlim> _semaphores = new();
    private readonly IServiceProvider _serviceProvider;
    private readonly IMapperFactory _mapperFactory;
    private readonly IFactory _factory;

    public override string Brand => "TwinPro";
    public override string Model => "Bastion-3";
    public override string Version => "1.0.0";
    public override string AsmName => "dralaria.driver.bastion3";
    public override string ServiceOwner => "AX_BASTION3";

    public Bastion3Driver(ILogger<Bastion3Driver> logger, IMediator mediator,
        IStringLocalizer<Bastion3Driver> stringLocalizer, IServiceProvider serviceProvider,
        IMapperFactory mapperFactory, IFactory factory) : base(logger, mediator, stringLocalizer)
    {
        _serviceProvider = serviceProvider;
        _mapperFactory = mapperFactory;
        _factory = factory;
    }

    protected override async ValueTask PostInitialize(RootNode<IBastion3Api> root, CancellationToken token)
    {
        // This id exists only to tie together the log lines of one lifecycle.
        var guid = Guid.NewGuid();
        // Waiting and running both follow the root's token rather than the caller's token.
        var tok = root.Token;
        var sem = _semaphores.GetOrAdd(root, _ => new SemaphoreSlim(1, 1));
        // Wait(0) tries to enter without blocking, and only a busy semaphore leads to the async
        // wait. The wait sits outside the try, so a cancelled wait never releases a slot it did
        // not get.
        if (!sem.Wait(0))
        {
            Logger.LogDebug("Lifecycle {Guid} is waiting for previous lifecycle to complete", guid);
            await sem.WaitAsync(tok);
        }

        try
        {
            var dbFactory = _serviceProvider.GetRequiredService<IDbContextFactory<Bastion3Context>>();
            // The context is created only for migration and is disposed straight away.
            using (var bc = dbFactory.CreateDbContext())
            {
                // Applies pending migrations synchronously before the API starts using the
                // database.
                bc.Database.Migrate();
            }

            // Clears any state left in the tree before the new API starts.
            await Utils.ResetTreeStateAsync(root, root.DataBus, Localizer, _factory, token);

            Logger.LogDebug("Lifecycle {Guid} started", guid);

            // The API is disposed when the try block ends, which is after RunAsync returns and
            // after the final reset.
            using var api = _serviceProvider.GetRequiredService<IBastion3Api>();
            api.Initialize(root);
            await root.SetupApi(api);
            await api.RunAsync(Localizer, tok);

            // Passes CancellationToken.None so the reset still runs after the root token has been
            // cancelled.
            await Utils.ResetTreeStateAsync(root, root.DataBus, Localizer, _factory, CancellationToken.None);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Lifecycle {Guid} error: {ErrorMessage}", guid, ex.Message);
            // Failures are always logged, but an error event goes to the data bus only while the
            // caller's token is still live.
            if (!token.IsCancellationRequested)
            {
                var ev = root.CreateErrorEvent(Localizer, ex.Message, DateTime.UtcNow);
                await root.DataBus.Write(ev, token);
            }

            await Utils.ResetTreeStateAsync(root, root.DataBus, Localizer, _factory, CancellationToken.None);
        }
        finally
        {
            // Releasing in finally lets a waiting lifecycle continue, whether this run ended
            // normally or with an error.
            sem.Release();
            Logger.LogDebug("Lifecycle {Guid} ended", guid);
        }
    }


    protected override async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(
        RootNode<IBastion3Api> root,
        IUnit unit,
        [System.Runtime.CompilerServices.EnumeratorCancellation]
        CancellationToken token)
    {
        // DeviceLogic stays null until an API has been set up. The generic catch below logs that
        // case and rethrows it.
        var logic = root.DeviceLogic;
        Bastion3Config config;
        try
        {
            if (logic == null) throw new InvalidOperationException($"No logic yet");
            config = await logic.LoadConfigAsync(token);
        }
        catch (Grpc.Core.RpcException ex)
        {
            Logger.LogError(ex, "LoadConfigAsync gRPC error: {Detail}", ex.Status.Detail);

            // The gRPC status detail is used as a localizer key. If a non-empty resource exists,
            // the exception is wrapped with the localized text; otherwise the original
            // RpcException is rethrown unchanged.
            var errorKey = ex.Status.Detail;
            var locKey = Localizer[errorKey];

            if (!locKey.ResourceNotFound && !string.IsNullOrEmpty(locKey.Value))
                throw new Exception(locKey.Value, ex);

            throw;
        }
        catch (Exception e)
        {
            Logger.LogError(e, "LoadConfigAsync error");
            throw;
        }


        // A GUID is written only when the setting is missing, cannot be parsed, or is Guid.Empty.
        // A valid existing value is kept.
        if (!Guid.TryParse(root.Settings.Get<string>("bastion3_guid"), out var guidResult) ||
            guidResult == Guid.Empty)
        {
            var newGuid = Guid.NewGuid();
            var guidValue = newGuid.ToString();
            Logger.LogDebug("Assigning GUID for {Uid}: {NewGuid}", root.Uid, guidValue);
            root.Settings.Set("bastion3_guid", guidValue);
        }

        // The root comes first with an empty parent, so every later pair has a parent that has
        // already been emitted.
        yield return (string.Empty, root);


        foreach (var hostConfig in config.Hosts)
        {
            Logger.LogDebug("Creating Host Name=\"{Name}\" (SocketId: {SocketId})", hostConfig.Name,
                hostConfig.SocketId);

            // socket_id is copied from the host into the host unit and into each of its instances.
            var hostProps = new Dictionary<string, object>
            {
                { "socket_id", hostConfig.SocketId }
            };

            var hostUnit = await ConstructUnit(
                root.Uid,
                "AX_BASTION3_HOST",
                hostConfig.Name,
                hostProps,
                root);

            yield return (root.Uid, hostUnit);


            foreach (var instanceConfig in hostConfig.Instances)
            {
                Logger.LogDebug("Creating Instance Name=\"{Name}\" (DIN: {Din})", instanceConfig.Name,
                    instanceConfig.Din);

                var instProps = new Dictionary<string, object>
                {
                    { "socket_id", hostConfig.SocketId },
                    { "din", instanceConfig.Din },
                    { "driver_id", instanceConfig.DriverId }
                };

                // Only add SDN if > 0
                if (instanceConfig.Sdn > 0)
                    instProps["sdn"] = instanceConfig.Sdn;

                // The instance is constructed under the host, and its devices are then walked with
                // the instance as both parent and instance uid.
                var instUnit = await ConstructUnit(
                    hostUnit.Uid,
                    "AX_BASTION3_INSTANCE",
                    instanceConfig.Name,
                    instProps,
                    root);

                // Yield the Instance relative to the Host
                yield return (hostUnit.Uid, instUnit);


                // Devices (Recursive Tree)
                await foreach (var node in
                               uploadDeviceTreeFromConfigRecursive(instUnit.Uid, instanceConfig.RootDevices,
                                   instanceConfig.Din, instanceConfig.DriverId, root, instUnit.Uid))
                    yield return node;
            }
        }
    }

    /// <summary>
    /// Walks the device list depth-first. A device whose mapped type is AX_BASTION3_DEVICE is
    /// constructed under the instance and its children are skipped. Any other type is constructed
    /// under parentUid and then recursed with its own uid as the parent. din and driverId pass
    /// through unchanged.
    /// </summary>
    private async IAsyncEnumerable<(string parentUid, IUnit unit)> uploadDeviceTreeFromConfigRecursive(
        string parentUid,
        List<BastionDeviceConfig> devices,
        int din,
        int driverId,
        RootNode<IBastion3Api> root,
        string instanceUid)
    {
        foreach (var deviceConfig in devices)
        {
            Logger.LogDebug("Creating Device Name=\"{Name}\" (SDN: {Sdn}, Type: {Type})", deviceConfig.Name,
                deviceConfig.Sdn, deviceConfig.Type);

            var devProps = new Dictionary<string, object>
            {
                { "sdn", deviceConfig.Sdn },
                { "din", din },
                { "driver_id", driverId },
                { "device_type", deviceConfig.Type }
            };

            // The mapper is looked up by driverId, which is the same for the whole walk.
            var mapper = _mapperFactory.GetMapper(driverId);
            var internalType = mapper.GetInternalType(deviceConfig.Type);
            var parent = internalType == "AX_BASTION3_DEVICE" ? instanceUid : parentUid;

            var devUnit = await ConstructUnit(
                parent,
                internalType,
                deviceConfig.Name,
                devProps,
                root);

            // The yielded pair names parentUid even when the unit was constructed under
            // instanceUid.
            yield return (parentUid, devUnit);

            // Recursion stops at devices without children and at AX_BASTION3_DEVICE units.
            if (deviceConfig.Children.Count <= 0 || internalType == "AX_BASTION3_DEVICE")
                continue;


            await foreach (var childNode in uploadDeviceTreeFromConfigRecursive(
                               devUnit.Uid,
                               deviceConfig.Children,
                               din,
                               driverId,
                               root,
                               instanceUid))
                yield return childNode;
        }
    }


    /// <summary>
    /// Every outcome comes back as an event: success gives a sys-info event and any exception gives
    /// an error event, so nothing is thrown to the caller.
    /// </summary>
    protected override async Task<IMessage> PerformAction(RootNode<IBastion3Api> root, IUnit unit, IAction action,
        CancellationToken token)
    {
        Logger.LogDebug("PerformAction {ActionId} on {UnitUid}", action.Id, unit.Uid);

        try
        {
            var api = root.DeviceLogic;
            if (api == null)
                throw new InvalidOperationException("PerformAction called while DeviceLogic is not set yet");
            
            // 1. Get DINs and internal types from the connected Unit's properties.
            var sdn = unit.Settings.Get<int>("sdn");
            // sdn, driver_id and device_type are read from the unit's own settings, the values
            // DownloadConfiguration stored on device units.
            var driverId = unit.Settings.Get<int>("driver_id");
            var deviceType = unit.Settings.Get<int>("device_type");

            // 2. Use the Factory to get the correct mapper for this driver protocol.
            var mapper = _mapperFactory.GetMapper(driverId);

            // 3. Translate the internal logic IDs into gRPC protocol commands.
            var commandType = mapper.GetCommandCode(deviceType, action.Id);
            // The command parameter depends only on the action id and the action's settings, not
            // on the device type.
            var commandParameter = mapper.GetCommandParameter(action.Id, action.Settings);

            // 4. Execute the command against the gRPC client via the specific RPC.
            await api.ExecuteCommandAsync(sdn, commandType, token, commandParameter);

            Logger.LogDebug("Action {ActionId} on {UnitUid} (SDN: {Sdn}) completed successfully", action.Id,
                unit.Uid, sdn);
            
            // Builds the resource key from the lowercased action id; for example, id "Open" gives
            // the key "act_open". That name is then placed into the fmt_cmd_success format.
            var actionName = Localizer[$"act_{action.Id.ToLower()}"];
            var successMsg = string.Format(Localizer["fmt_cmd_success"], actionName);
            return unit.CreateSysInfoEvent(Localizer, successMsg, DateTime.UtcNow);
        }
        catch (RpcException ex)
        {
            Logger.LogError(ex, "Action {ActionId} on {UnitUid} network error: {Detail}",
                action.Id, unit.Uid, ex.Status.Detail);
            // A null detail becomes "UnknownError". If no resource matches, the raw key is shown
            // after the "API Error:" prefix.
            var errorKey = ex.Status.Detail ?? "UnknownError";
            var errorMessage = Localizer[errorKey];
            var finalDetail = errorMessage.ResourceNotFound ? errorKey : errorMessage.Value;
            return unit.CreateErrorEvent(Localizer, $"API Error: {finalDetail}", DateTime.UtcNow);
            
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Action {ActionId} on {UnitUid} error: {ErrorMessage}",
                action.Id, unit.Uid, ex.Message);
            return unit.CreateErrorEvent(Localizer, ex.Message, DateTime.UtcNow);
        }
    }

    /// <summary>
    /// Returns a completed task at once, whether or not a restart was triggered.
    /// </summary>
    protected override Task UpdateSettings(RootNode<IBastion3Api> root, IUnit node,
        ISettings? settings,
        IDictionary<string, (object oldVal, object newVal)> changes,
        CancellationToken token)
    {
        // If the changed node is the Root (Bastion-3 GUID or Connection settings)
        if (node == root && changes.Count > 0)
        {
            Logger.LogDebug("Root settings changed");

            // Cancels the running task and then starts a new lifecycle without awaiting it. The
            // new lifecycle waits on the root's semaphore until the old one releases it.
            root.CancelTask();
            //Restart the driver
            PostInitialize(root, token);
        }

        return Task.CompletedTask;
    }
}
