/*
 * Connects the ActiveMQ root node to a broker over a text WebSocket and turns each received alarm
 * message into an alarm state and event on the data bus. PostInitialize runs a reconnect loop: it
 * builds a fresh API from the root's broker URI, credentials and topic, connects, subscribes, then
 * stays inside ProcessEvents until the event stream ends or an error occurs, pausing five seconds
 * before the next try. State changes go out as the root's current state list followed by a
 * localized event. PerformAction returns an active alarm to connected, and UpdateSettings restarts
 * the loop when root settings change.
 */
using dralaria.driver.activemq.module.api;
using dralaria.driver.activemq.module.api.interfaces;
using dralaria.driver.activemq.module.consts;
using dralaria.driver.activemq.module.models;
using dralaria.driver.activemq.module.models.extensions;
using dralaria.lib.driver.abstraction;
using dralaria.lib.driver.service;
using dralaria.lib.driver.transport;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.activemq.module.services;

internal class ActiveMqDriver : Driver<IActiveMqApi>
{
    /// <summary>
    /// Produces the WebSocket transport for each connection attempt in CreateApi.
    /// </summary>
    private readonly ITransportFactory<ITransport<string>> _transportFactory;
    private readonly ILoggerFactory _loggerFactory;

    public override string Brand => "Apache";

    public override string Model => "ActiveMQ";

    public override string Version => "1.0.0";

    public override string ServiceOwner => "AX_ACTIVE_MQ_ROOT";

    public override string AsmName => "dralaria.driver.activemq";

    public ActiveMqDriver(ILoggerFactory loggerFactory, 
                          IMediator mediator, 
                          IStringLocalizer<ActiveMqDriver> stringLocalizer,
                          ITransportFactory<ITransport<string>> transportFactory) : base(loggerFactory.CreateLogger<ActiveMqDriver>(), mediator, stringLocalizer)
    {
        _transportFactory = transportFactory;
        _loggerFactory = loggerFactory;
    }

    /// <summary>
    /// Each pass of the loop owns one API instance; after any failure the root is marked
    /// disconnected and the whole connect sequence starts again.
    /// </summary>
    protected override async ValueTask PostInitialize(RootNode<IActiveMqApi> root, CancellationToken token)
    {
        // Transient (re)connection state is not supposed to be persisted in ixraren database
        // So, during post-initialization phase it is supposed to be reset to DISCONNECTED state,
        // because any other states (except of ALARM, which is kept between sessions),
        // might be persisted during the previous driver session.
        root.SetUnknown(Localizer);

        var brokerUri = root.GetBrokerUri();
        Logger.LogDebug(Constants.LogID, "Trying to connect to {0}", brokerUri);
        await root.WriteEvent(Localizer, "EVENT_CONNECTION_ATTEMPT", token);

        // The token is checked only between attempts; the five-second pause waits on root.Token,
        // and if that token is cancelled Task.Delay throws out of this method.
        while (!token.IsCancellationRequested)
        {
            try
            {
                // A new transport and API are built on every attempt, so the broker URI,
                // credentials and topic are read afresh at each reconnect.
                var api = await CreateApi(root, token);

                await root.SetupApi(api);
                var connectResult = await api.ConnectAsync(token);

                // A refused connection is turned into an exception so it takes the same
                // disconnected path as a transport failure.
                if (!connectResult.IsOk)
                    throw new Exception(connectResult.Error);

                await api.SubscribeAsync(token);

                if (root.SetConnected(Localizer))
                {
                    await root.DataBus.Write(root.ListCurrentStates, token);

                    await root.WriteEvent(Localizer, "EVENT_CONNECTED", token);
                }

                // Endless Event Processing Loop
                await ProcessEvents(root, api, token);
            }
            catch (OperationCanceledException ex)
            {
                Logger.LogError(Constants.LogID, "OperationCancelledException: {0}", ex);
            }
            catch (Exception ex)
            {
                // Any other failure, such as a failed connect or subscribe or a broken event
                // stream, lands here and moves the root to disconnected.
                Logger.LogError(Constants.LogID, "Error: {0}", ex.Message);

                if (root.SetDisconnected(Localizer))
                {
                    await root.DataBus.Write(root.ListCurrentStates, token);

                    await root.WriteEvent(Localizer, "EVENT_DISCONNECTED", token);
                }
            }

            // delay between reconnection attempts
            await Task.Delay(5000, root.Token);
        }
    }

