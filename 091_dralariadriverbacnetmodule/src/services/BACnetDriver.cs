/*
 * Runs a BACnet client driver that owns one BACnetRoot client per root node. PostInitialize reads
 * the network settings and starts the client. It then keeps polling device connections, updating
 * connection states and creating or dropping subscriptions for each BACnetDevice child.
 * ProcessMessage turns incoming property-change events into UPDATED events on the matching
 * property unit. PerformAction forwards SET_VALUE commands to the client. UpdateSettings applies
 * subscription changes and, when network settings change, cancels the root's task and runs
 * PostInitialize again.
 */
using System.Runtime.CompilerServices;
using AutoMapper;
using dralaria.driver.bacnet.module.api;
using dralaria.driver.bacnet.module.consts;
using dralaria.driver.bacnet.module.devices;
using dralaria.driver.bacnet.module.interfaces;
using dralaria.driver.bacnet.module.utils;
using dralaria.lib.bacnet.Models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using dralaria.primitives.extension; 

namespace dralaria.driver.bacnet.module.services;

/// <summary>
/// Also implements IMessageConsumer, so PropertyValueChangedEvent messages reach ProcessMessage in
/// addition to the base Driver lifecycle overrides.
/// </summary>
public class BACnetDriver : Driver<BACnetRoot>, IMessageConsumer
{
    /// <summary>
    /// Handed to each BACnetRoot created in PostInitialize.
    /// </summary>
    private readonly IMapper _mapper;
    private readonly IServiceProvider _serviceProvider;
    /// <summary>
    /// Used only to build the settings bag carrying the new value in UPDATED events.
    /// </summary>
    private readonly IFactory _factory;
    
    public BACnetDriver(
        ILoggerFactory loggerFactory,
        IMediator mediator,
        IMapper mapper,
        IFactory factory,
        IStringLocalizer<BACnetDriver> stringLocalizer,
        IServiceProvider serviceProvider
    ) : base(loggerFactory.CreateLogger<BACnetDriver>(), mediator, stringLocalizer)
    {
        _mapper = mapper;
        _serviceProvider = serviceProvider;
        _factory = factory;
    }

