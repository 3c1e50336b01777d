/*
 * Runs a Modbus device driver on top of the generic Driver base, which calls these overrides.
 * PostInitialize owns the connection: it builds a Modbus API from the root settings, publishes
 * connection states, and streams device data to the root's data bus, retrying every three seconds
 * until its token is cancelled. DownloadConfiguration yields (parent uid, unit) pairs for the
 * configuration tree, adding devices and registers up to the configured counts. PerformAction
 * sends commands for register units through MediatR and writes their results to the bus.
 * UpdateSettings validates settings, restarts the connection loop when a connection key changes,
 * and passes structural changes to the configuration observable.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using dralaria.driver.modbus.module.api.interfaces;
using dralaria.driver.modbus.module.api.models;
using dralaria.driver.modbus.module.consts;
using dralaria.driver.modbus.module.extensions;
using dralaria.driver.modbus.module.interfaces;
using dralaria.driver.modbus.module.interfaces.units;
using dralaria.driver.modbus.module.units;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.modbus.module.services;

public sealed class ModbusDriver : Driver<IModbusApi>
{
    /// <summary>
    /// Creates the Modbus API and its event stream on each connection attempt in PostInitialize.
    /// </summary>
    private IModbusApiFactory modbusApiFactory;
    /// <summary>
    /// Holds the same localizer passed to the base class; it is used for connection state texts and
    /// setting-validation errors.
    /// </summary>
    private IStringLocalizer<ModbusDriver> driverLocalizer;
    /// <summary>
    /// Receives every accepted settings change, added child and removed child, so other components
    /// can follow configuration edits.
    /// </summary>
    private IConfigurationChangesObservable configurationChangesObservable;

    public override string Brand => "Generic-protocols";

    public override string Model => "Modbus";

    public override string Version => "1.0.0";

    public override string AsmName => "dralaria.driver.modbus";
    public override string ServiceOwner => "AX_MODBUS_ROOT";

    public ModbusDriver(ILogger<ModbusDriver> logger, IMediator mediator, IStringLocalizer<ModbusDriver> localizer,
        IModbusApiFactory modbusApiFactory, IConfigurationChangesObservable configurationChangesObservable)
        : base(logger, mediator, localizer)
    {
        this.modbusApiFactory = modbusApiFactory;
        driverLocalizer = localizer;
        this.configurationChangesObservable = configurationChangesObservable;
    }
    /// <summary>
    /// Yields pairs of parent uid and unit; the root itself is yielded with an empty parent uid.
    /// Any unit that is neither the root nor a DeviceUnit yields nothing.
    /// </summary>
    protected override async IAsyncEnumerable<(string, IUnit)> DownloadConfiguration(
        RootNode<IModbusApi> root, IUnit unit, [EnumeratorCancellation] CancellationToken token)
    {
        Logger.LogDebug(Driver.LogId, "Start: Download config {0} {1} of {2}", Brand, Model, unit.Uid);
        if (unit == root)
        {
            yield return ("", root);

            // Existing children are rebuilt as devices from their stored settings, so their
            // identities carry over.
            foreach (var currentUnit in root.GetChildren())
            {
                yield return (root.Uid,
                    await ConstructUnit(root.Uid, "AX_MODBUS_DEVICE", string.Empty, currentUnit.Settings, root));
            }

            var rootSettings = root.GetRootSettings();
            var settings = rootSettings.ConfigurationSettings;

            // Adds missing devices up to DeviceCount. For example, DeviceCount 5 with 3 children
            // runs the loop for i = 2 and 1, adding two devices with new guids. When there are
            // more children than DeviceCount, nothing is added or removed.
            for (int i = settings.DeviceCount - root.GetChildren().Count(); i > 0; i--)
            {
                yield return (root.Uid,
                    await ConstructUnit(root.Uid, "AX_MODBUS_DEVICE", string.Empty,
                        new Dictionary<string, object> { ["guid"] = Guid.NewGuid().ToString() }, root));
            }
        }
        else if (unit is DeviceUnit deviceUnit)
        {
            foreach (var currentUnit in deviceUnit.GetChildren())
            {
                await ConstructUnit(deviceUnit.Uid, currentUnit.InternalType, string.Empty, currentUnit.Settings, root);
                yield return (deviceUnit.Uid,
                    await ConstructUnit(deviceUnit.Uid, currentUnit.InternalType, string.Empty, currentUnit.Settings,
                        root));
            }

            // Adds missing registers for each register type. For example, 8 required and 6 present
            // of a type adds 2 new registers of that type.
            foreach (var type in deviceUnit.RegisterTypes)
            {
                var children = deviceUnit.GetNodes(x => x.InternalType == type)
                    .Count();

                for (int i = deviceUnit.GetRequiredNumOfRegisters(type) - children; i > 0; i--)
                {
                    yield return (deviceUnit.Uid,
                        await ConstructUnit(deviceUnit.Uid, type, string.Empty,
                            new Dictionary<string, object> { ["guid"] = Guid.NewGuid().ToString() }, root));
                }
            }
        }

        Logger.LogDebug(Driver.LogId, "Done: Download config {0} {1} of {2}", Brand, Model, unit.Uid);
    }

    /// <summary>
    /// Only the missing-API check sits outside the try. Every other failure, including an unknown
    /// unit type, is turned into a returned error event instead of being thrown.
    /// </summary>
    protected override async Task<IMessage> PerformAction(RootNode<IModbusApi> root, IUnit unit, IAction action,
        CancellationToken token)
    {
        if (root.DeviceLogic == null)
        {
            throw new CoreException("Api is not initialized", CoreError.DRIVER_DEVICE_IS_NOT_READY);
        }

        var rootSettings = root.GetRootSettings();
        Logger.LogDebug(Driver.LogId, "Start: Action {0} {1} {2} at {3}", action.Id, Brand, Model,
            rootSettings.ConnectionInfo);

        IEvent result;

        try
        {
            ApiResult<IEnumerable<IIxrarenModel>> apiResult;
            // The bit-register case is tested first, so a unit that implements both interfaces is
            // handled as a bit register.
            switch (unit)
            {
                case IBitRegisterUnit bitRegisterUnit:
                    apiResult = await Mediator.DoAction(root, root.DeviceLogic, bitRegisterUnit, action, token);
                    break;
                case IInterpretationRegisterUnit interpretationRegisterUnit:
                    apiResult = await Mediator.DoAction(root, root.DeviceLogic, interpretationRegisterUnit, action, token);
                    break;
                default:
                    throw new CoreException("Unknown unit command", CoreError.DRIVER_UNKNOWN_UNIT_COMMAND);
            }

            // Results reach the data bus only on success. A failed call still returns an error
            // event built from apiResult.Error.
            if (apiResult.Success)
            {
                foreach (var ixrarenModel in apiResult.Data)
                {
                    await root.DataBus.Write(ixrarenModel, token);
                }
            }

            result = apiResult.Success
                ? EventExtension.CreateSysInfoEvent(unit, Localizer, Localizer.GetReactLocalization(action.Id))
                : EventExtension.CreateErrorEvent(unit, Localizer, apiResult.Error);
        }
        catch (Exception ex)
        {
            // Format and overflow errors also write a more specific error event to the bus. Any
            // other exception produces only the generic "command_failed" result.
            IEvent? errorType = ex switch
            {
                FormatException _ => EventExtension.CreateErrorEvent(unit, Localizer,
                    Localizer["format_error"]),
                OverflowException _ => EventExtension.CreateErrorEvent(unit, Localizer,
                    Localizer["overflow_error"]),
                _ => null,
            };


            if (errorType != null)
            {
                await root.DataBus.Write(errorType);
            }

            result = EventExtension.CreateErrorEvent(unit, Localizer, Localizer["command_failed"]);
        }

        Logger.LogDebug(Driver.LogId, "Done: Action {0} {1} {2} at {3}", action.Id, Brand, Model,
            rootSettings.ConnectionInfo);

        return result;
    }

    /// <summary>
    /// Keeps reconnecting until the token is cancelled. Each pass ends by disposing the event API
    /// and waiting three seconds. Root settings are read once per call, so new connection values
    /// take effect only after a restart.
    /// </summary>
    protected override async ValueTask PostInitialize(RootNode<IModbusApi> root, CancellationToken token)
    {
        var rootSettings = root.GetRootSettings();
        Logger.LogDebug(Driver.LogId, "Start: Initialize {0} {1} at {2}", Brand, Model, rootSettings.ConnectionInfo);

        while (!token.IsCancellationRequested)
        {
            try
            {
                var modbusApi = modbusApiFactory.GetModbusApi(rootSettings);
                await root.SetupApi(modbusApi);
                // The state is set to DISCONNECTED and the initial states are reset before the
                // event stream exists. CONNECTED is published only once the event API has been
                // created.
                await root.SetState(root.DataBus, "DISCONNECTED", driverLocalizer, token);
                await root.SetInitialStates(root.DataBus, Localizer, token);

                using (var eventApi = modbusApiFactory.GetEventApi(modbusApi, root, token))
                {
                    await root.SetState(root.DataBus, "CONNECTED", driverLocalizer, token);
                    // Runs until the stream ends or throws. Either way, the loop then waits and
                    // builds a fresh API.
                    await foreach (var ixrarenModel in eventApi.Handle(token))
                    {
                        await root.DataBus.Write(ixrarenModel, token);
                    }
                }
            }
            catch (Exception ex)
            {
                // Uses CancellationToken.None so the reset states are still written when the
                // failure was caused by cancellation.
                await root.SetState(root.DataBus, "DISCONNECTED", driverLocalizer, CancellationToken.None);
                await root.SetInitialStates(root.DataBus, Localizer, CancellationToken.None);
                Logger.LogError(Driver.LogId, ex, "Modbus error");
            }

            // If the token is cancelled, this delay throws out of the method, and the closing log
            // line is skipped.
            await Task.Delay(3000, token);
        }

        Logger.LogDebug(Driver.LogId, "Done: Initialize {0} {1} at {2}", Brand, Model, rootSettings.ConnectionInfo);
    }

    protected override async Task UpdateSettings(RootNode<IModbusApi> root, IUnit node, ISettings settings,
        IDictionary<string, (object oldVal, object newVal)> changes,
        CancellationToken token)
    {
        var rootSettings = root.GetRootSettings();

        Logger.LogDebug(Driver.LogId, "Start: Update settings {0} {1} at {2}", Brand, Model,
            rootSettings.ConnectionInfo);

        // When any setting is invalid, each one produces its own logged error and error event. The
        // change is then neither forwarded nor used to reconnect.
        var invalidSettings = node.ValidateSettings().ToList();

        if (invalidSettings.Any())
        {
            foreach (var invalidSetting in invalidSettings)
            {
                Logger.LogError(Driver.LogId, "Invalid setting value. Setting: {0}", invalidSetting);
                var error = this.driverLocalizer.GetFormattedLocalization("fmt_invalid_setting_value", driverLocalizer[invalidSetting.Id]);
                var errorEvent = EventExtension.CreateErrorEvent(node, driverLocalizer, error);

                await root.DataBus.Write(errorEvent);
            }
        }
        else
        {
            if (node is RootNode<IModbusApi>)
            {
                // Only connection-related keys force a reconnect. For example, a change to "port"
                // restarts the loop, while other keys just notify observers.
                if (changes.Any(x => x.Key is "ethernet_settings" or "com_settings" or "connection_type" or "ip_address"
                        or "port" or "transport_type" or "com_port"))
                {
                    Logger.LogDebug(Driver.LogId, "Need to reconnect {0} {1} at {2}", Brand, Model,
                        rootSettings.ConnectionInfo);

                    // Cancels the running connection loop and starts a new one on the root's token
                    // source, which re-reads the updated settings. The call is not awaited, so the
                    // new loop runs in the background while this method continues.
                    root.CancelTask();
                    this.PostInitialize(root, root.TokenSource.Token);
                }
            }

            // Runs for every valid change on any node, whether or not a reconnect happened.
            configurationChangesObservable.NodeIsChanged(root, node, changes);
        }

        Logger.LogDebug(Driver.LogId, "Done: Update settings {0} {1} at {2}", Brand, Model,
            rootSettings.ConnectionInfo);
    }

    /// <summary>
    /// Only logs the removal and forwards it to the observable; no devices are rebuilt here.
    /// </summary>
    protected override Task ChildIsRemoved(RootNode<IModbusApi> root, IUnit removedChild, CancellationToken token)
    {
        Logger.LogDebug(Driver.LogId, "Start: Child is removed {0} {1} {2}", Brand, Model, removedChild.Uid);
        configurationChangesObservable.NodeIsRemoved(root, removedChild);
        Logger.LogDebug(Driver.LogId, "Done: Child is removed {0} {1} {2}", Brand, Model, removedChild.Uid);
        return Task.CompletedTask;
    }

    /// <summary>
    /// Only logs the addition and forwards the parent and new unit to the observable.
    /// </summary>
    protected override Task ChildIsAdded(RootNode<IModbusApi> root, IUnit parent, IUnit unit, CancellationToken token)
    {
        Logger.LogDebug(Driver.LogId, "Start: Child is added {0} {1} {2}", Brand, Model, unit.Uid);
        configurationChangesObservable.NodeIsAdded(root, parent, unit);
        Logger.LogDebug(Driver.LogId, "Done: Child is added {0} {1} {2}", Brand, Model, unit.Uid);
        return Task.CompletedTask;
    }
}
