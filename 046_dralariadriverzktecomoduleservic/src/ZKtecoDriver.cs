/*
 * Connects a ZKTeco push-protocol API to a tree of units made up of a server root, its controllers
 * and their doors. PerformAction finds the serial and address for a unit, calls the matching
 * IZkApi command and turns the result into events and alarm or time states written to
 * root.DataBus. PostInitialize runs a reconnect loop. It resolves a fresh API, subscribes each
 * controller serial, streams Serve output onto the bus, and after any exception marks the root
 * disconnected and retries five seconds later. UpdateSettings on the root restarts that loop,
 * while Download/UploadConfiguration build the unit tree and push settings with progress
 * percentages.
 */
using System.Runtime.CompilerServices;
using dralaria.driver.zkteco.module.extensions;
using dralaria.driver.zkteco.module.services.api;
using dralaria.driver.zkteco.module.services.api.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.@extension;
using dralaria.primitives.dto;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.server.exceptions;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.driver.zkteco.module.services;

public class ZKtecoDriver : Driver<IZkApi>
{
    private readonly IServiceProvider _serviceProvider;
    /// <summary>
    /// Not readonly because PostInitialize overwrites two flags from root settings on every start,
    /// and this same instance is later handed to GetIpAddress.
    /// </summary>
    private ZkTecoOptions _options;

    public override string Brand => "ZKTeco";
    public override string Model => "PUSH SDK";
    public override string ServiceOwner => "AX_ZK_PUSH_SERVER";
    public override string Version => "1.0.0";
    public override string AsmName => "dralaria.driver.zkteco";

    public ZKtecoDriver( ILogger<ZKtecoDriver> logger, IMediator mediator,
        IStringLocalizer<ZKtecoDriver> localizer, IServiceProvider serviceProvider,
        IOptions<ZkTecoOptions> options ) : base( logger, mediator, localizer )
    {
        _serviceProvider = serviceProvider;
        _options = options.Value;
    }

    protected override async Task<IMessage> PerformAction( RootNode<IZkApi> root, IUnit unit,
        IAction action, CancellationToken token )
    {
        // A null DeviceLogic means no API has been set up on the root yet.
        IZkApi api = root.DeviceLogic ??
            throw new CoreException( "Service is not initialized", CoreError.NotInitialized, null );

        // Picks the first direct child of the root whose GetNode lookup finds this unit's Uid. The
        // root itself passes the check below even when no such child exists.
        IUnit? controller = root.GetChildren().FirstOrDefault(
            c => c.GetNode( unit.Uid ) is not null );
        if (root != unit && controller == null)
        {
            throw new CoreException( "Device is not found", CoreError.NotFound, null );
        }

        // Stays empty for other unit types, such as the root. ACT_SYNCHRONIZE_TIME does not take a
        // serial.
        string serial = string.Empty;
        if (unit.InternalType == "AX_ZK_PUSH_CONTROLLER")
        {
            serial = unit.GetSerial();
        }
        else if (unit.InternalType == "AX_ZK_PUSH_DOOR")
        {
            if (controller == null)
            {
                throw new InvalidOperationException(
                    "Controller is null. Cannot retrieve serial for OBJ_DOOR unit." );
            }

            // A door carries no serial of its own, so it uses the serial of the controller that
            // contains it.
            serial = controller.GetSerial();
        }

        int address = unit.GetAddress();
        // Defaults to 5 when the action has no open_time setting, and only ACT_OPEN uses it.
        int openTime = action.Settings.Get( "open_time", 5 );
        // Each case awaits one API call with the resolved serial and door address.
        // ACT_HANDLE_ALARMS sends the addresses of every child of the controller in a single call.
        // Any unknown action id throws before any API call.
        object? result = action.Id switch
        {
            "ACT_OPEN" => await api.OpenDoor( serial, address, openTime, token ),
            "ACT_OPEN_PERMANENTLY" => await api.NormalOpenDoor( serial, address, token ),
            "ACT_CLOSE" => await api.CloseDoor( serial, address, token ),
            "HANDLE_ALARM" => await api.HandleDoorAlarm( serial, address, token ),
            "ACT_HANDLE_ALARMS" => await api.HandleAlarms( serial,
                controller!.GetChildren().Select( x => x.GetAddress() ).ToArray(),
                token ),
            "ACT_SET_DATETIME" => await api.SetDateTime( serial, token ),
            "ACT_SYNCHRONIZE_TIME" => await api.SynchronizeTime( token ),
            "ACT_GET_IP_ADDRESS" => await api.GetIpAddress( serial, _options, token ),
            _ => throw new CoreException(
                "Command is not implemented", CoreError.Unknown, null )
        };

        // A negative Error means the device rejected the command. Zero or positive continues to
        // the state updates that follow a successful command.
        if (result is ApiResult apiResult)
        {
            if (apiResult.Error < 0)
            {
                // The log message is the failure log entry and does not replace the error event
                // below.
                Logger.LogWarning( Consts.LOG_ID, "Error has been happened unit {0}, error {1}",
                    unit.Uid, apiResult.Error );
                // The caller gets a localized error event naming the action, looked up by the
                // action id in lower case.
                return unit.CreateErrorEvent( Localizer,
                    Localizer["action_failed", Localizer[action.Id.ToLower()]] );
            }

            // Only these action ids change state after success. Other successful actions fall
            // through to the completion event.
            switch (action.Id)
            {
                case "HANDLE_ALARM":
                    // The states are written with CancellationToken.None, so the cleared alarm is
                    // published even if the action's token has been cancelled.
                    unit.HandleAlarm( Localizer );
                    await root.DataBus.Write( unit.ListCurrentStates, CancellationToken.None );
                    break;

                case "ACT_HANDLE_ALARMS":
                    foreach (IUnit child in unit.GetChildren())
                    {
                        child.HandleAlarm( Localizer );
                        await root.DataBus.Write( child.ListCurrentStates,
                            CancellationToken.None );
                    }

                    break;

                case "ACT_SET_DATETIME":
                    // The event is raised on the controller, so a root-level ACT_SET_DATETIME,
                    // where no controller was found, writes nothing here.
                    if (controller is not null)
                    {
                        await root.DataBus.Write(
                            controller.CreateSysInfoEvent( Localizer,
                                Localizer["EVT_TIME_SYNCHRONIZED".ToLower()] ), token );
                    }

                    break;

                case "ACT_SYNCHRONIZE_TIME":
                    await root.DataBus.Write(
                        root.CreateSysInfoEvent( Localizer,
                                Localizer["EVT_TIME_SYNCHRONIZED".ToLower()] )
                            , token );
                    break;
            }
        }
        else if (result is GetIpEvent ipEvent)
        {
            // If CreateIpEvent returns null, control falls through to the generic completion
            // event.
            IEvent? ev = unit.CreateIpEvent( ipEvent );
            if (ev != null) return ev;
        }

        return unit.CreateSysInfoEvent( Localizer,
            Localizer["action_completed", Localizer[action.Id.ToLower()]] );
    }