    private async ValueTask<IActiveMqApi> CreateApi(RootNode<IActiveMqApi> root, CancellationToken token)
    {
        var brokerUri = root.GetBrokerUri();
        var transport = await _transportFactory.ConnectTextWebSocket(brokerUri, "stomp", ActiveMqApi.GetDataConverter(Logger), token);

        return ActiveMqApi.Construct(_loggerFactory.CreateLogger<IActiveMqApi>(),
                                     transport,
                                     root.GetUsername(),
                                     root.GetPassword(),
                                     root.GetTopic());
    }

    /// <summary>
    /// Consumes the API's event stream until it completes or the token is cancelled; returning
    /// hands control back to PostInitialize, which then waits and reconnects.
    /// </summary>
    private async ValueTask ProcessEvents(RootNode<IActiveMqApi> root, IActiveMqApi api, CancellationToken token)
    {
        // means "there is no event".
        var defaultMessage = default(AlarmMessage);

        await foreach (var message in api.GetEvents(token))
        {
            // A message equal to the default struct, every int zero and every string null, is
            // skipped rather than raising an alarm.
            if (message == defaultMessage)
            {
                Logger.LogWarning(Constants.LogID, "An out-of-format message has arrived");
                continue;
            }

            // The alarm event is timestamped from the message's OriginTime, or from the current
            // time if that text does not parse.
            if (root.SetAlarm(Localizer))
            {
                await root.DataBus.Write(root.ListCurrentStates, token);

                var alarm = root.CreateEvent("EVENT_ALARM", Localizer["EVENT_ALARM".ToLower()]!, string.Empty, message.GetDateTime());

                await root.DataBus.Write(alarm, token);
            }
        }
    }

    /// <summary>
    /// Unit configuration cannot be downloaded through this driver.
    /// </summary>
    protected override IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(RootNode<IActiveMqApi> root, IUnit unit, CancellationToken token)
        => throw new NotSupportedException();

    /// <summary>
    /// Acts as an alarm acknowledgement: with an active STATE_ALARM on the root, the root goes back
    /// to connected and the target unit's states are written; either way a localized sys-info event
    /// says whether an alarm was handled.
    /// </summary>
    protected override async Task<primitives.poco.interfaces.IMessage> PerformAction(RootNode<IActiveMqApi> root, IUnit unit, primitives.poco.interfaces.messages.IAction action, CancellationToken token)
    {
        if (root.ListCurrentStates!.StatesCollection.Any(x => x is not null &&
                                                              x.State == "STATE_ALARM" &&
                                                              x.IsActive))
        {
            // So, this is supposed to be just as STATE_CONNECTED state propagation withing the driver-plc-hdlr-ui-machine,
            // the whole thing doesn't provide mechanism to change the state of the Unit explicitly.
            root.SetConnected(Localizer);

            await root.DataBus
                      .Write(unit.ListCurrentStates, token);

            return root.CreateSysInfoEvent(Localizer, Localizer["EVENT_ALARM_HANDLED".ToLower()]!);
        }

        return root.CreateSysInfoEvent(Localizer, Localizer["EVENT_ALARM_NOT_HANDLED".ToLower()]!);
    }

    /// <summary>
    /// Only a change on the root node itself restarts the connection; changes on other nodes or an
    /// empty change set return at once.
    /// </summary>
    protected override Task UpdateSettings(RootNode<IActiveMqApi> root,
                                           IUnit node,
                                           primitives.poco.interfaces.ISettings settings,
                                           IDictionary<string, (object? oldVal, object? newVal)> changes,
                                           CancellationToken token)
    {
        Logger.LogInformation(Constants.LogID, "Start of UpdateSettings");

        if (!ReferenceEquals(node, root) || !changes.Any())
            return Task.FromResult(0);

        // If at least one of the settings is changed
        // stop the current task and restart it.

        root.CancelTask();

        // Not awaited, so UpdateSettings completes immediately while the new reconnect loop runs
        // in the background on root.Token.
        PostInitialize(root, root.Token);   // Start the new task.

        return Task.FromResult(0);
    }
}
