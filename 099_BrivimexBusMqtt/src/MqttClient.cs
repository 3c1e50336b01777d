/*
 * Wraps an MQTTnet client to provide connection upkeep, topic subscriptions with per-topic
 * callbacks, publishing that retries on quota errors, request/response matched by correlation ID,
 * and reading and clearing of retained messages. Each incoming message goes through
 * HandleApplicationMessageReceivedAsync to the raw and typed events, to the pending request whose
 * ID it correlates with, and to every callback whose topic filter matches. _subscriptions records
 * the topics that HandleConnectedAsync resubscribes on a fresh session, while
 * _subscriptionCallbacks holds the callbacks themselves. StartMaintainingConnection runs a loop
 * that reconnects whenever the connected flag drops. Disconnect stops that loop before closing, so
 * the loop does not reconnect the client. Instances come only from Create, because the constructor
 * is private.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Json.Serialization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using MQTTnet;
using MQTTnet.Packets;
using MQTTnet.Extensions.ManagedClient;
using MQTTnet.Formatter;
using MQTTnet.Protocol;
using Newtonsoft.Json;

namespace Brivimex.Bus.Mqtt;

public class MqttClient: AsyncDisposable, IMqttClient
{
    private readonly ILogger? _logger;
    private readonly MqttClientOptions _clientOptions;
    private readonly MQTTnet.IMqttClient _client;
    /// <summary>
    /// Event handlers are wired before any Connect, and the options are built once and reused on
    /// every reconnect. The client id is the signature with '/' replaced by '_', so "svc/node1"
    /// connects as "svc_node1".
    /// </summary>
    private MqttClient(string signature, MqttConnectionConfiguration configuration, ILogger<MqttClient>? logger = null)
    {
        _logger = logger;

        // Throws for a null, empty or whitespace signature before anything is built.
        Signature = signature.CheckIsNotNullOrWhitespace();
        Configuration = configuration.CheckIsNotNull();
        MessageBuilder = new MqttMessageBuilder(signature);

        _clientOptions = ClientOptionsBuild(configuration, optionsBuilder =>
        {
            optionsBuilder.WithClientId(Signature.Replace('/', '_'));
        });

        _client = new MqttClientFactory().CreateMqttClient();
        _client.ApplicationMessageReceivedAsync += HandleApplicationMessageReceivedAsync;
        _client.ConnectedAsync += HandleConnectedAsync;
        _client.DisconnectedAsync += HandleDisconnectedAsync;
    }
    /// <summary>
    /// Disconnect runs first, so the maintain loop is stopped and the subscription records are
    /// cleared before the underlying client is disposed.
    /// </summary>
    protected override async ValueTask DisposeAsyncCore()
    {
        await Disconnect();
        _client.Dispose();
    }

    public event AsyncEventHandler<MqttDelivery> Received;
    public event AsyncEventHandler<MqttApplicationMessage> ReceivedRaw;
    public event AsyncEventHandler<MqttClientConnectedEventArgs> Connected;
    public event AsyncEventHandler<MqttClientDisconnectedEventArgs> Disconnected;

    public MqttConnectionConfiguration Configuration { get; }
    public string Signature { get; }
    public MqttMessageBuilder MessageBuilder { get; }

    /// <summary>
    /// Only sends the connect. The connected flag is set later by HandleConnectedAsync when the
    /// client raises ConnectedAsync.
    /// </summary>
    public Task<MqttClientConnectResult> Connect(CancellationToken cancellationToken = default) => _client.ConnectAsync(_clientOptions, cancellationToken);
    /// <summary>
    /// Set true in HandleConnectedAsync and false in HandleDisconnectedAsync. WaitUntilConnected
    /// and the maintain loop both wait on it.
    /// </summary>
    private readonly AsyncBoolean _connected = new(false);

    public Task<bool> WaitUntilConnected(TimeSpan? timeout = null, CancellationToken cancellationToken = default) => _connected.WaitUntilTrue(timeout, cancellationToken);

    /// <summary>
    /// The maintain loop is stopped first, because otherwise it would see the flag drop and connect
    /// again. Clearing both subscription maps means a later Connect resubscribes nothing, and
    /// earlier callbacks no longer fire.
    /// </summary>
    public async Task Disconnect(MqttClientDisconnectOptions? options = null, CancellationToken cancellationToken = default)
    {
        await StopMaintainingConnection();
        await _client.DisconnectAsync(options ?? new MqttClientDisconnectOptions(), cancellationToken);
        _subscriptions.Clear();
        _subscriptionCallbacks.Clear();
    }

    public bool IsConnected => _connected;

    private Task _maintainConnectionTask;
    private CancellationTokenSource _maintainConnectionCancellationTokenSource;
    public void StartMaintainingConnection()
    {
        // Repeated calls while the loop runs start no second loop.
        if (IsMaintainingConnection) return;

        _maintainConnectionCancellationTokenSource = new CancellationTokenSource();
        // The same token both cancels the loop and is handed to Task.Run.
        // StopMaintainingConnection awaits this task.
        _maintainConnectionTask = Task.Run(async () => await MaintainConnectionAsync(_maintainConnectionCancellationTokenSource.Token), _maintainConnectionCancellationTokenSource.Token);
    }
    public async Task StopMaintainingConnection()
    {
        if (!IsMaintainingConnection) return;

        // Cancel comes before the await. MaintainConnectionAsync catches
        // OperationCanceledException, so the loop ends quietly rather than faulting.
        _maintainConnectionCancellationTokenSource.Cancel();
        await _maintainConnectionTask;
        _maintainConnectionTask = null;
        _maintainConnectionCancellationTokenSource.Dispose();
        _maintainConnectionCancellationTokenSource = null;
    }
    /// <summary>
    /// Tied to the token source, which exists only between Start and Stop.
    /// </summary>
    public bool IsMaintainingConnection => _maintainConnectionCancellationTokenSource != null;

    /// <summary>
    /// A disconnect of a connected client is logged only while the incremented counter stays below
    /// this value, so at most four such logs appear between successful connects.
    /// HandleConnectedAsync resets the counter to 0.
    /// </summary>
    private const int _connectionFailureReportAfterAttempt = 5;
    private int _connectionAttempt = 0;

    /// <summary>
    /// Used as a set of topic filters, with every value null. It marks the topics that need a
    /// broker subscription after a reconnect without a session.
    /// </summary>
    private readonly ConcurrentDictionary<string, object?> _subscriptions = new();
    /// <summary>
    /// Maps each topic filter to its callbacks. The inner dictionary serves as a concurrent set, so
    /// the same callback added twice under one topic is stored once.
    /// </summary>
    private readonly ConcurrentDictionary<string, ConcurrentDictionary<MqttDeliveryCallback, object?>> _subscriptionCallbacks = new();
    /// <summary>
    /// Keyed by request ID. Incoming deliveries are matched against it through their header
    /// CorrelationID.
    /// </summary>
    private readonly ConcurrentDictionary<string, RequestContext> _pendingRequests = new();

    /// <summary>
    /// Every call sends a subscribe to the broker, even when the topic already has callbacks.
    /// firstSubscription only decides whether the trace is logged.
    /// </summary>
    public async Task<MqttClientSubscribeResult> Subscribe(string topic, MqttDeliveryCallback callback, MqttQualityOfServiceLevel? qos = null)
    {
        // Retain as published keeps the retain flag on messages forwarded live, so a cleared retained
        // topic still reads as a cleared delivery.
        var filter = new MqttTopicFilter { Topic = topic, QualityOfServiceLevel = qos ?? Configuration.DefaultQOS, RetainAsPublished = true };
        var subscribeOptions = new MqttClientSubscribeOptions();
        subscribeOptions.TopicFilters.Add(filter);

        // The callback is in place before the broker is asked, so retained messages that arrive
        // right after the acknowledgement reach it.
        var firstSubscription = true;
        // The add path creates a fresh set holding just this callback. The update path marks the
        // call as a repeat and adds the callback to the existing set.
        _subscriptionCallbacks.AddOrUpdate(topic,
            new ConcurrentDictionary<MqttDeliveryCallback, object?> { [callback] = null },
            (_, callbacks) =>
            {
                firstSubscription = false;
                callbacks.TryAdd(callback, null);
                return callbacks;
            });

        var result = await _client.SubscribeAsync(subscribeOptions, default);

        // Recorded only after the broker call returns, so a failed subscribe is not replayed by
        // HandleConnectedAsync.
        _subscriptions[topic] = null;

        if (firstSubscription) _logger?.LogTrace("subscribed to {topic} with {qos}", filter.Topic, filter.QualityOfServiceLevel);
        return result;
    }

    /// <summary>
    /// Drops every callback for the topic, including callbacks registered by other callers.
    /// </summary>
    public async Task<MqttClientUnsubscribeResult> Unsubscribe(string topic)
    {
        var unsubscribeOptions = new MqttClientUnsubscribeOptions();
        unsubscribeOptions.TopicFilters.Add(topic);

        var result = await _client.UnsubscribeAsync(unsubscribeOptions, default);

        _subscriptions.TryRemove(topic, out var _);
        _subscriptionCallbacks.TryRemove(topic, out var _);

        _logger?.LogTrace("unsubscribed to {topic}", topic);
        return result;
    }

    /// <summary>
    /// Removes the callback from every topic and unsubscribes only the topics left with no
    /// callbacks. For example, with A on "a/#" and "b" and B on "b", removing A unsubscribes "a/#"
    /// and keeps "b".
    /// </summary>
    public async Task<MqttClientUnsubscribeResult> Unsubscribe(MqttDeliveryCallback callback)
    {
        var topicsToUnsubscribe = new List<string>();

        foreach (var topicCallbacks in _subscriptionCallbacks)
        {
            topicCallbacks.Value.TryRemove(callback, out var _);
            if (topicCallbacks.Value.IsEmpty())
            {
                _subscriptionCallbacks.TryRemove(topicCallbacks.Key, out var _);
                topicsToUnsubscribe.Add(topicCallbacks.Key);
            }
        }

        // With no emptied topic, an empty result comes back and the broker is not contacted.
        if (topicsToUnsubscribe.IsEmpty()) return new MqttClientUnsubscribeResult(0, [], null, []);

        var unsubscribeOptions = new MqttClientUnsubscribeOptions();
        unsubscribeOptions.TopicFilters.AddRange(topicsToUnsubscribe);

        var result = await _client.UnsubscribeAsync(unsubscribeOptions, default);

        foreach (var topic in topicsToUnsubscribe) _subscriptions.TryRemove(topic, out var _);

        _logger?.LogTrace("unsubscribed to {@topics}", topicsToUnsubscribe);
        return result;
    }

    /// <summary>
    /// QoS comes from the parameters when given, else Configuration.DefaultQOS. A null payload, as
    /// RetainedClear sends, yields an empty message.
    /// </summary>
    public async Task<MqttClientPublishResult> Publish(byte[] payload, string topic, bool retained = false, PublishParameters? parameters = null)
    {
        var message = new MqttApplicationMessageBuilder()
            .WithPayload(payload)
            .WithTopic(topic)
            .WithQualityOfServiceLevel(parameters?.QOS ?? Configuration.DefaultQOS)
            .WithRetainFlag(retained)
            .Build();

        MqttClientPublishResult result;
        bool publishQuotaExceeded;
        var cancellationToken = parameters?.CancellationToken ?? default;
        // A QuotaExceeded reply is retried after PublishQuotaExceededRetryTimeout until another
        // reason code comes back or the token cancels the delay. A zero timeout instead returns a
        // built QuotaExceeded result at once.
        do
        {
            result = await _client.PublishAsync(message, cancellationToken);

            publishQuotaExceeded = (result.ReasonCode == MqttClientPublishReasonCode.QuotaExceeded);
            if (publishQuotaExceeded)
            {
                if (Configuration.PublishQuotaExceededRetryTimeout != TimeSpan.Zero)
                {
                    _logger?.LogWarning("{topic} publish quota exceeded. retrying", topic);
                    await Task.Delay(Configuration.PublishQuotaExceededRetryTimeout, cancellationToken);
                }
                else
                    return new MqttClientPublishResult(null, MqttClientPublishReasonCode.QuotaExceeded, null, []);
            }
        }
        while (publishQuotaExceeded);

        return result;
    }
    /// <summary>
    /// The string is sent as its UTF-8 bytes.
    /// </summary>
    public Task<MqttClientPublishResult> Publish(string payload, string topic, bool retained = false, PublishParameters? parameters = null) => Publish(payload.ToUTF8ByteArray(), topic, retained, parameters);
    public Task<MqttClientPublishResult> Publish(MqttMessage message, string topic, bool retained = false, PublishParameters? parameters = null)
    {
        // Parameters are applied to the message before serialising, so their values end up in the
        // JSON sent.
        parameters?.ApplyTo(message);
        return Publish(message.ToJsonByteArray(), topic, retained, parameters);
    }
    /// <summary>
    /// The payload is wrapped in a message from MessageBuilder with the configured login as its
    /// user, then sent through the MqttMessage overload.
    /// </summary>
    public Task<MqttClientPublishResult> Publish<T>(T payload, string topic, bool retained = false, PublishParameters? parameters = null) => Publish(MessageBuilder.Build()
            .WithUser(Configuration.Login)
            .WithPayload(payload), topic, retained, parameters);
    /// <summary>
    /// Requires a header ID and fills ReplyTo with the reply topic combined with the message name
    /// when it is blank. It returns the correlated delivery, or null on timeout, cancellation or
    /// any other exception; other exceptions are logged with the request digest.
    /// </summary>
    public async Task<MqttDelivery?> Request(MqttMessage request, string topic, RequestParameters? parameters = null)
    {
        request.Header.ID.CheckIsNotNullOrWhitespace(_ => $"{nameof(request.Header)}.{nameof(request.Header.ID)} must be specified");
        request.WithUser(Configuration.Login);
        if (request.Header.ReplyTo.IsNullOrWhitespace()) request.Header.ReplyTo = MqttTopic.Combine(MessageBuilder.ReplyToTopic, request.Header.Name);

        try
        {
            var requestContext = new RequestContext(request) { ProgressReceived = parameters?.ProgressCallback };
            // The context is registered before publishing, so a reply arriving before
            // WaitForResponse starts is still matched in HandleApplicationMessageReceivedAsync.
            _pendingRequests.TryAdd(requestContext.ID, requestContext);
            try
            {
                await Publish(request, topic, parameters: parameters);
                // The timeout falls back to Configuration.DefaultRequestTimeout when the
                // parameters give none.
                return await requestContext.WaitForResponse(parameters?.Timeout ?? Configuration.DefaultRequestTimeout, parameters?.CancellationToken ?? default);
            }
            catch (TimeoutException)
            {
                return null;
            }
            catch (OperationCanceledException)
            {
                return null;
            }
            catch(Exception exception)
            {
                _logger?.LogError(exception, "exception requesting {@digest}", request.DigestGet());
                return null;
            }
        }
        finally
        {
            // Runs on every exit path, so no context stays in _pendingRequests after the call
            // ends.
            if (_pendingRequests.TryRemove(request.Header.ID, out var requestContext)) requestContext.Dispose();
        }
    }
    /// <summary>
    /// A response without a priority takes the request's priority, and it is sent to the request's
    /// ReplyTo topic.
    /// </summary>
    public Task<MqttClientPublishResult> Respond(MqttDelivery request, MqttMessage response, PublishParameters? parameters = null)
    {
        if (response.Header.Priority.IsNull()) response.WithPriority(request.Header.Priority);
        return Publish(response, request.Header.ReplyTo, parameters: parameters);
    }
    /// <summary>
    /// Uses the request's ProgressTo topic. Because the serialised bytes are published directly,
    /// the parameters are not applied to the progress message, unlike Respond.
    /// </summary>
    public Task<MqttClientPublishResult> ReportProgress(MqttDelivery request, MqttMessage progress, PublishParameters? parameters = null)
    {
        if (progress.Header.Priority.IsNull()) progress.WithPriority(request.Header.Priority);
        return Publish(progress.ToJsonByteArray(), request.Header.ProgressTo, parameters: parameters);
    }
    /// <summary>
    /// Collects retained deliveries through a temporary callback on the topic. It returns once
    /// expectedCount is reached; on timeout it returns whatever arrived. Cancellation by the caller
    /// is rethrown, and other failures return null.
    /// </summary>
    public async Task<IReadOnlyCollection<MqttDelivery>?> RetainedGet(string topic, int? expectedCount = null, TimeSpan? timeout = null, CancellationToken? cancellationToken = null)
    {
        var completionToken = new TaskCompletionSource<IReadOnlyCollection<MqttDelivery>>();
        var received = new ConcurrentBag<MqttDelivery>();

        Task DeliveryReceived(IMqttClient sender, MqttDelivery delivery)
        {
            // Live, non-retained messages on the topic are ignored.
            if (delivery.IsRetained)
            {
                // With expectedCount 3, the first three retained deliveries are kept and the third
                // completes the result. With null, nothing completes by count, so the result comes
                // only at the timeout.
                if (expectedCount.IsNull() || expectedCount > received.Count) received.Add(delivery);
                if (expectedCount == received.Count) completionToken.TrySetResult(received);
            }
            return Task.CompletedTask;
        }

        try
        {
            // The default timeout is Configuration.DefaultRequestTimeout. The registration turns
            // either the timeout or the caller's token into a cancelled completion task.
            using (var timeoutTokenSource = new CancellationTokenSource(timeout ?? Configuration.DefaultRequestTimeout))
            using (var linkedTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken ?? default, timeoutTokenSource.Token))
            using (var linkedTokenRegistration = linkedTokenSource.Token.Register(() => completionToken.TrySetCanceled()))
            {
                try
                {
                    await Subscribe(topic, DeliveryReceived);
                    return await completionToken.Task;
                }
                catch (OperationCanceledException)
                {
                    // Only a timeout while the caller's token is absent or still uncancelled
                    // counts as a normal end, returning the partial bag.
                    if (timeoutTokenSource.IsCancellationRequested && (cancellationToken.IsNull() || cancellationToken.Value.IsCancellationRequested.IsFalse()))
                    {
                        return received;
                    }
                    throw;
                }
                catch
                {
                    return null;
                }
            }
        }
        finally
        {
            // Delegates built from the same local function and target compare equal, so this
            // removes the callback added above. The topic is unsubscribed only if no other
            // callback uses it.
            await Unsubscribe(DeliveryReceived);
        }
    }
    /// <summary>
    /// A retained message is cleared by publishing an empty retained payload to its exact topic.
    /// The null-or-whitespace check runs inside the async local function, so its exception surfaces
    /// through the returned task.
    /// </summary>
    public Task RetainedClear(string topic, int? expectedCount = null, TimeSpan? timeout = null, CancellationToken? cancellationToken = null)
    {
        async Task clear()
        {
            // Publish parameters exist only when the caller passed a token.
            var parameters = cancellationToken.IsNotNull() ? new PublishParameters { CancellationToken = cancellationToken.Value } : default;
            // A wildcard filter cannot be cleared directly. The retained messages under it are
            // read first, then each concrete topic is cleared; a null read clears nothing.
            if (topic.CheckIsNotNullOrWhitespace().IsWildcard())
            {
                var retained = await RetainedGet(topic, expectedCount, timeout, cancellationToken);
                if (retained.IsNotNull())
                {
                    foreach (var message in retained)
                        await Publish(default(byte[]), message.Topic, true, parameters);
                }
            }
            else
                await Publish(default(byte[]), topic, true, parameters);
        }

        return clear();
    }
    #region client management
    /// <summary>
    /// Builds MQTT 5 options over TCP with the configured buffer size, timeout and keep-alive. TLS
    /// is added when configured and credentials when a login is set. configureBuilder runs last, so
    /// its settings override the earlier ones.
    /// </summary>
    private static MqttClientOptions ClientOptionsBuild(MqttConnectionConfiguration configuration, Action<MqttClientOptionsBuilder>? configureBuilder = null)
    {
        var optionsBuilder = new MqttClientOptionsBuilder()
            .WithTcpServer(optionsBuilder =>
            {
                optionsBuilder.BufferSize = configuration.TcpServer.BufferSize;
            })
            .WithEndPoint(new System.Net.DnsEndPoint(configuration.TcpServer.Address, configuration.TcpServer.Port))
            .WithProtocolVersion(MqttProtocolVersion.V500)
            .WithCleanSession(true);

        if (configuration.TcpServer.Tls)
            optionsBuilder.WithTlsOptions(new MqttClientTlsOptions
            {
                UseTls = true,
                SslProtocol = System.Security.Authentication.SslProtocols.Tls11 | System.Security.Authentication.SslProtocols.Tls12,
            });

        if (configuration.Login.IsNotNullOrEmpty())
            optionsBuilder.WithCredentials(configuration.Login, configuration.Password);

        optionsBuilder
            .WithTimeout(configuration.CommunicationTimeout)
            .WithKeepAlivePeriod(configuration.KeepAlivePeriod);

        configureBuilder?.Invoke(optionsBuilder);
        return optionsBuilder.Build();
    }
    /// <summary>
    /// Loops until cancelled, pausing AutoReconnectDelay only after a NotConnected outcome. Any
    /// other exception ends the loop after logging, and the loop does not restart by itself.
    /// </summary>
    private async Task MaintainConnectionAsync(CancellationToken cancellationToken)
    {
        _logger?.LogDebug("maintaining connection started at {host}:{port} as {login}", Configuration.TcpServer.Address, Configuration.TcpServer.Port, Configuration.Login);
        try
        {
            while (cancellationToken.IsCancellationRequested.IsFalse())
            {
                var (reconnectResult, authenticateResult) = await ReconnectIfRequiredAsync(cancellationToken);
                if (reconnectResult == ReconnectionResult.NotConnected)
                    await Task.Delay(Configuration.AutoReconnectDelay, cancellationToken);
            }
        }
        catch (OperationCanceledException)
        {
        }
        catch (Exception exception)
        {
            _logger?.LogError(exception, "exception while maintaining connection");
        }
        _logger?.LogDebug("maintaining connection stopped at {host}:{port}", Configuration.TcpServer.Address, Configuration.TcpServer.Port);
    }
    private async Task<(ReconnectionResult reconnectResult, MqttClientConnectResult? authenticateResult)> ReconnectIfRequiredAsync(CancellationToken cancellationToken)
    {
        // The loop waits on the connected flag turning false. When this check comes out false, no
        // connect is tried and NotConnected makes the loop pause.
        if (await _connected.WaitUntilFalse(cancellationToken: cancellationToken).IsFalse())
            return (ReconnectionResult.NotConnected, null);

        try
        {
            var authenticateResult = await Connect(cancellationToken);
            // A connect the broker refuses comes back as a result, not a throw, and counts as not
            // connected.
            if (authenticateResult.ResultCode != MqttClientConnectResultCode.Success) return (ReconnectionResult.NotConnected, authenticateResult);
            // Recovered means the broker kept the session. With the clean start used here, a
            // success comes back as Reconnected.
            var reconnectResult = authenticateResult.IsSessionPresent ? ReconnectionResult.Recovered : ReconnectionResult.Reconnected;
            return (reconnectResult, authenticateResult);
        }
        catch (Exception exception)
        {
            try
            {
                // A connect that throws is passed to HandleConnectingFailed and then reported as
                // NotConnected, so the loop retries after the delay.
                await HandleConnectingFailed(new(exception));
            }
            catch (Exception handleConnectingFailedException)
            {
                _logger?.LogError(handleConnectingFailedException, "exception handling connection failure");
            }
        }
        return (ReconnectionResult.NotConnected, null);
    }
    /// <summary>
    /// Sets the flag and resubscribes the reply and progress filters at QoS 1 before raising
    /// Connected. It then resubscribes the recorded topics that the Connected handlers did not
    /// subscribe again themselves.
    /// </summary>
    private async Task HandleConnectedAsync(MqttClientConnectedEventArgs arguments)
    {
        _connected.Value = true;
        _connectionAttempt = 0;

        _logger?.LogDebug("connected at {host}:{port} as {login} with {@authResult}", Configuration.TcpServer.Address, Configuration.TcpServer.Port, Configuration.Login, arguments.ConnectResult);

        // Taking a snapshot and clearing the map lets Subscribe calls made by Connected handlers
        // be told apart from the older records.
        var subscriptionsToSynchronize = new HashSet<string>(_subscriptions.Select(pair => pair.Key));
        _subscriptions.Clear();

        var repliesTopicFilter = MqttTopic.Combine(MessageBuilder.ReplyToTopic, '#');
        await _client.SubscribeAsync(repliesTopicFilter, MqttQualityOfServiceLevel.AtLeastOnce);
        _logger?.LogDebug("listening replies at {topicFilter}", repliesTopicFilter);

        var progressTopicFilter = MqttTopic.Combine(MessageBuilder.ProgressToTopic, '#');
        await _client.SubscribeAsync(progressTopicFilter, MqttQualityOfServiceLevel.AtLeastOnce);
        _logger?.LogDebug("listening progress at {topicFilter}", progressTopicFilter);

        await Connected.InvokeAsync(this, arguments);

        if (arguments.ConnectResult.IsSessionPresent.IsFalse())
        {
            // For example, with snapshot {a, b} and a handler that subscribes a, only b is
            // resubscribed here, using DefaultQOS rather than its original QoS.
            subscriptionsToSynchronize.ExceptWith(_subscriptions.Select(pair => pair.Key));
            if (subscriptionsToSynchronize.IsNotEmpty())
            {
                var subscibeOptions = new MqttClientSubscribeOptions
                {
                    TopicFilters = subscriptionsToSynchronize
                        .Select(topic => new MqttTopicFilter { Topic = topic, QualityOfServiceLevel = Configuration.DefaultQOS, RetainAsPublished = true })
                        .ToList(),
                };
                // These topics are added back to _subscriptions below, so a later reconnect
                // resubscribes them again.
                await _client.SubscribeAsync(subscibeOptions);
                _logger?.LogTrace("resubscribed {count} subscriptions", subscibeOptions.TopicFilters.Count);
            }
        }
        // Runs whether or not a session was present, so every snapshot topic is recorded again for
        // the next reconnect.
        foreach (var topic in subscriptionsToSynchronize) _subscriptions[topic] = null;
    }
    private async Task HandleDisconnectedAsync(MqttClientDisconnectedEventArgs arguments)
    {
        // Dropping the flag wakes the maintain loop waiting in ReconnectIfRequiredAsync.
        _connected.Value = false;

        // A failed connect attempt, as opposed to a lost connection, is always logged as a warning
        // and leaves the counter untouched.
        if (arguments.ClientWasConnected)
        {
            if (++_connectionAttempt < _connectionFailureReportAfterAttempt)
                _logger?.LogDebug(arguments.Exception, "disconnected at {host}:{port} as {login} when wasConnected={wasConnected} with {@result}", Configuration.TcpServer.Address, Configuration.TcpServer.Port, Configuration.Login, arguments.ClientWasConnected, arguments.ConnectResult);
        }
        else
            _logger?.LogWarning(arguments.Exception, "connecting failed at {host}:{port} as {login} with {@result}", Configuration.TcpServer.Address, Configuration.TcpServer.Port, Configuration.Login, arguments.ConnectResult?.ResultCode);

        await Disconnected.InvokeAsync(this, arguments);
    }
    private Task HandleConnectingFailed(ManagedProcessFailedEventArgs arguments)
    {
        return Task.CompletedTask;
    }
    #endregion
    /// <summary>
    /// The raw event fires for every message, but the typed event, request matching and callbacks
    /// need a delivery from ToDelivery. A message that gives null stops after the raw event.
    /// </summary>
    private async Task HandleApplicationMessageReceivedAsync(MqttApplicationMessageReceivedEventArgs arguments)
    {
        // Event handlers are started without awaiting, with the logger passed to NoWait, so a slow
        // handler does not hold up delivery.
        ReceivedRaw.InvokeAsync(this, arguments.ApplicationMessage).NoWait(_logger);

        var delivery = arguments.ApplicationMessage.ToDelivery();
        if (delivery.IsNull()) return;

        Received.InvokeAsync(this, delivery).NoWait(_logger);

        if (delivery.Header.CorrelationID.IsNotNullOrWhitespace())
        {
            // Only the correlated request is awaited here, handing it the delivery before
            // callbacks run.
            if (_pendingRequests.TryGetValue(delivery.Header.CorrelationID, out var requestContext))
                await requestContext.CorrelatedDeliveryReceived(delivery);
        }

        // A callback runs once for each of its filters that matches the topic. A callback on both
        // "a/#" and "a/b" runs twice for a message on "a/b", each time on its own task, in no
        // fixed order.
        foreach (var callback in _subscriptionCallbacks
            .Where(topicCallbacks => topicCallbacks.Value.IsNotEmpty() && MqttTopic.IsMatch(delivery.Topic, topicCallbacks.Key))
            .SelectMany(topicCallbacks => topicCallbacks.Value.Keys))
        {
            Task.Run(() => callback(this, delivery)).NoWait(_logger);
        }
    }
    /// <summary>
    /// Loggers come from the factory when one is given; otherwise the client logs nothing.
    /// </summary>
    public static MqttClient Create(string signature, MqttConnectionConfiguration configuration, ILoggerFactory? loggerFactory = null) => new(signature, configuration, loggerFactory?.CreateLogger<MqttClient>());
}