    protected override async Task ChildIsRemoved( RootNode<IZkApi> root, IUnit removedChild,
        CancellationToken token )
    {
        // Yield makes the rest of the method run as a continuation rather than synchronously
        // inside the caller.
        await Task.Yield();
        IZkApi service = root.DeviceLogic ??
                         throw new CoreException( "Service is not initialized", CoreError.NotInitialized, null );

        // A child without a serial setting was never subscribed in PostInitialize, so there is
        // nothing to remove.
        string serial = removedChild.Settings.Get( "serial", string.Empty );
        if (string.IsNullOrEmpty( serial ))
        {
            return;
        }

        await service.RemoveSubscription( serial, token );
    }

    protected override async ValueTask PostInitialize( RootNode<IZkApi> root,
        CancellationToken token )
    {
        // These flags are re-read from root settings on every start, including restarts triggered
        // by UpdateSettings.
        _options.IsExtendedEventsEnabled = root.Settings.Get( "enable_extended_events_output", false);
        _options.IsCvsEventEnabled = root.Settings.Get( "enable_cvs_mode", false);

        // Initial states are published only when there is at least one.
        IStates initStates = root.GetInitialStates( Localizer );
        if (initStates.StatesCollection.Count > 0)
        {
            await root.DataBus.Write( initStates, token );
        }

        while (!token.IsCancellationRequested)
        {
            try
            {
                // A new API instance is resolved on each retry. If the container cannot supply
                // one, the loop ends for good after a critical log.
                IZkApi? api = _serviceProvider.GetService<IZkApi>();
                if (api == null)
                {
                    Logger.LogCritical( Consts.LOG_ID, "Api cannot be created" );
                    return;
                }

                // SetupApi returns the instance to use. Subscriptions are added for each direct
                // child's serial before Serve starts streaming.
                api = await root.SetupApi( api );
                foreach (IUnit x in root.GetChildren())
                    await api.AddSubscription( x.Settings.Get<string>( "serial" )!, token );

                ServerServiceOptions baseOptions =
                    new ServerServiceOptions( root.Settings );
                // The stream runs on root.Token, the one UpdateSettings cancels via CancelTask,
                // while the bus writes use the method's token.
                await foreach (object data in api.Serve( baseOptions, root.Token ))
                {
                    // The state list and CONNECTED event are written only when SetConnected
                    // returns true. Data items that arrive while it returns false skip them.
                    if (root.SetConnected( Localizer ))
                    {
                        await root.DataBus.Write( root.ListCurrentStates, token );
                        await root.DataBus.Write( root.CreateEvent( "CONNECTED",
                            Localizer["CONNECTED".ToLower()] ), token );
                    }
                    
                    Logger.LogTrace(Consts.LOG_ID, "ZKTeco consume event {data}", data);

                    // Only ApiEvent, ApiState and ApiConnectionState are mapped. Any other item
                    // becomes null and is logged at trace level but not published.
                    IIxrarenModel? message = data switch
                    {
                        ApiEvent ev => root.CreateEvent( ev ),
                        ApiState state => root.CreateStates( Logger, state,
                            Localizer ),
                        ApiConnectionState state => root.CreateStates( Localizer,
                            state ),
                        _ => null
                    };

                    if (message is not null)
                    {
                        await root.DataBus.Write( message, token );
                    }
                }

                // A stream that ends normally is treated as a timeout, so it goes through the same
                // disconnect-and-retry path as a failure.
                throw new CoreException( "Connection timeout", CoreError.Timeout,
                    new TimeoutException() );
            }
            catch (Exception ex)
            {
                Logger.LogError( Consts.LOG_ID, "ZKTeco exception: {ex}",ex );
                if (root.SetDisconnected( Localizer ))
                {
                    await root.DataBus.Write( root.ListCurrentStates, token );
                    await root.DataBus.Write( root.CreateEvent( "DISCONNECTED",
                        Localizer["DISCONNECTED".ToLower()] ), token );
                }

                // When the token is cancelled, this delay throws out of the catch block, which
                // ends PostInitialize instead of retrying.
                await Task.Delay( 5000, token );
            }
        }
    }

