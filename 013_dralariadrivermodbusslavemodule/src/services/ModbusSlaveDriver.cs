/*
 * Drives a Modbus slave service from a tree of units: a root, the devices under it and the holding
 * registers under each device. DownloadConfiguration builds child units from the counts in
 * settings and registers each one with the slave API. PostInitialize installs the API, sets the
 * initial states and values, then listens on the transport, turning client writes and
 * connect/disconnect events into data-bus messages. UpdateSettings, ChildIsAdded and
 * ChildIsRemoved keep the repository in step with edits to the tree. A root change or an address
 * change cancels the running root task and restarts PostInitialize.
 */
using System.Runtime.CompilerServices;
using System.Net.Sockets;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using dralaria.driver.modbus_slave.module.api;
using dralaria.driver.modbus_slave.module.consts;
using dralaria.driver.modbus_slave.module.interfaces;
using dralaria.driver.modbus_slave.module.services.repository;
using dralaria.driver.modbus_slave.module.services.extensions;
using dralaria.driver.modbus_slave.module.transport;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using dralaria.primitives.server.exceptions;


namespace dralaria.driver.modbus_slave.module.services;

public sealed class ModbusSlaveDriver : Driver<IModbusSlaveApi>
{
    /// <summary>
    /// The context is only used by setup, to resolve the IModbusSlaveApi instance.
    /// </summary>
    private readonly IDriverContext _context;
    /// <summary>
    /// Persists devices and holding registers; the tree-edit handlers below write to it.
    /// </summary>
    private IModbusSlaveRepository _repository;
    private IStringLocalizer<ModbusSlaveDriver> _stringLocalizer;
    /// <summary>
    /// Notified after every child add or remove, once the repository has been updated.
    /// </summary>
    private IModbusSlaveConfigurationChangesObservable _changesObservable;
    public override string Brand => Constants.BRAND;
    
    public override string Model => Constants.MODEL;
    
    public override string Version => Constants.VERSION;
    
    public override string AsmName => Constants.ASM;
    
    public override string ServiceOwner => Constants.MODBUS_SLAVE_ROOT;

    public ModbusSlaveDriver(ILogger<ModbusSlaveDriver> logger, IStringLocalizer<ModbusSlaveDriver> stringLocalizer,
        IMediator mediator, IDriverContext context, IModbusSlaveRepository repository,
        IModbusSlaveConfigurationChangesObservable changesObservable) : base(logger, mediator, stringLocalizer)
    {
        _context = context;
        _repository = repository;
        _stringLocalizer = stringLocalizer;
        _changesObservable = changesObservable;
    }