    /// <summary>
    /// Fixed identity values reported to the base Driver.
    /// </summary>
    public override string Brand => "Generic-protocols";
    public override string Model => "BACnet Client";
    public override string Version => "1.0.0";
    public override string AsmName => "dralaria.driver.bacnet";
    public override string ServiceOwner => "AX_BACNET_SYSTEM";
    protected override async ValueTask PostInitialize(RootNode<BACnetRoot> root, CancellationToken token)
    {
        Logger.LogTrace(PARAMS.LoggerID, "PostInitialize() started {0}", root.Uid);
        // Falls back to an empty address and port 47808 when unset. ProcessMessage uses the same
        // defaults, so both resolve a root identically.
        var ip = root.Settings.Get(PARAMS.BACnetIPAddress, "");
        var port = root.Settings.Get(PARAMS.BACnetIPPort, 47808);
        var retries = root.Settings.Get(PARAMS.BACnetRetries, 3);
        // Any retry count below 1 is forced to 1 and reported as a system info event. For example,
        // a setting of 0 yields one retry plus one warning event.
        if (retries < 1)
        {
            var s = $"{Localizer["event_bacnet_wrong_param_value"]} {Localizer["param_bacnet_retries"]}, {Localizer["event_bacnet_new_value"]} 1";
            await root.DataBus.Write(root.CreateSysInfoEvent(Localizer, s), token);
            retries = 1;
        }
        var timeout = root.Settings.Get(PARAMS.BACnetTimeout, 2000);

        Logger.LogTrace(PARAMS.LoggerID,"Creating BACnet device {ip}:{port}", ip, port);
        // Collects the DeviceID of every BACnetDevice child so the client knows which remote
        // devices to track. Other child types are ignored.
        var devices = new List<long>();
        foreach (var ch in root.GetChildren())
        {
            if (ch is BACnetDevice device)
            {
                devices.Add(device.DeviceID);
            }
        }
        var rootDevice = new BACnetRoot(ip, port, 1, retries, timeout, this, Logger, _mapper, root.Uid, devices, token);
        Logger.LogTrace(PARAMS.LoggerID,"Created BACnet device");
        
        
        // The client is attached to the root before any state is written or the network is
        // started, so later calls through root.DeviceLogic reach it.
        await root.SetupApi(rootDevice);
        // Marks the root, every BACnetDevice and each of their children UNKNOWN. Each list is
        // written to the data bus only when Update reports a change, so an unchanged state causes
        // no write.
        if (root.ListCurrentStates.Update(root.CreateState("UNKNOWN", (string)Localizer["state_bacnet_" + StatusDefinition.UNKNOWN.ToLower()], true)))
        {
            await root.DataBus.Write(root.ListCurrentStates, CancellationToken.None);
        }
        foreach (var ch in root.GetChildren())
        {
            if (ch is BACnetDevice childBacnet)
            {
                if (childBacnet.ListCurrentStates.Update(childBacnet.CreateState("UNKNOWN", (string)Localizer["state_bacnet_" + StatusDefinition.UNKNOWN.ToLower()], true)))
                {
                    await root.DataBus.Write(childBacnet.ListCurrentStates, CancellationToken.None);
                }
                foreach (var chProp in childBacnet.GetChildren())
                {
                    if (chProp.ListCurrentStates.Update(chProp.CreateState("UNKNOWN", (string)Localizer["state_bacnet_" + StatusDefinition.UNKNOWN.ToLower()], true)))
                    {
                        await root.DataBus.Write(chProp.ListCurrentStates, CancellationToken.None);
                    }
                }
            }
        }
        // let's start server
       
        await rootDevice.StartBACnet(token);

        await root.SetConnectionState(root.DataBus, Localizer, StatusDefinition.CONNECTED, token);
        // Each pass consumes every result from CheckDeviceConnection and then waits one second.
        // Any exception in a pass is handled by the catch below, and the loop keeps running until
        // the token is cancelled.
        while (!token.IsCancellationRequested)
        {
            try
            {
                await foreach (var connResult in rootDevice.CheckDeviceConnection(token)) {
                    // Results are matched to children by DeviceID. A result for a device with no
                    // matching child is skipped.
                    var childUnit = root.GetChildren().FirstOrDefault(c => (c as BACnetDevice)?.DeviceID == connResult.device.DeviceID);
                    if (childUnit != null)
                    {
                        await childUnit.SetConnectionState(root.DataBus, Localizer, connResult.Connection ? StatusDefinition.CONNECTED : StatusDefinition.DISCONNECTED, token);
                        Logger.LogTrace(PARAMS.LoggerID,$"{connResult.device.BacnetAddress} = {connResult.Connection}");
                    
                        //if device is BACnetDevice
                        if (childUnit is BACnetDevice childBacnet)
                        {
                            //check connection 
                            
                            if (connResult.Connection)
                            {
                                foreach (var chProp in childUnit.GetChildren())
                                {
                                    // A reachable device moves all its children to NORM before
                                    // subscriptions are considered.
                                    await chProp.SetConnectionState(root.DataBus, Localizer, StatusDefinition.NORM, token);
                                }
                                // refresh remote bacnet device we communicate with
                                childBacnet.BacnetAddress = connResult.device.BacnetAddress;
                                //subscribe on remote properties

                                if (!childBacnet.Subscribed)
                                {
                                    foreach (var prop in childBacnet.GetChildren())
                                    {
                                        if (prop is BACnetDeviceProperty deviceProperty)
                                        {
                                            // A SubscriptionType.None value matches no case, so
                                            // nothing is created for it.
                                            switch ((SubscriptionType) childBacnet.PropertySubscribeType)
                                            {
                                                case SubscriptionType.COV:
                                                    // COV passes -1 in the argument where ReadProp
                                                    // passes the device's PropertyReadPropertyInterval.
                                                    await rootDevice.CreateSubscription(childBacnet.BacnetAddress, childBacnet, deviceProperty.GetObjectId(), -1, token);
                                                    childBacnet.Subscribed = true;
                                                    break;
                                                case SubscriptionType.ReadProp:
                                                    await rootDevice.CreateSubscription(childBacnet.BacnetAddress, childBacnet, deviceProperty.GetObjectId(), childBacnet.PropertyReadPropertyInterval, token);
                                                    childBacnet.Subscribed = true;
                                                    break;
                                            }
                                        }
                                    }
                                    
                                } else if (childBacnet.PropertySubscribeType == (int)SubscriptionType.None)
                                {
                                    // DeviceID is a long converted through its string form.
                                    // uint.Parse throws for a negative id or one above
                                    // uint.MaxValue, and that exception lands in the catch block.
                                    rootDevice.RemoveSubscriptions(childBacnet, uint.Parse(childBacnet.DeviceID.ToString()));
                                    childBacnet.Subscribed = false;
                                }
                                    
                            }
                            else
                            {
                                //when we lost connection to remote bacnet device
                                foreach (var chProp in childUnit.GetChildren())
                                {
                                    await chProp.SetConnectionState(root.DataBus, Localizer, StatusDefinition.UNKNOWN, token);
                                }

                                if (childBacnet.Subscribed)
                                {
                                    rootDevice.RemoveSubscriptions(childBacnet, uint.Parse(childBacnet.DeviceID.ToString()));
                                    childBacnet.Subscribed = false;
                                }
                                childBacnet.BacnetAddress = null;
                            }
                        }
                    }


                }
                await Task.Delay(1000, token);
            }
            catch (Exception ex)
            {
                // Any failure during a pass marks the root and every child DISCONNECTED, and
                // resets the properties under each BACnetDevice to UNKNOWN. These writes take no
                // token.
                Logger.LogError(PARAMS.LoggerID, ex, "Connection check failed {0}", root.Uid);
                await root.SetConnectionState(root.DataBus, Localizer, StatusDefinition.DISCONNECTED);
                foreach (var childUnit in root.GetChildren())
                {
                    await childUnit.SetConnectionState(root.DataBus, Localizer, StatusDefinition.DISCONNECTED);
                    if (childUnit is BACnetDevice childBacnet)
                    {
                        foreach (var chProp in childUnit.GetChildren())
                        {
                            await chProp.SetConnectionState(root.DataBus, Localizer, StatusDefinition.UNKNOWN);
                        }
                    }
                }
                // Awaiting WhenAny over the delay does not rethrow when the token is cancelled, so
                // cancellation during this back-off exits through the loop condition instead of
                // throwing out of the catch block.
                await Task.WhenAny(Task.Delay(1000, token));
            }
        }
    }