    protected override Task UpdateSettings( RootNode<IZkApi> root, IUnit node,
        ISettings settings, IDictionary<string, (object?, object?)> dictionary,
        CancellationToken token )
    {
        // Only a change to the root's own settings restarts the connection loop. Changes on
        // controllers or doors are ignored here.
        if (root.Uid == node.Uid)
        {
            root.CancelTask();
            // The restarted loop is not awaited, so this method returns at once while the new loop
            // runs in the background.
            _ = PostInitialize( root.Uid, root.Token );
        }

        return Task.FromResult( 0 );
    }

    private async ValueTask<IUnit> processUnit( ConfigurationUnit u, IUnit parent,
        CancellationToken token )
    {
        token.ThrowIfCancellationRequested();
        // Every child is named with the localized obj_zk_push_door string whatever its
        // InternalType. If two settings share an Id, the Dictionary constructor throws.
        return await ConstructUnit( parent.Uid, u.InternalType, Localizer["obj_zk_push_door"]!,
            new Dictionary<string, object?>
                ( u.Settings.Select( x => KeyValuePair.Create( x.Id, x.Value ) ) ), parent );
    }

    protected override async
        IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(
            RootNode<IZkApi> root, IUnit unit,
            [EnumeratorCancellation] CancellationToken token )
    {
        IZkApi api = root.DeviceLogic ??
            throw new CoreException( "Service is not initialized", CoreError.NotInitialized, null );
        // The root is yielded first with an empty parent id, so consumers can register it before
        // any controller.
        yield return ( "", root );
        await foreach (ConfigurationResult parent in api.DownloadConfiguration( token ))
        {
            // Each downloaded device becomes a controller named by its DeviceType, with its Id
            // stored as the serial that later actions and subscriptions read.
            IUnit controller = await ConstructUnit( root.Uid,
                "AX_ZK_PUSH_CONTROLLER", parent.DeviceType,
                new Dictionary<string, object?>
                {
                    ["serial"] = parent.Id,
                    ["type"] = parent.DeviceType
                }, root );
            
            foreach (ConfigurationUnit u in parent.Children)
            {
                controller.AddChild( await processUnit( u, controller, token ) );
            }
            
            // The controller is yielded only after all its children are attached, so consumers
            // receive the complete subtree.
            yield return ( root.Uid, controller );
        }
    }

    protected override async
        IAsyncEnumerable<ConfigProgress> UploadConfiguration( RootNode<IZkApi> root,
            IUnit unit, [EnumeratorCancellation] CancellationToken token )
    {
        // Because this is an async iterator, an unknown type throws only when enumeration starts.
        IAsyncEnumerable<ConfigProgress> enumerable = unit.InternalType switch
        {
            "AX_ZK_PUSH_CONTROLLER" => writeControllerConfiguration( root, unit, token ),
            "AX_ZK_PUSH_DOOR" => writeDoorConfiguration( root, unit, token ),
            "AX_ZK_PUSH_SERVER" => writeRootConfiguration( root, unit, token ),
            _ => throw new NotImplementedException( unit.InternalType )
        };

        bool hasError = false;
        // Errors are tracked but stripped from the forwarded progress. A single EVT_UPLOAD_ERROR
        // event is written after the stream ends if any step failed.
        await foreach (ConfigProgress next in enumerable.WithCancellation( token ))
        {
            if (!string.IsNullOrEmpty( next.Error ))
            {
                hasError = true;
            }

            // The percent is rounded to two decimals, so 33.3333 is forwarded as 33.33.
            float percent = (float)Math.Round( next.Percent, 2 );
            yield return new ConfigProgress( percent, next.NodeName, "" );
        }
        
        if (hasError)
        {
            await root.DataBus.Write( root.CreateEvent( "EVT_UPLOAD_ERROR",
                ( string )Localizer["EVT_UPLOAD_ERROR".ToLower()] ), token );
        }
    }