    /// <summary>
    /// Yields (parentUid, unit) pairs. The root always comes first, followed by devices when a root
    /// is downloaded or by registers when a device is. For example, DEVICE_COUNT 3 yields devices
    /// at Modbus addresses 1, 2 and 3, named with suffixes 0, 1 and 2, because the name uses i-1
    /// while the address uses i.
    /// </summary>
    protected override async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(RootNode<IModbusSlaveApi> root, IUnit unit, [EnumeratorCancellation] CancellationToken token)
    {
        var modbusSlaveApi = root.DeviceLogic;
        if (modbusSlaveApi == null) 
        {
            throw new CoreException("Service is not initialized", CoreError.InternalServerError);
        }
        // The root is yielded with an empty parent for every unit type, including devices.
        yield return ("", root);
        switch (unit.InternalType)
        {
            case Constants.MODBUS_SLAVE_ROOT:
                // A missing count defaults to 0, so no devices are created.
                int deviceCount = root.Settings.Get<int>(Constants.DEVICE_COUNT, 0);
                for (int i = 1; i <= deviceCount; i++)
                {
                    IxrarenSettings<object> settings = new IxrarenSettings<object>(
                        new Dictionary<string, object> 
                        {
                            {
                                Constants.ADDRESS, 
                                i
                            },
                            {
                                Constants.HOLDING_COUNT, 
                                0
                            }
                        });
                    string deviceName = $"{Localizer[Constants.MODBUS_SLAVE_DEVICE.ToLower()]} {i-1}";
                    IUnit? device = await ConstructUnit(
                        root.Uid,
                        Constants.MODBUS_SLAVE_DEVICE,
                        deviceName,
                        settings,
                        unit);
                    // Registers the new unit's Uid, name and Modbus address i with the API. The
                    // unit's settings also give each new device a HOLDING_COUNT of 0.
                    await modbusSlaveApi.AddDeviceAsync(device.Uid, deviceName, i, token);
                    yield return (root.Uid, device);
                }
                break;
            case Constants.MODBUS_SLAVE_DEVICE:
                int holdingRegistersCount = unit.Settings.Get<int>(Constants.HOLDING_COUNT, 0);
                
                // The device is looked up or created first, because registers below are added
                // under its database Id rather than the unit Uid.
                ModbusSlaveDbDevice modbusSlaveDbDevice = 
                    await modbusSlaveApi.EnsureDeviceExistsAsync(unit.Uid, unit.Name, token);
                // Existing registers are cleared first, so after the loop the API holds only the N
                // registers added here. For HOLDING_COUNT 4, that means addresses 0 to 3.
                await modbusSlaveApi.RemoveRegistersAsync(unit.Uid, token);
                for (int addr = 0; addr < holdingRegistersCount; addr++)
                {
                    IUnit? register = await ConstructUnit(
                        unit.Uid,
                        Constants.MODBUS_SLAVE_HOLDING_REGISTER,
                        $"{Localizer[Constants.MODBUS_SLAVE_HOLDING_REGISTER.ToLower()]} {addr}",
                        new IxrarenSettings<object>(
                            new Dictionary<string, object>
                            {
                                {
                                    Constants.ADDRESS, addr
                                }
                            }),
                        unit);
                    await modbusSlaveApi.AddRegisterAsync(modbusSlaveDbDevice.Id, Constants.MODBUS_SLAVE_HOLDING_REGISTER, addr, token);
                    yield return (unit.Uid, register);            
                }
                break;
        }
        
        // Logged only when the caller enumerates to the end; an exception stops enumeration before
        // this line.
        Logger.LogDebug(Constants.LogId, "Done: Download config {0} {1}", Brand, Model);
    }

    /// <summary>
    /// Resolves a get or set action against the unit and returns the resulting message.
    /// </summary>
    protected override async Task<IMessage> PerformAction(RootNode<IModbusSlaveApi> node, IUnit unit, IAction action, CancellationToken token)
    {
        Logger.LogInformation(Constants.LogId, $"PerformAction called: {action.Id}, {unit.InternalType}");

        // This check sits outside the try block, so an uninitialised service throws to the caller
        // instead of returning an error event.
        if (node.DeviceLogic == null)
        {
            throw new CoreException("Service is not initialized", CoreError.InternalServerError);
        }

        try
        {
            // An unknown action Id throws, and the catch below turns that into an error event,
            // like any other failure in these calls.
            return action.Id switch
            {
                Constants.SET_VALUE => await unit.SetValueAsync(node, action, _repository, Localizer, Logger, token),
                Constants.GET_VALUE => await unit.GetValueAsync(node, action, _repository, Localizer, token),
                _ => throw new Exception($"Unsupported action ID: {action.Id}")
            };
        }
        catch (Exception ex)
        {
            Logger.LogError(Constants.LogId, "Perform {0} failed. Error: {1}", action.Id, ex);
            return unit.CreateErrorEvent(Localizer, Localizer["action_not_done"]);
        }
    }

    /// <summary>
    /// The order matters: setup must run before DeviceLogic is read, and the initial states and
    /// values are set before listening begins.
    /// </summary>
    protected override async ValueTask PostInitialize(RootNode<IModbusSlaveApi> root, CancellationToken token)
    {
        await setup(root);

        var modbusSlaveApi = root.DeviceLogic;
        // If no API ended up on the root, initialisation stops silently without listening.
        if (modbusSlaveApi == null) return;
        
        await root.SetInitialStates(Localizer, root);
        var devices = await root.DeviceLogic.GetAllDevicesAsync(token);
        devices.SetInitialValue(root, _stringLocalizer);
        // Awaited, so PostInitialize only completes when the event stream ends or the token is
        // cancelled.
        await ListenToTransport(root, modbusSlaveApi, token);
    }
    
