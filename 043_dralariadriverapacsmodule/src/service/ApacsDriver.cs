/*
 * Connects a RootNode to an APACS server through IApacsApi and feeds the node tree and its
 * DataBus. DownloadConfiguration turns the server configuration into units under the root.
 * PerformAction sends a unit's command by its system address. PostInitialize runs the long-lived
 * connect, poll and listen loop that converts server messages into states and events, and
 * UpdateSettings restarts that loop when the root's own settings change. The retry logic in that
 * loop reads and writes one field, _connectionState, which decides whether a failure is announced
 * with disconnect events.
 */
using System.Runtime.CompilerServices;
using dralaria.driver.apacs.module.api;
using dralaria.driver.apacs.module.consts;
using dralaria.driver.apacs.module.extensions;
using dralaria.driver.apacs.module.models;
using dralaria.driver.apacs.module.models.responses;

using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.driver.apacs.module.service;

public class ApacsDriver : Driver<IApacsApi>
{
    public override string Brand => "AAM SYSTEMS";
    public override string Model => "APACS";
    public override string Version => "1.0.0";
    public override string AsmName => "dralaria.driver.apacs";
    /// <summary>
    /// This value matches the InternalType that DownloadConfiguration excludes when it searches for
    /// a parent node.
    /// </summary>
    public override string ServiceOwner => "AX_APACS";

    /// <summary>
    /// Set to FirstConnectionAttempt when PostInitialize starts, to Connected right after
    /// ConnectAsync succeeds, and to Disconnected after any failure in the loop.
    /// </summary>
    private ApacsDriver.ConnectionState _connectionState;
    /// <summary>
    /// Used only in PostInitialize, to resolve the IApacsApi instance that is installed on the
    /// root.
    /// </summary>
    private readonly IServiceProvider _provider;
    private readonly IOptions<ApacsOptions> _apacsOptions;
    
    public ApacsDriver(ILogger<ApacsDriver> logger,
        IMediator mediator,
        IStringLocalizer<ApacsDriver> stringLocalizer,
        IServiceProvider serviceProvider,
        IOptions<ApacsOptions> apacsOptions)
        : base(logger, mediator, stringLocalizer)
    {
        _provider = serviceProvider;
        _apacsOptions = apacsOptions;
    }

    /// <summary>
    /// Yields pairs of parent uid and unit. The root comes first, then one unit per configuration
    /// object, each attached to the parent chosen below.
    /// </summary>
    protected override async IAsyncEnumerable<(string, IUnit)> DownloadConfiguration(RootNode<IApacsApi> root, 
        IUnit unit,
        [EnumeratorCancellation] CancellationToken token)
    {
        Logger.LogDebug(ApacsConsts.LogId, "{Brand} {Model} Download configuration", Brand, Model);
	    var api = root.DeviceLogic ?? throw new CoreException("Services aren't initialized", CoreError.Internal);
   	    // The root has no parent, so it is paired with an empty uid and emitted before any object
   	    // that refers to it.
   	    yield return (string.Empty, root);
    	await foreach (var apacsObject in api.GetConfiguration(token))
    	{
            var parentUid = string.Empty;
            // Objects of type "RT" hang directly under the root. All other objects name their
            // parent only through ParentSysId.
            if (apacsObject.LeafInternalType == "RT")
            {
                parentUid = root.Uid;
            }
            else
            {
                // Finds the node whose param_sys_addr_id equals the object's ParentSysId and skips
                // the root itself. When no node matches, parentUid stays empty and the unit is
                // yielded with no parent.
                var parent = root.GetNode(node => node.InternalType != "AX_APACS" &&
                                                node.Settings.Get<string>("param_sys_addr_id") == apacsObject.ParentSysId);
                if (parent is not null)
                {
                    parentUid = parent.Uid;
                }
            }
            IUnit objectUnit = await ConstructUnit(parentUid, 
                                                   apacsObject.InternalType, 
                                                   apacsObject.Name,
                                                   apacsObject.Settings, 
                                                   root);
            yield return (parentUid, objectUnit);
    	}
    }

