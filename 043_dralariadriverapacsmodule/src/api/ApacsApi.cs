/*
 * Connects to an APACS server through an ApacsClient and exposes three services: a single stream
 * of incoming messages, a depth-first walk of the server's object tree, and command execution with
 * readable results. Messages arrive only after SafeConnectToRabbitMq has attached the handlers.
 * Each RabbitMQ JSON message is turned into a typed event or notify object by its msgType and
 * marker properties, then written to a bounded channel that ReadMessagesFromApacsServer drains.
 * RabbitMQ connection errors and failed web API pings are written to the same channel as exception
 * objects, so the reader sees failures in order with the events.
 */
using dralaria.driver.apacs.module.consts;
using dralaria.driver.apacs.module.extensions;
using dralaria.driver.apacs.module.models;
using dralaria.driver.apacs.module.models.responses;
using dralaria.driver.apacs.module.utils;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading.Channels;

namespace dralaria.driver.apacs.module.api
{
    public class ApacsApi : IApacsApi
    {
        private readonly IStringLocalizer _localizer;
        private readonly ILogger _logger;
        private readonly ILoggerProvider _loggerProvider;

        private bool _disposed = false;

        /// <summary>
        /// Capacity is 600 items; with FullMode Wait, a write to a full channel waits until the
        /// reader takes an item instead of dropping one. AllowSynchronousContinuations false keeps
        /// the reader's code from running on the writer's thread.
        /// </summary>
        private readonly Channel<object> _eventChannel = Channel.CreateBounded<object>(new BoundedChannelOptions(capacity: 600)
        {
            AllowSynchronousContinuations = false,
            FullMode = BoundedChannelFullMode.Wait,
            SingleReader = true,
            SingleWriter = true
        });

        /// <summary>
        /// Created by StartWebApiPollingUntilFailure; destroyCheckPingTimer disposes it and sets it
        /// to null after a failed ping or on Dispose.
        /// </summary>
        private System.Timers.Timer? checkPingTimer;

        private readonly ApacsClient _client;

        public ApacsApi(ILogger<ApacsApi> logger, IStringLocalizer<ApacsApi> localizer, ApacsClient client, ILoggerProvider loggerProvider)
        {
            _logger = logger;
            _localizer = localizer;
            _client = client;
            _loggerProvider = loggerProvider;
        }

        #region Interfaces

        public async ValueTask ConnectAsync(ConnectionSettings connectionSettings, CancellationToken token)
        {
            if (_client == null)
            {
                throw new NullReferenceException("Http-client is null");
            }

            await _client.LoginAsync(connectionSettings, token);
        }

        /// <summary>
        /// Being an iterator, the null check runs only on the first MoveNextAsync. Items come in
        /// write order and may be events, notifies or exception objects, so the consumer must check
        /// each item's type. Cancelling the token ends enumeration with OperationCanceledException
        /// from ReadAllAsync.
        /// </summary>
        public async IAsyncEnumerable<object> ReadMessagesFromApacsServer([EnumeratorCancellation] CancellationToken token)
        {
            if (_client == null)
            {
                throw new InvalidOperationException("Client is null");
            }
            await foreach (var message in _eventChannel.Reader.ReadAllAsync(token))
            {
                yield return message;
            }
        }

        public async ValueTask SafeConnectToRabbitMq(CancellationToken token)
        {
            if (_client == null)
            {
                throw new InvalidOperationException("Client is null");
            }
            // Removing the handlers before adding them keeps exactly one subscription when this is
            // called again for a retry, so no message is written to the channel twice. The client
            // is then disconnected and reconnected so each call starts a fresh connection.
            _client.ReceivedMessageFromRabbitMq -= onReceivedMessageFromRabbitMQ;
            _client.RabbitMqConnectionError -= onRabbitMqConnectionError;
            _client.ReceivedMessageFromRabbitMq += onReceivedMessageFromRabbitMQ;
            _client.RabbitMqConnectionError += onRabbitMqConnectionError;
            _client.DisconnectFromRabbitMQ();
            await _client.ConnectToRabbitMQ(token);
        }

        /// <summary>
        /// The exception is written as a value, not thrown, so the failure reaches the reader
        /// through the message stream.
        /// </summary>
        private void onRabbitMqConnectionError(CancellationToken token)
        {
            _eventChannel.Writer.WriteAsync(new RabbitMqConnectionException("Error connection to RabbitMq"), token);
        }
        private void onPingFailed(CancellationToken token)
        {
            // The timer is disposed first so polling stops before the failure is reported.
            destroyCheckPingTimer();
            _eventChannel.Writer.WriteAsync(new PingFailedException("Ping failed. No response from webapi"), token);
        }