    private async ValueTask ListenToTransport(
        RootNode<IModbusSlaveApi> root, 
        IModbusSlaveApi modbusSlaveApi,
        CancellationToken token)
    {
        // Falls back to the loopback address and port 502, the standard Modbus TCP port, when the
        // root settings lack them.
        string address = root.Settings.Get<string>(Constants.ADDRESS, "127.0.0.1");
        int port = root.Settings.Get<int>(Constants.PORT, 502);
        try
        {
            await foreach (var ev in modbusSlaveApi.StartListeningAsync(address, port, token).WithCancellation(token).ConfigureAwait(false))
            {
                switch (ev)
                {
                    // A client write is processed through the API, and the resulting event is
                    // published on the data bus.
                    case ModbusWriteSingleRequest req:
                        IEvent mes = await req.ProcessMessageAsync(root, Localizer, modbusSlaveApi, token);
                        await root.DataBus.Write(mes, token);
                        break;
                    case ModbusClientStatusEvent clientEvent:
                        // The chosen key serves as the log state and as the localized prefix of
                        // the system-info message.
                        string action = clientEvent.IsConnected ? "client_connected" : "client_disconnected";
                        Logger.LogInformation("Client {Ip} has {State}", 
                            clientEvent.RemoteEndPoint, action);
                        await root.DataBus.Write(
                            root.CreateSysInfoEvent(Localizer, $"{Localizer[action]}: {clientEvent.RemoteEndPoint}"), token);
                        break;
                }
            }
        }
        catch (OperationCanceledException)
        {
            Logger.LogInformation(Constants.LogId, "Stopped listening to transport due to cancellation.");
        }
    }

    private async ValueTask setup(RootNode<IModbusSlaveApi> root, ISettings? settings = null)
    {
        // Throws when the context has no IModbusSlaveApi. PostInitialize relies on
        // root.DeviceLogic afterwards and returns early if it is still null.
        IModbusSlaveApi? modbusSlaveApi = _context.GetService<IModbusSlaveApi>();
        if (modbusSlaveApi == null)
            throw new CoreException("ModbusSlave api cannot be constructed", CoreError.InternalServerError);

        modbusSlaveApi = await root.SetupApi(modbusSlaveApi);

    }

    /// <summary>
    /// The changes dictionary maps each setting key to an (old, new) pair.
    /// </summary>
    protected override async Task UpdateSettings(RootNode<IModbusSlaveApi> root, IUnit node, ISettings settings, IDictionary<string, (object, object)> changes,
        CancellationToken token)        
    {
        Logger.LogInformation(Constants.LogId, "Start of UpdateSettings");
        // Any change on the root restarts the whole pipeline. PostInitialize is started without
        // being awaited, so this method returns while listening runs on.
        if (node == root && changes.Any())
        {
            root.CancelTask(); 
            PostInitialize(root, root.Token);
            return;
        }
        if (changes.TryGetValue(Constants.ADDRESS, out var value))
        {
            // Both addresses are converted because the tuple holds boxed objects; for example, an
            // address edited from 5 to 7 gives oldAddress 5 and newAddress 7.
            int oldAddress = Convert.ToInt32(value.Item1);
            int newAddress = Convert.ToInt32(value.Item2);
            switch (node.InternalType)
            {
                case Constants.MODBUS_SLAVE_DEVICE:
                    // The device record is keyed by the unit Uid and only its address is written.
                    await _repository.UpdateDevice(
                        new ModbusSlaveDbDevice
                        {
                            Id = node.Uid,
                            Address = newAddress
                        }, token);
                    root.CancelTask();
                    PostInitialize(root, root.Token);
                    break;

                case Constants.MODBUS_SLAVE_HOLDING_REGISTER:
                    // Moves a register. With a parent at device address 1 and a register moved
                    // from 3 to 8, the value stored at (1, 3) is read and written to the record at
                    // address 8, with oldAddress passed so the repository can locate the old
                    // entry.
                    var dbHoldingRegister = new ModbusSlaveDbHoldingRegister();
                    dbHoldingRegister.DeviceId = node.GetParent(root).Uid;
                    dbHoldingRegister.Address = newAddress;
                    
                    int deviceAddress = node.GetParent(root).Settings.Get<int>(Constants.ADDRESS, 0);
                    short currentValue = await _repository.GetHoldingRegisterValue(deviceAddress, oldAddress, token);
                    dbHoldingRegister.Value = currentValue;
                    
                    await _repository.UpdateHoldingRegister(dbHoldingRegister, token, oldAddress);
                    root.CancelTask();
                    PostInitialize(root, root.Token);
                    break;
                
                // Address changes on other unit types are ignored.
                default:
                    break;
            }
            
        }
        else
        {
            // On non-root units, changes that do not touch the address are only logged.
            Logger.LogInformation(Constants.LogId, "No address changes detected");
        }
    }