    protected override async Task<IMessage> PerformAction(RootNode<IApacsApi> root,
        IUnit unit,
        IAction action,
        CancellationToken token)
    {
        try
	    {
		    // The missing-api and validation failures below are thrown only to reach the catch
		    // block. Every error here becomes a failure event instead of leaving the method.
		    var api = root.DeviceLogic ?? throw new ArgumentNullException("Apacs api is not initialized");
		    // The command is addressed by the unit's system address, so a unit without
		    // param_sys_addr_id cannot be targeted.
		    var sysAddrId = unit.Settings.Get<string>("param_sys_addr_id", string.Empty);
		    if (string.IsNullOrWhiteSpace(sysAddrId))
		    {
			    throw new ArgumentNullException("param_sys_addr_id or unit cannot be null or zero");
		    }
		    
		    var actionId = action.Id;
		    if (string.IsNullOrWhiteSpace(actionId))
		    {
			    throw new ArgumentNullException("actionId cannot be null or zero");
		    }
		    
		    ApacsActionResult result = await api.ExecuteCommandAsync(sysAddrId, actionId, token);
		    // The event's title is the localized text keyed by the lower-cased action id, for
		    // example "Open" looks up "open". Its detail is the server's result description.
		    return unit.CreateEvent(action.Id, Localizer[action.Id.ToLower()], result.Description);
	    }
	    catch (Exception e)
	    {
            Logger.LogError(ApacsConsts.LogId, $"Action: \"{action.Id}\" on \"{unit.Uid}\" error: {e.Message}");
		    // The error is logged first, then turned into a failure event built from the unit.
		    return unit.CreatePerfomedActionWithFailEvent(Localizer, Logger, _apacsOptions);
	    }
    }