    protected override async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(
        RootNode<BACnetRoot> root, IUnit unit, [EnumeratorCancellation] CancellationToken token)
    {
        Logger.LogTrace(PARAMS.LoggerID,$"DownloadConfiguration() started {root.Uid}");
        if (root == null)
        {
            throw new CoreException("root is null", CoreError.Default, null);
        }
        // The root is yielded first with an empty parent. Every unit from GetBACnetUnits is then
        // yielded with root.Uid as its parent, and null units are skipped.
        yield return ("", root);
        await foreach (var u in root.DeviceLogic.GetBACnetUnits(root.Uid, token))
        {
            if (u == null) continue;
            yield return (root.Uid, u);
        }
        Logger.LogTrace(PARAMS.LoggerID,$"DownloadConfiguration() finished {root.Uid}");
    }

    public async Task ProcessMessage<T>(T data, CancellationToken token)
    {
        // Only PropertyValueChangedEvent is handled. Any other message type is ignored without
        // error.
        if (data is PropertyValueChangedEvent eventArgs)
        {
            //find root device - id
            var driver = Repository.GetAll().FirstOrDefault(x => x.Settings.Get(PARAMS.BACnetIPAddress, "") == eventArgs.ServerAddress 
                                                                && x.Settings.Get(PARAMS.BACnetIPPort, 47808) == eventArgs.ServerPort);
            // Stops silently at each step if no root matches the event's server address and port,
            // no device matches the initiating device instance, or subscriptions are off for that
            // device.
            if (driver == null) return;
            var device = driver.GetChildren().OfType<BACnetDevice>().FirstOrDefault(c => c.DeviceID == eventArgs.InitiatingDeviceIdentifier.Instance);
            if (device == null || device.PropertySubscribeType == (int)SubscriptionType.None) return;; 
            // A property matches only when both the object instance and the object type agree with
            // the monitored object identifier.
            var unitProp = device.GetChildren().OfType<BACnetDeviceProperty>()
                .FirstOrDefault(c => c.PropertyID == eventArgs.MonitoredObjectIdentifier.Instance
                                     && c.PropertyType == (int)eventArgs.MonitoredObjectIdentifier.Type);
            if (unitProp == null) return;
                // The new value appears in the event text and is also stored under the "data" key
                // of the event settings.
                await driver.DataBus.Write(unitProp.CreateEvent("UPDATED", $"{Localizer["event_bacnet_desc_new"]}: {eventArgs.NewValue.Value}",
                            $"{Localizer["event_bacnet_updated"]}, {eventArgs.NewValue.Value}",
                            _factory.CreateSettings(new Dictionary<string, string> { { "data", eventArgs.NewValue.Value.ToString() } }))
                                         , token);
        }
    }