    /// <summary>
    /// Removes the repository data for a deleted child, then notifies observers.
    /// </summary>
    protected override async Task ChildIsRemoved(RootNode<IModbusSlaveApi> root, IUnit removedChild, CancellationToken token)
    {
        Logger.LogDebug(Constants.LogId, "Start: Child is removed {0} {1} {2}", Brand, Model, removedChild.Uid);
        
        IUnit? parentUnit = removedChild.GetParent(root);
        
        switch (removedChild.InternalType)
        {
            case Constants.MODBUS_SLAVE_HOLDING_REGISTER:
                // A register with no parent is skipped in the repository, but observers are still
                // notified below. Registers are deleted by parent Uid and register address.
                if (parentUnit == null) break;
                    int registerAddress = removedChild.Settings.Get<int>(Constants.ADDRESS, 0);
                await _repository.DeleteHoldingRegisterAsync(parentUnit.Uid,registerAddress, token);
                break;
            
            case Constants.MODBUS_SLAVE_DEVICE:
                await _repository.RemoveDevice(removedChild.Uid, token);
                break;
        }

        // Runs for every removed unit type, whichever branch was taken.
        _changesObservable.NodeIsRemoved(root, removedChild);
        Logger.LogDebug(Constants.LogId, "Done: Child is removed {0} {1} {2}", Brand, Model, removedChild.Uid);
    }
    
    /// <summary>
    /// Writes a newly added child to the repository, then notifies observers.
    /// </summary>
    protected override async Task ChildIsAdded(RootNode<IModbusSlaveApi> root, IUnit parent, IUnit unit, CancellationToken token)
    {
        Logger.LogDebug(Constants.LogId, "Start: Child is added {0} {1} {2}", Brand, Model, unit.Uid);
        
        
        switch (unit.InternalType)
        {
            case Constants.MODBUS_SLAVE_DEVICE:           
                // UpdateDevice serves for additions too, writing the device's Uid and its
                // configured address (0 if unset).
                await _repository.UpdateDevice(
                    new ModbusSlaveDbDevice
                    {
                        Id = unit.Uid,
                        Address = unit.Settings.Get<int>(Constants.ADDRESS, 0),
                    }, token);            
                break;
            
            case Constants.MODBUS_SLAVE_HOLDING_REGISTER:
                // The device address comes from the tree parent, while DeviceId below uses the
                // parent argument. The register's current value is read first so the stored record
                // keeps it.
                int deviceAddress = unit.GetParent(root).Settings.Get<int>(Constants.ADDRESS, 0);
                int registerAddress = unit.Settings.Get<int>(Constants.ADDRESS, 0);
                short currentValue = await _repository.GetHoldingRegisterValue(deviceAddress, registerAddress, token);
                await _repository.UpdateHoldingRegister(new ModbusSlaveDbHoldingRegister
                {
                    DeviceId = parent.Uid,
                    Address = unit.Settings.Get<int>(Constants.ADDRESS, 0),
                    Value = currentValue
                }, token);
                break;
        }

        // Observers are told after the repository write, so they see persisted state.
        _changesObservable.NodeIsAdded(root, parent, unit);
        Logger.LogDebug(Constants.LogId, "Done: Child is added {0} {1} {2}", Brand, Model, unit.Uid);
    }
}