    protected override async ValueTask PostInitialize(RootNode<IApacsApi> root, CancellationToken token)
    {
	    // Reset at the start of each connection attempt, so a stale configuration is reported at
	    // most once per attempt.
	    var wasNotActualConfigMessage = false;
	    _connectionState = ConnectionState.FirstConnectionAttempt;
        // The api is resolved and attached to the root before any settings are read, so
        // DeviceLogic is set for the other overrides.
        var api = _provider.GetService<IApacsApi>() ?? 
		          throw new CoreException("Services aren't initialized", CoreError.Internal);
	    await root.SetupApi(api);
	    var host = root.Settings.Get("param_address", "127.0.0.1");
	    var port = root.Settings.Get("param_port", "7010");
	    var login = root.Settings.Get("param_login", "");
	    var password = root.Settings.Get("password", "");
        
        // Обратная совместимость: если пароль пустой, пробуем тестовый параметр param_password
        if (string.IsNullOrWhiteSpace(password))
        {
            var legacyPassword = root.Settings.Get("param_password", "");
            if (!string.IsNullOrEmpty(legacyPassword))
            {
                password = legacyPassword;
                Logger.LogInformation(ApacsConsts.LogId, "Using legacy api_user_password configuration");
            }
        }
	    
        var rabbitHost = root.Settings.Get("rabbit_param_host", "127.0.0.1");
        var rabbitPort = root.Settings.Get("rabbit_param_port", "5672");
        var rabbitLogin = root.Settings.Get("rabbit_param_login", "apacs_consumer");
        var rabbitPassword = root.Settings.Get("rabbit_param_password", "<RABBIT_PASSWORD>");
        var featureProfile = root.Settings.Get("param_feature_profile", "TApcCustomFeature_DRAREREX_Test");
	    var connectionSettings = new ConnectionSettings(host, 
                                                    port,
                                                    login,
                                                    password,
                                                    rabbitHost,
                                                    rabbitPort,
                                                    rabbitLogin,
                                                    rabbitPassword,
                                                    featureProfile);
	    
	    // Initial states are published before the first connection attempt, so consumers see every
	    // unit even while the server is unreachable.
	    foreach (var unitState in root.SetInitialStates(Localizer, Logger))
	    {
		    await root.DataBus.Write(unitState, token);
	    }
	    
	    // Each pass is one full session: connect, start polling, connect to RabbitMQ, refresh
	    // states, then listen. If the message stream ends without an error, the loop reconnects at
	    // once with no delay.
	    while (!token.IsCancellationRequested)
	    {
		    wasNotActualConfigMessage = false;
		    try
		    {
			    await api.ConnectAsync(connectionSettings, token);
                Logger.LogInformation(ApacsConsts.LogId, "Created session");
                // Connected is set before RabbitMQ is joined, so a RabbitMQ failure after this
                // point still counts as a drop from a live connection.
                _connectionState = ConnectionState.Connected;
                var createSessionMessage = root.CreateCreatedSessionEvent(Localizer, Logger, _apacsOptions);
                await root.DataBus.Write(createSessionMessage, token);
                api.StartWebApiPollingUntilFailure(token);
                Logger.LogInformation(ApacsConsts.LogId, "Started web api polling");
			    await api.SafeConnectToRabbitMq(token);
                Logger.LogInformation(ApacsConsts.LogId, "Connected to RabbitMQ");
                var connectRabbitMqEvent = root.CreateConnectedToRabbitMqEvent(Localizer, Logger, _apacsOptions);
                await root.DataBus.Write(connectRabbitMqEvent, token);
                // The current states are written only when SetState reports a change, which avoids
                // duplicate publications.
                var hasChanges = root.SetState(Localizer, Logger, "STATE_CONNECTED");
                if (hasChanges)
                {
                    await root.DataBus.Write(root.ListCurrentStates, token);                    
                }
                
                // Re-reads the server configuration to bring each known unit's state up to date
                // after the connection.
                await foreach (var apacsObject in api.GetConfiguration(token))
                {
                    IStates unitSetState;
                    try
                    {
                        unitSetState = root.UpdateStateOnConnected(apacsObject, Localizer, Logger);
                        if (unitSetState is not null)
                        {
                            await root.DataBus.Write(unitSetState, token);
                        }
                    }
                    catch (NotActualConfigurationException e)
                    {
                        // A missing unit means the local tree is out of date. Only the first such
                        // unit per attempt raises an event, and later ones are ignored silently.
                        if (!wasNotActualConfigMessage)
                        {
                            Logger.LogWarning(ApacsConsts.LogId, "Not found unit with sysAddr = " + e.SysAddr + ". Need to download configuration");
                            var notActualConfigEvent = root.CreateNotActualConfigurationEvent(Localizer, Logger, _apacsOptions);
                            await root.DataBus.Write(notActualConfigEvent, token);
                            wasNotActualConfigMessage = true;
                        }
                    }
                }
                Logger.LogInformation(ApacsConsts.LogId, "Updated states");

                // The stream yields notifications, event objects and exceptions mixed together as
                // plain objects.
                await foreach (object message in api.ReadMessagesFromApacsServer(token))
                {
                    if (message is Exception exception)
                    {
                        // Rethrowing an exception from the stream sends it to the catch block
                        // below, which marks the units disconnected and schedules a retry.
                        throw exception;
                    }
                    if (message is ApacsNotify apacsNotify)
                    {
                        IEnumerable<IState> unitSetStates = root.UpdateState(apacsNotify, Localizer, Logger);
                        foreach (IState unitSetState in unitSetStates)
                        {
                            await root.DataBus.Write(unitSetState, token);
                        }
                        continue;
                    }
                    // Arms are tried in order, so the specific event types are matched before the
                    // general ApacsEvent arm. Any other message maps to null and is dropped.
                    IEvent? eventMessage = message switch
                    {
                        ApacsGrantedByOperatorEvent grantedByOperatorEvent => 
                                root.CreateEvent(grantedByOperatorEvent, Localizer, Logger, _apacsOptions),
                        ApacsDoorLockEvent doorLockEvent => 
                                root.CreateEvent(doorLockEvent, Localizer, Logger, _apacsOptions),
                        ApacsCardEvent cardEvent => 
                                root.CreateEvent(cardEvent, Localizer, Logger, _apacsOptions),
                        ApacsLoginEvent loginEvent => 
                                root.CreateEvent(loginEvent, Localizer, Logger, _apacsOptions),
                        ApacsEvent apacsEvent => 
                                root.CreateEvent(apacsEvent, Localizer, Logger, _apacsOptions),
                        _ => null
                    };
                    if (eventMessage is not null)
                    {
                        await root.DataBus.Write(eventMessage, token);
                    }
                }
            }
            catch (Exception ex)
            {
                // On any failure, each node gets a disconnected state where
                // UpdateStateOnDisconnected returns one.
                foreach (var node in root.GetNodes())
                {
                    IStates? unitSetState = root.UpdateStateOnDisconnected(node, Localizer, Logger);
                    if (unitSetState is not null)
                    {
                        await root.DataBus.Write(unitSetState, token);
                    }
                }

                // Disconnect events fire only when leaving a first attempt or a live session.
                // Retries while already Disconnected stay silent until a connection succeeds
                // again.
                if (_connectionState == ConnectionState.FirstConnectionAttempt ||
                    _connectionState == ConnectionState.Connected)
                {
                    IEvent? disconnectByReasonEvent = null;
                    if (ex is RabbitMqConnectionException)
                    {
                        disconnectByReasonEvent =
                            root.CreateRabbitMqDisconnectEvent(Localizer, Logger, _apacsOptions);
                    }
                    else
                    {
                        if (ex is PingFailedException)
                        {
                            disconnectByReasonEvent =
                                root.CreatePingDisconnectEvent(Localizer, Logger, _apacsOptions);
                        }
                    }

                    // When a cause is known, the cause event is written first and the general
                    // disconnect event second.
                    var disconnectEvent = root.CreateDisconnectErrorEvent(Localizer, Logger, _apacsOptions);
                    if (disconnectByReasonEvent is not null)
                    {
                        await root.DataBus.Write(disconnectByReasonEvent, token);
                    }
                    await root.DataBus.Write(disconnectEvent, token);
                }
                _connectionState = ConnectionState.Disconnected;
                Logger.LogError(ApacsConsts.LogId, ex, ex.Message);
                // Waits 5 seconds before retrying. Once the token is cancelled, this delay throws
                // and the exception leaves PostInitialize.
                await Task.Delay(5_000, token);
            }
	    }
    }

    protected override Task UpdateSettings(RootNode<IApacsApi> root,
        IUnit node,
        ISettings settings,
        IDictionary<string, (object oldVal, object newVal)> changes,
        CancellationToken token)
    {
        // Only changes to the root's settings restart the connection. Changes on child units need
        // no action here.
        if (node is not RootNode<IApacsApi> rootNode)
        {
            return Task.CompletedTask;
        }
        var deviceLogic = root.DeviceLogic ?? throw new CoreException("Service cannot be initialized", CoreError.Internal);
        // The running loop is stopped through root.CancelTask before a new one is started. The new
        // PostInitialize reads the root's token source after that call and is not awaited, so the
        // method returns at once.
        root.CancelTask();
        var task = PostInitialize(root, root.TokenSource.Token);
        return Task.CompletedTask;
    }

    /// <summary>
    /// Whether a failure produces disconnect events depends on which of these values is current
    /// when it happens.
    /// </summary>
    private enum ConnectionState
    {
        FirstConnectionAttempt,
        Connected,
        Disconnected
    }
}
