/*
 * Bridges a driver node tree to a Bastion server over gRPC. Initialize reads connection settings
 * from the root node and configures the connection manager, and the other public methods require
 * it to have run first. RunAsync then reconnects in a loop. Each pass either streams live events
 * only or replays missed history from a stored index before draining buffered live events. Every
 * event becomes a settings dictionary, is routed to the tree node whose "sdn" matches, and is
 * written to the root's DataBus, while device states are refreshed through the same bus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.driver.bastion3.module.protocolmapper;
using dralaria.driver.bastion3.module.services;
using dralaria.driver.bastion3.module.services.repository;
using dralaria.lib.driver.abstraction;
using dralaria.lib.driver.extension;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services;
using TelnoLio.Taurus.Roles.BWebApi.Grpc.Messages.Services;
using TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services;
using TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services;
using Grpc.Core;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.bastion3.module.api
{
    public class Bastion3Api(
        ILogger<Bastion3Api> logger,
        IStringLocalizer<Bastion3Driver> localizer,
        IBastion3Repository repository,
        IMapperFactory mapperFactory,
        IFactory factory,
        IBastionConnectionManager connectionManager,
        IBastionConfigClient configClient,
        IBastionDeviceClient deviceClient,
        IBastionEventClient eventClient) : IBastion3Api, IDisposable
    {
        /// <summary>
        /// Common shape for both live DeviceMessage and history ProtocolMessage events. History
        /// fills only the first seven fields, so the optional ones keep their defaults and
        /// processEventAsync leaves them out of the event settings.
        /// </summary>
        private record BastionEvent(
            long GlobalId,
            int MessageCode,
            int Priority,
            string RawText,
            int Sdn,
            DateTime Timestamp,
            IEnumerable<Google.Protobuf.WellKnownTypes.Any>? DetailPayloads,
            int? PassDirection = null,
            bool? CanBePassage = null,
            ulong CardCode = 0,
            string? DetectedString = null,
            int ExtInt = 0,
            double ExtDouble = 0,
            string? ExtString1 = null,
            string? ExtString2 = null
        );

        private readonly ILogger<Bastion3Api> _logger = logger;
        private readonly IBastion3Repository _repository = repository;
        private readonly IMapperFactory _mapperFactory = mapperFactory;
        private readonly IFactory _factory = factory;
        /// <summary>
        /// Injected as IStringLocalizer&lt;Bastion3Driver&gt; but stored untyped. It resolves state
        /// names and maps gRPC error details to display text.
        /// </summary>
        private readonly IStringLocalizer _localizer = localizer;
        private readonly IBastionConnectionManager _connectionManager = connectionManager;
        private readonly IBastionConfigClient _configClient = configClient;
        private readonly IBastionDeviceClient _deviceClient = deviceClient;
        private readonly IBastionEventClient _eventClient = eventClient;

        /// <summary>
        /// Stays null until Initialize assigns it, and checkInitialized relies on that to reject
        /// calls made too early.
        /// </summary>
        private RootNode<IBastion3Api> _root = null!;
        /// <summary>
        /// Guid.Empty selects the live-only branch in RunAsync. A non-empty value is compared
        /// against the stored system record to decide whether its saved event index still applies.
        /// </summary>
        private Guid _guid;
        public bool IsConnected => _connectionManager.IsConnected;
        /// <summary>
        /// UTC time of the newest history event processed so far. Live events at or before it are
        /// skipped as already handled. MinValue means no history has been processed, so nothing is
        /// skipped. It is kept across reconnect passes.
        /// </summary>
        private DateTime _lastHistoryEventTime = DateTime.MinValue;

        public void Initialize(RootNode<IBastion3Api> root)
        {
            // Must run before any settings are read, because every later call dereferences _root.
            ArgumentNullException.ThrowIfNull(root);
            _root = root;

            string ip = _root.Settings.Get<string>("ip_address");
            int port = _root.Settings.Get<int>("port");
            string username = _root.Settings.Get<string>("username");
            string password = _root.Settings.Get<string>("password");
            // If parsing fails or the setting is empty, TryParse leaves _guid as Guid.Empty, which
            // later selects the live-only mode.
            Guid.TryParse(_root.Settings.Get<string>("bastion3_guid"), out _guid);
            // SSL defaults to on and certificate checking to off when the settings are absent.
            bool useSsl = _root.Settings.Get<bool>("use_ssl", true);
            bool checkCert = _root.Settings.Get<bool>("check_certificate", false);

            // The password is not validated, so an empty one is passed through to Configure.
            if (string.IsNullOrWhiteSpace(ip) || port <= 0 || string.IsNullOrWhiteSpace(username))
                throw new Exception("IP, Port or User is not configured");

            _connectionManager.Configure(ip, port, username, password, useSsl, checkCert);
            _logger.LogInformation("Initialized: {Ip}:{Port} User: {User}", ip, port, username);
        }

        /// <summary>
        /// Delegates to the config client after the initialization guard. The client performs the
        /// load.
        /// </summary>
        public async ValueTask<Bastion3Config> LoadConfigAsync(CancellationToken token)
        {
            checkInitialized();
            return await _configClient.LoadConfigAsync(token);
        }

        /// <summary>
        /// The optional parameter defaults to an empty string and is passed before the token,
        /// matching the device client's argument order.
        /// </summary>
        public async ValueTask ExecuteCommandAsync(int sdn, int actionCode, CancellationToken token, string parameter = "")
        {
            checkInitialized();
            await _deviceClient.ExecuteCommandAsync(sdn, actionCode, parameter, token);
        }

        /// <summary>
        /// Runs until the token is cancelled. Each outer pass authorizes, processes events until
        /// the stream or the processing ends or a failure occurs, then flushes progress, logs out
        /// and waits before the next pass.
        /// </summary>
        public async ValueTask RunAsync(IStringLocalizer localizer, CancellationToken token)
        {
            checkInitialized();
            // Last error text reported on the DataBus. It stops the same failure from producing a
            // new error event on every pass, and it is cleared when the node changes back to
            // connected.
            string? error = null;
            // Cached across passes so the repository is queried only until a record exists. It is
            // also what the finally block flushes.
            Bastion3System? system = null;

            async ValueTask setConnectedStateAsync()
            {
                // Events are written and the error is cleared only when the update reports a
                // change, so repeated calls while already connected send nothing.
                var stateUpdate = Utils.UpdateAllStates(_root, _localizer, new[] { "CONNECTED" });
                if (stateUpdate.Changed)
                {
                    error = null;
                    await _root.DataBus.Write(stateUpdate.States, token);
                    await _root.DataBus.Write(_factory.CreateEvents(stateUpdate.Events), token);
                }
            }

            while (!token.IsCancellationRequested)
            {
                CancellationTokenSource? liveStreamCts = null;
                try
                {
                    // Throws RpcException on authorization failure, which is handled by the
                    // status-code branch below.
                    await _connectionManager.EnsureAuthorizedAsync(token);

                    // --- First Run Optimization ---
                    if (Equals(_guid, Guid.Empty))
                    {
                        // No persisted index is kept here. Events are processed directly from the
                        // stream with no history replay, no buffering and no state scan.
                        _logger.LogDebug("First run detected (config is empty). Running live events only.");

                        await setConnectedStateAsync();

                        await foreach (var devMsg in _eventClient.SubscribeToLiveEventsAsync(token))
                        {
                            // Unlike the channel path, this path also copies the card code,
                            // detected string and extension fields. PreparedText wins over
                            // BaseText when it is non-empty.
                            var dto = new BastionEvent(
                                devMsg.Id, devMsg.Event.MessageCode, devMsg.ProfileId,
                                !string.IsNullOrEmpty(devMsg.PreparedText) ? devMsg.PreparedText : devMsg.BaseText,
                                devMsg.Event.Sdn, devMsg.Event.Time.ToDateTime().ToLocalTime(),
                                devMsg.Details, (int)devMsg.PassDirection, devMsg.CanBePassage,
                                devMsg.Event.CardCode, devMsg.Event.DetectedString, devMsg.Event.ExtInt,
                                devMsg.Event.ExtDouble, devMsg.Event.ExtString1, devMsg.Event.ExtString2
                            );
                            await processEventAsync(dto, token);
                        }
                        // When the stream ends, the finally block still runs its logout and 5
                        // second pause before the loop retries. There is no flush here because
                        // system is still null on this path.
                        continue;
                    }

                    // --- Normal Sync ---
                    long lastIndex = await _eventClient.GetLastLogIdAsync(token);
                    // The server's current last log id is read before the live subscription
                    // starts. History sync therefore covers everything up to this point, and live
                    // events cover what follows.
                    system ??= await _repository.SystemRepository.Get(x => x.Uid == _root.Uid, token);

                    // A stored record belonging to a different configuration GUID is discarded,
                    // because its event index refers to another event log.
                    if (system is not null && !system.Guid.Equals(_guid))
                    {
                        _logger.LogInformation("Configuration GUID changed. Clearing old system state.");
                        await _repository.SystemRepository.Remove(system, token);
                        system = null;
                    }
                    if (system is null)
                    {
                        // A new record starts at the server's current index. For example, with
                        // lastIndex 5000, syncMissedHistoryAsync sees 5000 <= 5000 and returns at
                        // once, so older events are never replayed for a fresh configuration.
                        system = new Bastion3System { Uid = _root.Uid, Guid = _guid, LastEventIndex = lastIndex };
                        await _repository.SystemRepository.Update(system, token);
                    }

                    // Linked to the outer token so that cancelling either one stops the live
                    // reader, the channel processor and the periodic saver together.
                    liveStreamCts = CancellationTokenSource.CreateLinkedTokenSource(token);

                    // 1. Queue live events (Buffer up to 10.000 events)
                    var channelOptions = new BoundedChannelOptions(10000)
                    {
                        FullMode = BoundedChannelFullMode.Wait
                    };
                    // With FullMode Wait, the stream writer waits when 10000 messages are queued
                    // instead of dropping any. This lets live events accumulate while the history
                    // sync below blocks the consumer.
                    var liveEventsChannel = Channel.CreateBounded<DeviceMessage>(channelOptions);

                    // The live subscription starts before history sync so that events arriving
                    // during the replay are buffered rather than lost.
                    var liveStreamTask = Task.Run(async () =>
                    {
                        Exception? streamError = null;
                        try
                        {
                            await foreach (var devMsg in _eventClient.SubscribeToLiveEventsAsync(liveStreamCts.Token))
                            {
                                await liveEventsChannel.Writer.WriteAsync(devMsg, liveStreamCts.Token);
                            }
                        }
                        catch (Exception ex) when (ex is not OperationCanceledException)
                        {
                            _logger.LogWarning(ex, "Live events stream interrupted");
                            streamError = ex;
                        }
                        finally
                        {
                            // Completing the writer, with the stream error if there was one, tells
                            // the reader that no more data will arrive. The same path covers
                            // normal end, failure and cancellation.
                            liveEventsChannel.Writer.Complete(streamError);
                        }
                    }, token);

                    // 2. Sync history (cut gap between LastEventIndex and StartGid)
                    await syncMissedHistoryAsync(system, lastIndex, token);

                    // 3. Initial State Check
                    await updateTreeStateAsync(_root, token);

                    // 4. Process live events
                    var processingTask = processLiveEventsFromChannelAsync(liveEventsChannel.Reader, setConnectedStateAsync, liveStreamCts.Token);

                    // 5. Run Periodic Saver
                    _ = Task.Run(async () =>
                    {
                        // Once a minute the stored index advances to the server's last log id, but
                        // only upward. This limits how far back the next history sync has to go
                        // after a crash. Failures other than cancellation are ignored and retried
                        // on the next tick.
                        while (!liveStreamCts.Token.IsCancellationRequested)
                        {
                            try
                            {
                                await Task.Delay(TimeSpan.FromMinutes(1), liveStreamCts.Token);
                                long currentLogIndex = await _eventClient.GetLastLogIdAsync(liveStreamCts.Token);
                                
                                if (currentLogIndex > system.LastEventIndex)
                                {
                                    system.LastEventIndex = currentLogIndex;
                                    await _repository.SystemRepository.Update(system, liveStreamCts.Token);
                                }
                            }
                            catch (OperationCanceledException) { break; }
                            catch (Exception) { /* Ignore */ }
                        }
                    }, token);

                    // Returns as soon as either the stream ends or the processor stops. The other
                    // task is then stopped through the linked token.
                    await Task.WhenAny(liveStreamTask, processingTask);

                    // Stops the processor, the stream and the periodic saver together. The
                    // processor loop keeps polling until this token is cancelled, even after the
                    // channel completes.
                    liveStreamCts.Cancel();

                    // Waits for the processor to finish its current event, so the finally block
                    // does not flush or log out while an event is still being written.
                    await processingTask;
                }
                catch (RpcException ex)
                {
                    liveStreamCts?.Cancel();
                    _logger.LogDebug(ex, "gRPC error: {Detail}", ex.Status.Detail);
                    // An Unauthenticated status drops the cached token so that the next
                    // EnsureAuthorizedAsync call authorizes again.
                    if (ex.StatusCode == StatusCode.Unauthenticated)
                        await _connectionManager.InvalidateTokenAsync();

                    // Only Unavailable, DeadlineExceeded and Unauthenticated mark the tree
                    // disconnected. Other status codes raise an error event but leave node states
                    // unchanged.
                    bool needSetDisconnect = ex.StatusCode switch
                    {
                        StatusCode.Unavailable or StatusCode.DeadlineExceeded or StatusCode.Unauthenticated => true,
                        _ => false
                    };

                    // If exception is LOCALIZATION STRING, try to find inside
                    // else use as is.
                    // error string checked before set Disconnected status
                    var localizedKey = ex.Status.Detail ?? ex.Message;
                    // The gRPC detail is first tried as a localization key. If no resource exists,
                    // the key text itself is shown, so plain server messages pass through
                    // unchanged.
                    var localized = _localizer[localizedKey];
                    var displayError = localized.ResourceNotFound ? localizedKey : localized.Value;

                    // An error event is emitted only when the displayed text differs from the last
                    // one. Identical failures on consecutive passes produce a single event.
                    if (error != displayError)
                    {
                        IEvent evt = _root.CreateErrorEvent(_localizer, displayError, DateTime.UtcNow);
                        // Written with CancellationToken.None so the error event is still
                        // delivered while the outer token is being cancelled.
                        await _root.DataBus.Write(evt, CancellationToken.None);
                        error = displayError;
                    }

                    if (needSetDisconnect)
                    {
                        // Children are reset only when the root's state actually changes to
                        // DISCONNECTED, which avoids repeating the reset on every failed
                        // reconnect.
                        var stateUpdate = Utils.UpdateAllStates(_root, _localizer, ["DISCONNECTED"]);
                        if (stateUpdate.Changed)
                        {
                            await _root.DataBus.Write(stateUpdate.States, token);
                            await _root.DataBus.Write(_factory.CreateEvents(stateUpdate.Events), token);

                            foreach (var child in _root.GetChildren())
                                await Utils.ResetTreeStateAsync(child, _root.DataBus, _localizer, _factory, CancellationToken.None);
                        }
                    }
                }
                catch (Exception ex)
                {
                    liveStreamCts?.Cancel();
                    // Non-gRPC failures are only logged. States are left as they were, and the
                    // loop retries after the finally block's pause.
                    _logger.LogError(ex, "Critical error in RunAsync loop: {ErrorMessage}", ex.Message);

                }
                finally
                {
                    // Disposed on every path. The periodic saver and the stream task observe the
                    // cancellation triggered earlier.
                    liveStreamCts?.Dispose();

                    // flash journal events before close connection
                    if (system is not null)
                    {
                        try
                        {
                            // Saves the in-memory LastEventIndex with CancellationToken.None, so
                            // progress from history sync and the periodic saver is kept even
                            // during shutdown.
                            await _repository.SystemRepository.Update(system, CancellationToken.None);
                        }
                        catch (Exception saveEx)
                        {
                            _logger.LogError(saveEx, "Failed to flush LastEventIndex to DB on disconnect");
                        }
                    }

                    // Logout is limited to 5 seconds so that an unresponsive server cannot hold
                    // the loop.
                    using var logoutCts = new CancellationTokenSource(TimeSpan.FromSeconds(5));
                    await _connectionManager.LogoutAsync(logoutCts.Token);
                    // Pauses 5000 ms before reconnecting. It ignores the outer token, so shutdown
                    // can take up to this long after the logout.
                    await Task.Delay(500 * 10, CancellationToken.None);
                }
            }
        }

        /// <summary>
        /// Replays events from the stored index up to the server index in fixed-size batches.
        /// Progress is persisted after each batch so that an interruption resumes from the last
        /// saved batch.
        /// </summary>
        private async Task syncMissedHistoryAsync(Bastion3System system, long lastServerIndex, CancellationToken token)
        {
            // Double-check in case removed
            if (lastServerIndex <= system.LastEventIndex)
                return;

            // Used only for logging. For example, local 100 and server 4500 give a gap of 4400.
            long gap = lastServerIndex - system.LastEventIndex;
            _logger.LogInformation("Starting history sync. Local Index: {LocalIndex}, Server Index: {ServerIndex}. Gap: {GapSize} events.",
                system.LastEventIndex, lastServerIndex, gap);

            // If a batch returns exactly 2000 events, another batch is fetched. For example, with
            // a 4400 gap and contiguous ids, the batches hold 2000, 2000 and 400 events, and the
            // short last batch ends the loop. A final batch of exactly 2000 needs one more, empty,
            // fetch to stop.
            int chunkSize = 2000; // Fetch 2000 events per batch and save it
            bool hasMore = true;
            int totalProcessed = 0;

            while (hasMore && !token.IsCancellationRequested)
            {
                int processedInChunk = 0;
                // Starts at the stored index so that an empty batch leaves LastEventIndex
                // unchanged.
                long lastProcessedIndex = system.LastEventIndex;

                // Each batch requests events starting from the index saved by the previous batch.
                await foreach (ProtocolMessage msg in _eventClient.GetEventsStreamAsync(system.LastEventIndex, chunkSize, token))
                {
                    // Store fetched events timestamp
                    DateTime historyTime = msg.Time.ToDateTime();
                    // Kept in UTC, before the ToLocalTime conversion below, so that it compares
                    // directly with the UTC live event times in processLiveEventsFromChannelAsync.
                    if (historyTime > _lastHistoryEventTime)
                        _lastHistoryEventTime = historyTime;

                    var evt = new BastionEvent(
                        GlobalId: msg.Gid,
                        MessageCode: msg.MessageTypeId,
                        Priority: msg.Priority,
                        RawText: msg.MessageText ?? "",
                        Sdn: msg.SourceDeviceId,
                        Timestamp: historyTime.ToLocalTime(),
                        DetailPayloads: msg.Details?.Select(d => d.Value)
                    );

                    // Process event
                    await processEventAsync(evt, token, isHistorical: true);

                    // Mark as processed
                    lastProcessedIndex = msg.Gid;
                    processedInChunk++;
                    totalProcessed++;
                }

                // The database is written only when the batch produced events. The index saved is
                // the gid of the last event processed.
                if (processedInChunk > 0)
                {
                    // Save progress to DB after every chunk
                    system.LastEventIndex = lastProcessedIndex;
                    await _repository.SystemRepository.Update(system, token);
                }

                // If fetched less than chunk size, we reached the end
                hasMore = (processedInChunk == chunkSize);

                if (hasMore)
                {
                    _logger.LogDebug("History chunk processed ({ChunkSize}). Current Index: {CurrentIndex}. Continuing...",
                        chunkSize, system.LastEventIndex);
                }
            }

            _logger.LogInformation("History sync completed. Processed {TotalProcessed} missed events.", totalProcessed);
        }

        /// <summary>
        /// Consumes buffered live events one at a time. It invokes the connected-state callback
        /// once before the first read, and returns only on cancellation or a closed channel.
        /// </summary>
        private async Task processLiveEventsFromChannelAsync(ChannelReader<DeviceMessage> reader, Func<ValueTask>? onStreamStarted, CancellationToken token)
        {
            if (onStreamStarted != null)
                await onStreamStarted();

            while (!token.IsCancellationRequested)
            {
                try
                {
                    // Returns false once the writer has completed. The loop then polls again until
                    // the linked token is cancelled.
                    bool hasData = await reader.WaitToReadAsync(token);

                    if (!hasData || !reader.TryRead(out DeviceMessage? devMsg))
                        continue;

                    // Both sides are UTC protobuf timestamps. A live event with the same time as
                    // the newest history event is also skipped, because the comparison is
                    // at-or-before.
                    if (_lastHistoryEventTime != DateTime.MinValue && devMsg.Event.Time.ToDateTime() <= _lastHistoryEventTime)
                        continue; // Skip, because it has already been processed in syncMissedHistory

                    // This path copies pass direction and passage flags but not the card code or
                    // extension fields. For those events, the card identifier can only come from a
                    // Card detail.
                    var dto = new BastionEvent(
                        GlobalId: devMsg.Id,
                        MessageCode: devMsg.Event.MessageCode,
                        Priority: devMsg.ProfileId,
                        RawText: !string.IsNullOrEmpty(devMsg.PreparedText) ? devMsg.PreparedText : devMsg.BaseText,
                        Sdn: devMsg.Event.Sdn,
                        Timestamp: devMsg.Event.Time.ToDateTime().ToLocalTime(),
                        DetailPayloads: devMsg.Details,
                        PassDirection: (int)devMsg.PassDirection,
                        CanBePassage: devMsg.CanBePassage
                    );

                    // isHistorical false makes processEventAsync schedule a device state refresh
                    // after routing.
                    await processEventAsync(dto, token, isHistorical: false);
                }
                catch (OperationCanceledException) { return; }
                catch (ChannelClosedException) { return; }
                catch (Exception ex)
                {
                    // A single failing event is logged and skipped, and the loop goes on to the
                    // next message.
                    _logger.LogError(ex, "Error processing event");
                }
            }
        }

        /// <summary>
        /// Builds a settings dictionary from the event and its detail payloads, attaches card and
        /// person identity, and writes one event. It goes to the tree node whose "sdn" matches, or
        /// to the root as UNHANDLED_EVENT if no node matches.
        /// </summary>
        private async ValueTask processEventAsync(BastionEvent evt, CancellationToken token, bool isHistorical = false)
        {
            _logger.LogDebug("Processing event {EventId} (Code: {MessageCode}) for SDN {Sdn}", evt.GlobalId, evt.MessageCode, evt.Sdn);

            var dictSettings = new Dictionary<string, object?>
            {
                { "BastionGid", evt.GlobalId },
                { "EventCode", evt.MessageCode },
                { "Priority", evt.Priority },
                { "RawText", evt.RawText }
            };

            // Optional fields are added only when they carry a non-default value. Zero, null and
            // empty values leave their keys absent.
            if (evt.PassDirection.HasValue) dictSettings["PassDirection"] = evt.PassDirection.Value;
            if (evt.CanBePassage.HasValue) dictSettings["CanBePassage"] = evt.CanBePassage.Value;
            if (evt.CardCode > 0) dictSettings["HardwareCardCode"] = evt.CardCode;
            if (!string.IsNullOrEmpty(evt.DetectedString)) dictSettings["DetectedString"] = evt.DetectedString;
            if (evt.ExtInt != 0) dictSettings["ExtInt"] = evt.ExtInt;
            if (evt.ExtDouble != 0) dictSettings["ExtDouble"] = evt.ExtDouble;
            if (!string.IsNullOrEmpty(evt.ExtString1)) dictSettings["ExtString1"] = evt.ExtString1;
            if (!string.IsNullOrEmpty(evt.ExtString2)) dictSettings["ExtString2"] = evt.ExtString2;

            // Detail payloads can add person, card, pass, device and area keys, overwriting any
            // key already set above.
            ExtractEventDetails(evt.DetailPayloads, dictSettings);

            var settings = _factory.CreateSettings(dictSettings);

            // A Card detail number takes precedence over the event's hardware card code. The
            // detail value is used only when it is boxed as a long, and both are written in
            // decimal through ToString.
            if (dictSettings.TryGetValue("CardNumber", out object? objCard) && objCard is long cardNum)
            {
                settings.SetIdentifier(
                    new Identifier<SmartCard>(new SmartCard { Card = cardNum.ToString() }),
                    dralaria.boilerplate.data.enumeration.CardFormat.Hex);
            }
            else if (evt.CardCode > 0)
            {
                settings.SetIdentifier(
                    new Identifier<SmartCard>(new SmartCard { Card = evt.CardCode.ToString() }),
                    dralaria.boilerplate.data.enumeration.CardFormat.Hex);
            }

            string eventRawText = evt.RawText ?? "";

            if (dictSettings.TryGetValue("PersonName", out object? obj) && obj is string personName)
            {
                // The default id is the person id as text, or an empty string when no PersonId key
                // exists.
                string id = dictSettings.TryGetValue("PersonId", out object? objId) ? objId!.ToString()! : "";
                // A person that the upload wrote is named by its own uid, through the link the upload stored.
                if (objId is int outerId && await _repository.PersonLinks.GetByOuterId(_root.Uid, outerId, token) is { } link)
                    id = link.InnerId;
                // For example, TableNo "12", name "Name First" and raw text "Door" give "[12] Name
                // First | Door". With empty raw text, Trim removes the trailing space, giving
                // "[12] Name First |".
                string roomPrefix = dictSettings.TryGetValue("TableNo", out object? tableNo) ? $"[{tableNo}] " : "";
                settings.SetPerson(new dralaria.boilerplate.data.model.Person() { Uid = id, Bio = new Bio(personName, "", "")});
                eventRawText = $"{roomPrefix}{personName} | {eventRawText}".Trim();
            }

            // Nodes without an "sdn" setting compare as -1.
            var childNode = _root.GetNode(u => u.Settings?.Get("sdn", -1) == evt.Sdn);
            bool handled = false;

            if (childNode is not null)
            {
                int driverVendorId = childNode.Settings.Get<int>("driver_id");
                int deviceType = childNode.Settings.Get<int>("device_type");

                // The mapper is chosen by the node's driver_id, and it turns device_type plus the
                // message code into the event id string.
                var mapper = _mapperFactory.GetMapper(driverVendorId);
                string rawEventId = mapper.GetEventString(deviceType, default(MessageKind), evt.MessageCode);
                var e = Utils.CreateEvent(childNode, _localizer, rawEventId, settings, evt.Timestamp, eventRawText);
                
                await _root.DataBus.Write(e, token);
                handled = true;

                _logger.LogTrace("Event {EventId} mapped to {RawEventId} and routed to Unit {UnitUid}",
                    evt.GlobalId, rawEventId, childNode.Uid);

                if (!isHistorical)
                {
                    // Fire-and-forget, so event processing does not wait on a state RPC. History
                    // events skip this, because updateTreeStateAsync already queries every device
                    // once after the sync.
                    _ = UpdateSingleDeviceStateAsync(childNode, evt.Sdn, token);
                }
            }

            if (!handled)
            {
                _logger.LogWarning("Unhandled event {EventId} (Code: {MessageCode}) for SDN {Sdn}. Node not found in tree.",
                    evt.GlobalId, evt.MessageCode, evt.Sdn);

                // The root event carries the same settings but not the composed raw text.
                var unhandledEvent = Utils.CreateEvent(_root, _localizer, "UNHANDLED_EVENT", settings, evt.Timestamp);
                await _root.DataBus.Write(unhandledEvent, token);
            }
        }

        /// <summary>
        /// Each Any payload is unpacked as the first type in the chain that matches. A later
        /// payload of the same type overwrites the keys of an earlier one.
        /// </summary>
        private void ExtractEventDetails(IEnumerable<Google.Protobuf.WellKnownTypes.Any>? details, Dictionary<string, object?> parameters)
        {
            if (details is null)
                return;

            foreach (var detail in details)
            {
                if (detail.TryUnpack(out TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.Person person))
                {
                    // Build full name from available parts
                    var nameParts = new List<string>(3); // Preallocate for performance
                    // Parts are joined with spaces in Name, FirstName, SecondName order, and blank
                    // parts are skipped. If all three are blank, PersonName is still set to an
                    // empty string.
                    if (!string.IsNullOrWhiteSpace(person.Name)) nameParts.Add(person.Name);
                    if (!string.IsNullOrWhiteSpace(person.FirstName)) nameParts.Add(person.FirstName);
                    if (!string.IsNullOrWhiteSpace(person.SecondName)) nameParts.Add(person.SecondName);

                    parameters["PersonName"] = string.Join(" ", nameParts);
                    parameters["PersonId"] = person.Id;
                    // Organization is recorded only for positive ids, and TableNo only when it is
                    // non-blank.
                    if (person.OrganizationNodeId > 0) parameters["OrganizationId"] = person.OrganizationNodeId;
                    if (!string.IsNullOrWhiteSpace(person.TableNo)) parameters["TableNo"] = person.TableNo;
                }
                else if (detail.TryUnpack(out Card cardMessage))
                {
                    parameters["CardId"] = cardMessage.Id;
                    parameters["CardNumber"] = cardMessage.FullCardCode;
                    parameters["CardType"] = cardMessage.IdentifierType;
                }
                else if (detail.TryUnpack(out Pass pass))
                {
                    parameters["PassId"] = pass.Id;
                    parameters["PassCategoryId"] = pass.PassCategoryId;
                }
                else if (detail.TryUnpack(out MessageType messageType))
                {
                    // Stored as the enum name text, not its numeric value.
                    parameters["CredentialCheckResult"] = messageType.CredentialCheckResult.ToString();
                }
                else if (detail.TryUnpack(out Device? srcDevice))
                {
                    parameters["SourceDeviceDin"] = srcDevice.Din;
                    parameters["SourceDeviceName"] = srcDevice.Name;
                }
                else if (detail.TryUnpack(out ControlArea? controlArea))
                {
                    parameters["ControlAreaId"] = controlArea.Id;
                    parameters["ControlAreaName"] = controlArea.Name;
                }
            }
        }

        /// <summary>
        /// Walks the tree depth-first from the given unit. Units with a positive sdn are queried on
        /// the server, and all others are marked CONNECTED.
        /// </summary>
        private async Task updateTreeStateAsync(IUnit unit, CancellationToken token)
        {
            int sdn = unit.Settings.Get<int>("sdn", 0);

            if (sdn > 0)
            {
                await UpdateSingleDeviceStateAsync(unit, sdn, token);
                // A 20 ms pause between device queries spaces out the RPCs. It throws on
                // cancellation, which ends the walk.
                await Task.Delay(20, token);
            }
            else
            {
                // Fallback: mark as connected
                var update = Utils.UpdateAllStates(unit, _localizer, new[] { "CONNECTED" });

                if (update.Changed)
                {
                    await _root.DataBus.Write(update.States, token);
                    await _root.DataBus.Write(_factory.CreateEvents(update.Events), token);
                }
            }

            foreach (var child in unit.GetChildren())
                await updateTreeStateAsync(child, token);
        }

        /// <summary>
        /// Sets one unit's state from the server's device state. Host and instance nodes are marked
        /// connected without a query.
        /// </summary>
        private async Task UpdateSingleDeviceStateAsync(IUnit unit, int sdn, CancellationToken token)
        {
            // A zero or negative sdn has no device on the server, so nothing is queried.
            if (unit is null || sdn <= 0)
                return;

            if (unit.InternalType == "AX_BASTION3_HOST" || unit.InternalType == "AX_BASTION3_INSTANCE")
            {
                var instUpdate = Utils.UpdateAllStates(unit, _localizer, new[] { "CONNECTED" });

                if (instUpdate.Changed)
                {
                    await _root.DataBus.Write(instUpdate.States, token);
                    await _root.DataBus.Write(_factory.CreateEvents(instUpdate.Events), token);
                }

                return;
            }

            try
            {
                var deviceState = await _deviceClient.GetDeviceStateAsync(sdn, token);
                if (deviceState is not null)
                {
                    // A missing simple state is treated as code 0 before being converted to a
                    // state name.
                    int stateCode = deviceState.Simple?.Code ?? 0;
                    string newState = Utils.GetBastionStateString(stateCode);

                    // Relay exceptions
                    switch (unit.Settings.Get<int>("device_type", 0))
                    {
                        // For relay device types the generic mapping is overridden: code 0 or 1
                        // becomes CONNECTED and code 2 becomes DISCONNECTED. Any other code keeps
                        // the name from GetBastionStateString.
                        case 43: // Intelligent Relay
                        case 40: // Simple Relay
                        case 26: // Controlled Relay
                            {
                                if (stateCode is 0 or 1)
                                    newState = "CONNECTED";
                                else if (stateCode == 2)
                                    newState = "DISCONNECTED";
                            }
                            break;
                    }

                    var update = Utils.UpdateAllStates(unit, _localizer, [newState]);

                    if (update.Changed)
                    {
                        await _root.DataBus.Write(update.States, token);
                        await _root.DataBus.Write(_factory.CreateEvents(update.Events), token);
                    }
                }
            }
            catch (RpcException ex)
            {
                _logger.LogWarning(ex, "Failed to get state for SDN {Sdn}: {Detail}", sdn, ex.Status.Detail);
                // On an RPC failure the unit shows UNKNOWN. Only the states are written here, with
                // no accompanying events.
                var update = Utils.UpdateAllStates(unit, _localizer, new[] { "UNKNOWN" });

                if (update.Changed)
                    await _root.DataBus.Write(update.States, token);
            }
            catch (Exception ex)
            {
                // Other failures are logged at debug level and leave the unit's state as it was.
                _logger.LogDebug(ex, "Failed to fetch specific state for SDN {Sdn}: {ErrorMessage}", sdn, ex.Message);
            }
        }

        private void checkInitialized()
        {
            // Throws a localization key as the message, so callers can look it up for display.
            if (_root is null)
                throw new Exception("err_api_not_initialized");
        }

        public void Dispose() { }
    }
}