    protected override async Task<IMessage> PerformAction(RootNode<BACnetRoot> node, IUnit unit, IAction action, CancellationToken token)
    {
        if (node == null || node.DeviceLogic == null)
        {
            throw new CoreException("root is null", CoreError.Default,null);
        }

        Task<ApiResult> call;
        // SET_VALUE is the only supported action. Any other id throws CoreError.Invalid before the
        // client is called.
        switch (action.Id)
        {
            case "SET_VALUE":
                // The "value" setting is passed as a string and may be null.
                call = node.DeviceLogic.SetValue(node, unit, action.Settings["value"]?.ToString());
                break;
            default:
                throw new CoreException("Command is not implemented", CoreError.Invalid, null);
        }

        var res = await call;
    
        IEvent evt;
        // The outcome is returned as an event rather than thrown: an info event on success, or an
        // error event carrying res.Error, with a logged warning, on failure.
        if (res.ErrorCode == CallErrorCode.Success)
        {
            evt = unit.CreateSysInfoEvent(Localizer, $"Command \"{Localizer["action_bacnet_" + action.Id.ToLower()]}\" success");
        }
        else
        {
            Logger.LogWarning(PARAMS.LoggerID, "Error has been happened unit {0}, error {1}", unit.Uid, res.Error);
            evt = unit.CreateErrorEvent(Localizer, $"Command \"{Localizer["action_bacnet_" + action.Id.ToLower()]}\" fail: {res.Error}");
        }

        return evt;
    }
    
    protected override async Task UpdateSettings(RootNode<BACnetRoot> root, IUnit node, ISettings settings, IDictionary<string, (object oldVal, object newVal)> changes, CancellationToken token)
    {
        await Task.Yield();
        Logger.LogTrace(PARAMS.LoggerID, "UpdateSettings() started {0}", root.Uid);
        if (node is BACnetDevice childBacnet)
        {
            // A missing key leaves the tuple at its default, so newVal is null and the current
            // value is kept. Present values must parse as int or int.Parse throws.
            changes.TryGetValue(PARAMS.BACnetPropertySubscribeType, out var prop);
            if (prop.newVal != null)
            {
                childBacnet.PropertySubscribeType = int.Parse(prop.newVal.ToString());
            }

            changes.TryGetValue(PARAMS.BACnetPropertyReadPropertyInterval, out var interval);
            if (interval.newVal != null)
            {
                childBacnet.PropertyReadPropertyInterval = int.Parse(interval.newVal.ToString());
            }

            // Whenever a reachable BACnetDevice's settings are updated, its subscriptions are
            // dropped and Subscribed is cleared. This holds even if neither subscription key
            // changed. The connection loop then re-subscribes with the current type and interval
            // on its next connected pass.
            if (root.DeviceLogic != null && childBacnet.BacnetAddress != null)
            {
                root.DeviceLogic.RemoveSubscriptions(childBacnet, uint.Parse(childBacnet.DeviceID.ToString()));
                childBacnet.Subscribed = false;
            }
        }
        
        
        // Only the address, port, retries or timeout require restarting the client.
        if (changes.Any(x => x.Key == PARAMS.BACnetIPAddress || x.Key == PARAMS.BACnetIPPort || x.Key == PARAMS.BACnetRetries || x.Key == PARAMS.BACnetTimeout))
        {
            root.CancelTask();
            Logger.LogTrace(PARAMS.LoggerID, "UpdateSettings() execute PostInitialize({0})", root.Uid);
            // PostInitialize is started without awaiting it, so UpdateSettings returns right away.
            // A fault from the restarted run is only logged by this continuation.
            _ = PostInitialize(root, root.Token).AsTask().ContinueWith(
                t => Logger.LogError(PARAMS.LoggerID, t.Exception, "PostInitialize() failed {0}", root.Uid),
                TaskContinuationOptions.OnlyOnFaulted);
        }
        Logger.LogTrace(PARAMS.LoggerID, "UpdateSettings() ended {0}", root.Uid);
    }

}