        /// <summary>
        /// Routing rule: for msgType "event" the first marker property found, in the order
        /// u64CardNumber, SysAddrRelay, SysAddrOperator, strSystemLogin, picks the subtype, and
        /// ApacsEvent is the fallback. For example, JSON holding both u64CardNumber and
        /// SysAddrRelay becomes an ApacsCardEvent. "notify" becomes ApacsNotify, and any other
        /// msgType is logged and dropped. A missing msgType makes GetProperty throw; the catch
        /// below logs that, so no exception leaves this handler.
        /// </summary>
        private async ValueTask onReceivedMessageFromRabbitMQ(string json, CancellationToken token)
        {
            try
            {
                var parsed = JsonDocument.Parse(json);
                var msgType = parsed.RootElement.GetProperty(nameof(ApacsEvent.msgType)).GetString();
                if (msgType == null)
                {
                    throw new ArgumentException($"{nameof(ApacsEvent.msgType)} is null");
                }
                object message;
                switch (msgType)
                {
                    case "event":
                        {
                            if (parsed.RootElement.TryGetProperty("u64CardNumber", out _))
                            {
                                message = JsonSerializer.Deserialize<ApacsCardEvent>(json) ?? throw new InvalidOperationException($"Event is null. Json = {json}");
                            }
                            else if (parsed.RootElement.TryGetProperty("SysAddrRelay", out _))
                            {
                                message = JsonSerializer.Deserialize<ApacsDoorLockEvent>(json) ?? throw new InvalidOperationException($"Event is null. Json = {json}");
                            }
                            else if (parsed.RootElement.TryGetProperty("SysAddrOperator", out _))
                            {
                                message = JsonSerializer.Deserialize<ApacsGrantedByOperatorEvent>(json) ?? throw new InvalidOperationException($"Event is null. Json = {json}");
                            }
                            else if (parsed.RootElement.TryGetProperty("strSystemLogin", out _))
                            {
                                message = JsonSerializer.Deserialize<ApacsLoginEvent>(json) ?? throw new InvalidOperationException($"Event is null. Json = {json}");
                            }
                            else
                            {
                                message = JsonSerializer.Deserialize<ApacsEvent>(json) ?? throw new InvalidOperationException($"Event is null. Json = {json}");
                            }
                            break;
                        }
                    case "notify":
                        {
                            var notify = JsonSerializer.Deserialize<ApacsNotify>(json);
                            if (notify == null)
                            {
                                throw new InvalidOperationException($"Notify is null. Json = {json}");
                            }
                            message = notify;
                            break;
                        }
                    default:
                        _logger.LogError(ApacsConsts.LogId, "Failed to deserialize json from RabbitMQ to model. JSON = " + json);
                        return;
                }
                if (message == null)
                {
                    _logger.LogError(ApacsConsts.LogId, "Failed to deserialize json from RabbitMQ to model. JSON = " + json);
                    return;
                }
                // Awaited, so when the channel is full this handler waits until the reader makes
                // room.
                await _eventChannel.Writer.WriteAsync(message, token);
            }
            catch (Exception exception)
            {
                _logger.LogError(ApacsConsts.LogId, exception, "An error occurred during message processing from RabbitMQ. JSON = " + json);
            }
        }

        /// <summary>
        /// Looks up the root object, then streams the whole tree depth-first with each node before
        /// its children. A root with a null or empty SysAddrId throws before anything is yielded.
        /// </summary>
        public async IAsyncEnumerable<ApacsObject> GetConfiguration([EnumeratorCancellation] CancellationToken token)
        {
            if (_client == null)
            {
                throw new NullReferenceException("Http-client is null");
            }
            var rootObjectInfo = await _client.GetRootAsync(token);
            if (string.IsNullOrEmpty(rootObjectInfo.SysAddrId))
            {
                throw new InvalidOperationException("SysAddr of root object cannot be null or zero");
            }
            await foreach (var obj in getTreeRecursively(rootObjectInfo.SysAddrId, null, token))
            {
                yield return obj;
            }
        }