    async IAsyncEnumerable<ConfigProgress> writeControllerConfiguration( RootNode<IZkApi> root, IUnit unit,
        [EnumeratorCancellation] CancellationToken token )
    {
        Logger.LogInformation(Consts.LOG_ID, "Write controller configuration {Uid}", unit.Uid);
        IZkApi api = root.DeviceLogic ??
                     throw new CoreException( "Service is not initialized", CoreError.NotInitialized, null );

        // Progress scheme: 10 at start, 50 after the controller's own configuration, and the
        // remaining 50 split across the children plus one slot. For 4 doors, count is 5 and each
        // step is 10, giving 60, 70, 80, 90 and then 100.
        float for_progress = 10f;
        yield return new ConfigProgress( for_progress, unit.Name, "" );

        for_progress +=40f;
        await foreach (ConfigurationProgress progress in api.WriteConfiguration( unit.GetApiConfiguration(), token ))
        {
            if (!string.IsNullOrEmpty( progress.Error ))
            {
                yield return new ConfigProgress( for_progress, unit.Name, progress.Error );
            }
        }

        yield return new ConfigProgress( for_progress, unit.Name, "" );

        // The extra slot keeps the last child below 100, so only the final yield reaches 100.
        int count = unit.GetChildren().Count() + 1;
        float for_single_progress = (100f - for_progress) / count;
        foreach (IUnit child in unit.GetChildren())
        {
            for_progress += for_single_progress;
            
            // Each door is written under its controller's serial, since the door has no serial of
            // its own.
            await foreach (ConfigurationProgress progress in api.WriteConfiguration( unit.GetSerial(), child.GetDoorConfiguration(), token ))
            {
                if (!string.IsNullOrEmpty( progress.Error ))
                {
                    yield return new ConfigProgress( for_progress, child.Name, progress.Error );
                }
            }

            yield return new ConfigProgress( for_progress, child.Name, "" );
        }
        
        yield return new ConfigProgress( 100, unit.Name, "" );
    }
    
    async IAsyncEnumerable<ConfigProgress> writeDoorConfiguration( RootNode<IZkApi> root,
        IUnit unit, [EnumeratorCancellation] CancellationToken token )
    {
        Logger.LogInformation(Consts.LOG_ID, "Write door configuration {Uid}", unit.Uid);
        IZkApi api = root.DeviceLogic ??
                     throw new CoreException( "Service is not initialized", CoreError.NotInitialized, null );

        // The controller is found the same way as in PerformAction. Every progress item from the
        // API is forwarded unchanged, errors included.
        IUnit? controller = root.GetChildren().FirstOrDefault(
            c => c.GetNode( unit.Uid ) is not null );
        if (controller == null)
        {
            throw new CoreException( "Node is not found", CoreError.NotFound, null );
        }

        await foreach (ConfigurationProgress progress in api.WriteConfiguration( controller.GetSerial(), unit.GetDoorConfiguration(), token ))
        {
            yield return new ConfigProgress( progress.Percent, progress.NodeName,
                progress.Error );
        }
    }

    async IAsyncEnumerable<ConfigProgress> writeRootConfiguration( RootNode<IZkApi> root, IUnit unit,
        [EnumeratorCancellation] CancellationToken token )
    {
        Logger.LogInformation(Consts.LOG_ID, "Write configuration {Uid}", root.Uid);
        float for_progress = 0;
        int count = root.GetChildren().Count() + 1;
        foreach (IUnit child in root.GetChildren())
        {
            // This is integer division. With 2 controllers, count is 3 and each step adds 33,
            // giving 33 and 66 before the final 100. Inner controller percentages are not
            // forwarded, only their errors.
            for_progress += 100 / count;
            await foreach (ConfigProgress next in writeControllerConfiguration( root,
                               child, token ))
            {
                if (!string.IsNullOrEmpty( next.Error ))
                {
                    yield return new ConfigProgress( for_progress, child.Name, next.Error );
                }
            }

            yield return new ConfigProgress( for_progress, child.Name, "" );
        }

        yield return new ConfigProgress( 100, root.Name, "" );
    }
}