        /// <summary>
        /// For each node the object JSON is fetched and strClassID is required. The internal type
        /// comes from that class and the parent's internal type, so the same class can map
        /// differently under different parents. The node is yielded before its children. A child
        /// whose ClassId is not supported is skipped together with its whole subtree. Each level of
        /// depth adds one nested async enumerator.
        /// </summary>
        private async IAsyncEnumerable<ApacsObject> getTreeRecursively(string sysAddrId, string? parentInternalType, [EnumeratorCancellation] CancellationToken token)
        {
            if (_client == null)
            {
                throw new NullReferenceException("Http-client is null");
            }
            var objectInfoJson = await _client.GetObjectByIdAsync(sysAddrId, token);
            var objectInfo = JsonParser.JsonToDictionary(objectInfoJson);
            // Если не нашли, то бросили исключение
            if (!objectInfo.ContainsKey("strClassID"))
            {
                throw new InvalidOperationException("Apacs object mush have contains strClassID");
            }
            var innerType = (string)objectInfo["strClassID"];
            // The root call passes null as the parent type.
            var internalType = ApacsTypes.GetInternalTypeForChildNodeByParent(innerType, parentInternalType);
            var apacsObject = new ApacsObject(objectInfoJson, internalType);
            // Nodes whose leaf internal type is "RT" get no parent lookup, so their ParentSysId
            // stays unset.
            if (apacsObject.LeafInternalType != "RT")
            {
                var parent = (await _client.GetParentAsync(sysAddrId, token));
                apacsObject.ParentSysId = parent.SysAddrId;
            }
            yield return apacsObject;
            var childObjects = await _client.GetChildObjectsAsync(sysAddrId, token);
            foreach (var childObj in childObjects)
            {
                if (!SupportedObjectFilter.IsSupportedObject(childObj.ClassId))
                {
                    continue;
                }
                await foreach (var obj in getTreeRecursively(childObj.SysAddrId, internalType, token))
                {
                    yield return obj;
                }
            }
        }

        /// <summary>
        /// A one-shot timer with AutoReset false is restarted only after a successful ping. Pings
        /// therefore never overlap and each one starts 2 seconds after the previous one finished. A
        /// false result or any exception stops polling for good and writes a PingFailedException to
        /// the channel.
        /// </summary>
        public void StartWebApiPollingUntilFailure(CancellationToken token)
        {
            if (_client == null)
            {
                throw new NullReferenceException("Http-client is null");
            }
            checkPingTimer = new(TimeSpan.FromSeconds(2)) { AutoReset = false };
            checkPingTimer.Elapsed += async (sender, @event) =>
            {

                try
                {
                    var result = await _client.PingAsync(token);
                    if (!result)
                    {
                        onPingFailed(token);
                        return;
                    }
                    // Re-arming only here is what makes polling stop on the first failure.
                    checkPingTimer.Start();
                }
                catch
                {
                    onPingFailed(token);
                }
            };
            checkPingTimer.Start();
        }

        /// <summary>
        /// Maps the external commandId to an APACS command, runs it, then rewrites the result's
        /// Description in place before returning it.
        /// </summary>
        public async ValueTask<ApacsActionResult> ExecuteCommandAsync(string unitId, string commandId, CancellationToken token)
        {
            var apacsCommandId = ApacsActions.GetApacsCommand(commandId);
            var result = await _client.ExecuteCommandAsync(unitId, apacsCommandId, token);
            beautifyResult(result, commandId);
            return result;
        }

        #endregion Interfaces

        /// <summary>
        /// On success, GET_TIME expects Description to be JSON whose "0" key holds a date string,
        /// and formats that date with the localized get_time_message template. Any other successful
        /// command gets the generic success text. On failure, Description is read as an
        /// ErrorResponse and its code and text fill the failure template. In every case the
        /// server's original Description is overwritten.
        /// </summary>
        private void beautifyResult(ApacsActionResult result, string commandId)
        {
            if (result.Success)
            {
                if (commandId == "GET_TIME")
                {
                    var parsedResult = JsonParser.JsonToDictionary(result.Description);
                    // DateTime.Parse uses the current culture to read the server's date string.
                    DateTime date = DateTime.Parse(parsedResult["0"].ToString());
                    var timeStringTemplate = _localizer["get_time_message"].ToString();
                    result.Description = string.Format(timeStringTemplate, date);
                }
                else
                {
                    result.Description = _localizer["action_success_message"].ToString();
                }
            }
            else
            {
                var err = JsonSerializer.Deserialize<ErrorResponse>(result.Description);
                var failedMessageTemplate = _localizer["action_failed_message"].ToString();
                result.Description = string.Format(failedMessageTemplate, err.ErrorCode, err.ErrorText);
            }
        }

        private void destroyCheckPingTimer()
        {
            // The null check turns repeated calls into no-ops.
            if (checkPingTimer != null)
            {
                checkPingTimer.Dispose();
                checkPingTimer = null;
            }
        }

        public void Dispose()
        {
            // The _disposed flag makes later calls do nothing; the first call disposes the ping
            // timer and the client.
            if (!_disposed)
            {
                destroyCheckPingTimer();
                _client?.Dispose();
                _disposed = true;
            }
        }
    }
}
