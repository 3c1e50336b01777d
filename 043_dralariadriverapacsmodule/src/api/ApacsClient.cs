/*
 * Wraps the HTTP API of an Apacs concentrator and the RabbitMQ queue through which it delivers
 * events. LoginAsync has to run first: it stores the base URL and connection settings, gets the
 * session token, sets that token as the default authorization header and builds the queue settings
 * from it. ConnectToRabbitMQ then relies on that state. It makes a fixed chain of HTTP calls to
 * have the concentrator emit events, set up the broker user, declare and bind the queue and
 * subscribe it. Only then does it open its own channel and consume that queue. Each delivery is
 * acknowledged and passed to ReceivedMessageFromRabbitMq, and a two-second one-shot timer,
 * re-armed while the link is healthy, raises RabbitMqConnectionError once the channel or
 * connection is closed. The query methods share one pattern: build the URL from the base, send,
 * then deserialize the body on success or throw ApacsException built from the error body.
 */
using dralaria.driver.apacs.module.consts;
using dralaria.driver.apacs.module.models;
using dralaria.driver.apacs.module.models.requests;
using dralaria.driver.apacs.module.models.responses;
using Microsoft.Extensions.Logging;
using RabbitMQ.Client;
using RabbitMQ.Client.Events;
using RabbitMQ.Client.Exceptions;
using System;
using System.Collections.Generic;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Timers;
using Timer = System.Timers.Timer;

namespace dralaria.driver.apacs.module.api
{
    /// <summary>
    /// Takes ownership of the HttpClient it is given. Dispose disposes that client together with
    /// the RabbitMQ resources, and the _disposed flag makes a second Dispose call do nothing.
    /// </summary>
    public class ApacsClient : IDisposable
    {
        /// <summary>
        /// Occurs when a message is successfully received from rabbitMQ.
        /// <para>The received string message and the Cancellation token.</para>>
        /// </summary>
        public event Func<string, CancellationToken, ValueTask>? ReceivedMessageFromRabbitMq;

        /// <summary>
        /// Occurs when there is a problem with the connection to RabbitMq.
        /// <para>The cancellation token.</para>>
        /// </summary>
        public event Action<CancellationToken>? RabbitMqConnectionError;

        private readonly HttpClient _httpClient;
        /// <summary>
        /// Empty until a login succeeds. After that it holds the session token, which is used both
        /// as the authorization header value and as the input to the queue settings.
        /// </summary>
        private string _httpToken = string.Empty;
        private bool _disposed;

        /// <summary>
        /// Built on the first ConnectToRabbitMQ call and kept afterwards, so later reconnects reuse
        /// the user name, password, host and port captured at that first call.
        /// </summary>
        private ConnectionFactory? _connectionToRabbitMqFactory = null;
        private IConnection? _connectionToRabbitMq;
        private IModel? _channelToRabbitMq;
        private EventingBasicConsumer? _consumer;
        private ILogger<ApacsApi> _logger;
        /// <summary>
        /// Captured by ConnectToRabbitMQ and passed to both events, because the consumer callback
        /// and the timer callback have no token of their own.
        /// </summary>
        private CancellationToken _rabbitCancellationToken;
        /// <summary>
        /// Returned by BasicConsume; destroyConnectionToRabbitMq cancels the consumer with it only
        /// when it is non-empty.
        /// </summary>
        private string? _consumerTag;
        /// <summary>
        /// Set by LoginAsync. Before a login, createUrlForRequest returns just the relative path,
        /// with no host.
        /// </summary>
        private string _baseUrl = string.Empty;
        private Timer? _checkConnectionTimer;
        /// <summary>
        /// Filled only when a login response body deserializes to a non-null object.
        /// ConnectToRabbitMQ reads the queue name and flags from here.
        /// </summary>
        private RabbitMqConnectionSettings _rabbitConnectionSettings;
        /// <summary>
        /// Stored by LoginAsync. ConnectToRabbitMQ reads the RabbitMQ credentials, host and port
        /// from it, so it needs a prior login.
        /// </summary>
        private ConnectionSettings _connectionSettings;
        /// <summary>
        /// HttpClient only allows Timeout to be set before its first request, so the client passed
        /// in must be unused. The 10-second limit then applies to every call made through this
        /// class.
        /// </summary>
        public ApacsClient(HttpClient httpClient, ILogger<ApacsApi> logger)
        {
            _httpClient = httpClient;
            _httpClient.Timeout = TimeSpan.FromSeconds(10);
            _logger = logger;
        }


        /// <summary>
        /// Builds one request and attaches a UTF-8 JSON body only when the content is non-empty. It
        /// sends the request through the shared client, so the token header set at login goes with
        /// it. The request is disposed on return, but the response is not: callers still read its
        /// body.
        /// </summary>
        private async Task<HttpResponseMessage> sendHttpRequestAsync(HttpMethod method, string url, CancellationToken token, string? jsonContent = null)
        {
            using var request = new HttpRequestMessage(method, url);
            if (!string.IsNullOrEmpty(jsonContent))
            {
                request.Content = new StringContent(jsonContent, Encoding.UTF8, "application/json");
            }
            return await _httpClient.SendAsync(request, token).ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Reads the whole body as text. When T is string, it returns that text as-is without
        /// parsing; GetLastEventAsync and GetObjectByIdAsync rely on this to return raw JSON. For
        /// any other T the text is parsed with System.Text.Json, and a body of the literal null
        /// gives null.
        /// </summary>
        private async ValueTask<T?> readObjectResponseAsync<T>(HttpResponseMessage responseMessage, CancellationToken token)
        {
            var response = await responseMessage.Content.ReadAsStringAsync(token).ConfigureAwait(continueOnCapturedContext: false);

            if (typeof(T) == typeof(string))
            {
                // A generic T cannot be converted straight from string, so the value is cast
                // through object first.
                return (T)(object)response;
            }

            try
            {
                // Default options mean property names are matched case-sensitively, so the JSON
                // keys must match the model property names or their attributes exactly.
                return JsonSerializer.Deserialize<T>(response, (JsonSerializerOptions?)null);
            }
            catch (JsonException exception)
            {
                var message = "Could not deserialize the response body string as " + typeof(T).FullName + ".";
                // Wraps a parse failure together with the HTTP status code and the raw body, so
                // the caller can see what the server actually sent.
                throw new ApiException(message, (int)responseMessage.StatusCode, response, exception);
            }
        }

        #region Session calls

        /// <summary>
        /// Logins to Apacs concentrator. Is used for getting Http authorization token.
        /// </summary>
        /// <param name="connectionSettings">The apacs connection settings</param>
        /// <param name="token">The cancellation token.</param>
        /// <returns>A <see cref="ValueTask"/></returns>
        /// <exception cref="Exception">If response was null</exception>
        /// <exception cref="ApacsException">If response was error</exception>
        public async ValueTask LoginAsync(ConnectionSettings connectionSettings, CancellationToken token)
        {
            // The base URL must be stored before the URL is built, because createUrlForRequest
            // reads this field.
            _baseUrl = connectionSettings.BaseUrl;
            var url = createUrlForRequest("/session/login");

            _connectionSettings = connectionSettings;

            // The login payload is serialized from the settings object exactly as it is, with
            // default serializer options.
            var loginRequestJson = JsonSerializer.Serialize(connectionSettings.LoginRequest);

            var response = await sendHttpRequestAsync(HttpMethod.Post, url, token, loginRequestJson);
            if (response == null)
            {
                throw new Exception("Response was null which was not expected.");
            }

            if (response.IsSuccessStatusCode)
            {
                var loginResponse = await readObjectResponseAsync<LoginResponse>(response, token).ConfigureAwait(continueOnCapturedContext: false);
                // If the success body parses to null, the method returns without error and leaves
                // the token, header and queue settings unchanged.
                if (loginResponse != null)
                {
                    _httpToken = loginResponse.Token;
                    _logger.LogInformation(ApacsConsts.LogId, "Login. Token received.");

                    // The server-side binding request and the local QueueDeclare both take the
                    // queue name and flags from this one object, so the two declarations match.
                    _rabbitConnectionSettings = new RabbitMqConnectionSettings(_httpToken, false, false, true);

                    // The header uses the scheme "token" followed by the session token. It is a
                    // default header, so every later request carries it.
                    _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("token", _httpToken);
                }
            }
            else
            {
                // If the error body parses to null, no exception is thrown and the method returns
                // as if the login had succeeded.
                var errorResponse = await readObjectResponseAsync<ErrorResponse>(response, token).ConfigureAwait(continueOnCapturedContext: false);
                if (errorResponse != null)
                {
                    throw new ApacsException(errorResponse.ErrorCode, errorResponse.ErrorText);
                }
            }
        }

        /// <summary>
        /// Logout from Apacs concentrator.
        /// </summary>
        /// <param name="token">The cancellation token.</param>
        /// <returns>A <see cref="ValueTask"/></returns>
        /// <exception cref="Exception">If response was null</exception>
        /// <exception cref="ApacsException">If response was error</exception>
        public async ValueTask LogoutAsync(CancellationToken token)
        {
            // Sent as DELETE with no body. This method clears neither the stored token nor the
            // default authorization header.
            var url = createUrlForRequest("/session/logout");
            var response = await sendHttpRequestAsync(HttpMethod.Delete, url, token, null);
            if (response == null)
            {
                throw new Exception("Response was null which was not expected.");
            }

            if (response.IsSuccessStatusCode)
            {
                return;
            }
            else
            {
                // As with login, an error body that parses to null ends the call quietly instead
                // of throwing.
                var errorResponse = await readObjectResponseAsync<ErrorResponse>(response, token).ConfigureAwait(continueOnCapturedContext: false);
                if (errorResponse != null)
                {
                    throw new ApacsException(errorResponse.ErrorCode, errorResponse.ErrorText);
                }
            }
        }

        /// <summary>
        /// Connect to rabbitMQ
        /// </summary>
        /// <param name="token"></param>
        /// <returns>A <see cref="ValueTask"/></returns>
        /// <exception cref="Exception">If response was null</exception>
        /// <exception cref="ApacsException">If response was error</exception>

        public async ValueTask ConnectToRabbitMQ(CancellationToken token)
        {
            // The four awaited HTTP steps below must run in this order, and each one throws
            // through checkResponse on an error status. A failure therefore stops the sequence
            // before any local broker connection is opened.
            _rabbitCancellationToken = token;

            //заставить концентратор отсылать события
            await subscribeToNativeSdkAsync(token);
            //Создали пользователя для rabbitMq
            await initConnectToRabbitMqAsync(token);
            //настроить exchange и queue для rabbitMq
            await configureRmqExchangeAndQueueAsync(token);
            //подписаться на события и ask события
            await subscribeRmqToEventsAsync(token);

            //ждем сообщений
            if (_connectionToRabbitMqFactory == null)
            {
                // The port comes from a string, parsed with int.Parse: "5672" becomes 5672, and
                // text that is not an integer throws FormatException here.
                _connectionToRabbitMqFactory = new ConnectionFactory
                {
                    UserName = _connectionSettings.RabbitUsername,
                    Password = _connectionSettings.RabbitPassword,
                    HostName = _connectionSettings.RabbitHost,
                    Port = int.Parse(_connectionSettings.RabbitPort)
                };
            }
            // Each call opens a new connection and channel and stores them in the fields read by
            // the timer, by the ack in the receive handler and by DisconnectFromRabbitMQ.
            _connectionToRabbitMq = _connectionToRabbitMqFactory.CreateConnection();
            _channelToRabbitMq = _connectionToRabbitMq.CreateModel();
            // Uses the same name and flags as the server-side configuration. RabbitMQ rejects a
            // redeclaration whose flags differ from an existing queue's by closing the channel.
            _channelToRabbitMq.QueueDeclare(
                            queue: _rabbitConnectionSettings.QueueName,
                            durable: _rabbitConnectionSettings.Durable,
                            exclusive: _rabbitConnectionSettings.Exclusive,
                            autoDelete: _rabbitConnectionSettings.AutoDelete,
                            arguments: null);


            // Deliveries arrive on the client library's dispatch thread, not on the caller's
            // context.
            _consumer = new EventingBasicConsumer(_channelToRabbitMq);
            _consumer.Received += onReceivedMessageFromRabbitMq;

            // The watchdog starts before consumption begins, so a channel that closes right away
            // is still reported.
            createCheckConnectionTimer();

            // With autoAck off, every delivery stays unacknowledged until
            // onReceivedMessageFromRabbitMq acks it. The returned tag is kept so the consumer can
            // be cancelled later.
            _consumerTag = _channelToRabbitMq.BasicConsume(
                queue: _rabbitConnectionSettings.QueueName,
                autoAck: false,
                consumer: _consumer);
        }



        private void createCheckConnectionTimer()
        {
            // Disposes any earlier timer so that only one watchdog exists after a reconnect.
            if (_checkConnectionTimer != null)
            {
                _checkConnectionTimer.Dispose();
                _checkConnectionTimer = null;
            }
            // With AutoReset off, each Start produces exactly one Elapsed. The handler re-arms
            // only while the link is healthy, so checks repeat about every two seconds and stop
            // after the first failure.
            _checkConnectionTimer = new Timer(TimeSpan.FromSeconds(2))
            {
                AutoReset = false,
            };
            _checkConnectionTimer.Elapsed += (sender, @event) =>
            {
                try
                {
                    // The link counts as healthy only when both the channel and the connection
                    // exist and report open.
                    bool isChanneOpen = _channelToRabbitMq != null && _channelToRabbitMq.IsOpen;
                    bool isConnectionOpen = _connectionToRabbitMq != null && _connectionToRabbitMq.IsOpen;

                    var IsRabbitConnectionOpen = isChanneOpen && isConnectionOpen;

                    if (IsRabbitConnectionOpen)
                    {
                        // Re-arming here is what keeps the periodic check going.
                        _checkConnectionTimer.Start();
                    }
                    else
                    {
                        // The timer is destroyed before the event is raised, so no further checks
                        // run; a later ConnectToRabbitMQ creates a fresh one.
                        destroyTimerCheckConnectionToRabbitMqTimer();
                        RabbitMqConnectionError?.Invoke(_rabbitCancellationToken);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception thrown while checking is also reported as a connection error,
                    // and in that case the timer is not restarted.
                    RabbitMqConnectionError?.Invoke(_rabbitCancellationToken);
                }

            };
            // This first Start arms the single check; everything after it is driven from the
            // handler.
            _checkConnectionTimer.Start();
        }
        /// <summary>
        /// The watchdog is stopped before the connection is closed; otherwise its next tick could
        /// see the closed link and raise RabbitMqConnectionError for an intended disconnect.
        /// </summary>
        public void DisconnectFromRabbitMQ()
        {
            destroyTimerCheckConnectionToRabbitMqTimer();
            destroyConnectionToRabbitMq();
        }

        /// <summary>
        /// Measage received from rabbitMQ. We need also acknowledge the message received. Otherwise next message will not jbe delivered.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="event"></param>
        private void onReceivedMessageFromRabbitMq(object? sender, BasicDeliverEventArgs @event)
        {
            // The body is decoded as UTF-8 text before it is handed on.
            try
            {
                //тут получаем сообщение из RabbitMQ
                var body = @event.Body.ToArray();
                var message = Encoding.UTF8.GetString(body);
                //помечаем сообщение как обработанное
                //убеждаемся, что queue настроена на ожидание acknowledge на получение сообщения
                _channelToRabbitMq.BasicAck(@event.DeliveryTag, false); // Убедитесь, что autoAck = false

                // The ack has already been sent at this point, so the message is off the queue
                // even if a handler fails. Invoke returns the handler's ValueTask without awaiting
                // it, so only exceptions thrown synchronously reach the catch below.
                ReceivedMessageFromRabbitMq?.Invoke(message, _rabbitCancellationToken);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so one bad delivery does not stop the consumer.
                _logger.LogError(ApacsConsts.LogId, ex, "onReceivedMessageFromRabbitMq() error");
            }
        }

        #endregion Session calls

        #region Event, notification
        /// <summary>
        /// Last directly received event.
        /// </summary>
        /// <param name="token">The cancellation token.</param>
        /// <returns>A <see cref="ValueTask"/></returns>
        /// <exception cref="Exception">If response was null</exception>
        /// <exception cref="ApacsException">If response was error</exception>
        public async ValueTask<string?> GetLastEventAsync(CancellationToken token)
        {
            // The path keeps its trailing slash, because createUrlForRequest trims slashes only
            // from the base URL.
            var url = createUrlForRequest("/event/recent/");
            var response = await sendHttpRequestAsync(HttpMethod.Get, url, token, null);
            if (response == null)
            {
                throw new Exception("Response was null which was not expected.");
            }

            if (response.IsSuccessStatusCode)
            {
                // Because T is string, the event JSON is returned as raw text without being
                // parsed.
                return await readObjectResponseAsync<string?>(response, token).ConfigureAwait(continueOnCapturedContext: false);
            }
            else
            {
                // Unlike login and logout, this path dereferences the parsed error body directly.
                var errorResponse = await readObjectResponseAsync<ErrorResponse>(response, token).ConfigureAwait(continueOnCapturedContext: false);

                throw new ApacsException(errorResponse.ErrorCode, errorResponse.ErrorText);
            }
        }
        #endregion Event, notification

        #region Object

        /// <summary>
        /// Returns the whole info about the object by its system ID.
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="token">The cancellation token.</param>
        /// <returns>A <see cref="ValueTask"/></returns>
        /// <exception cref="Exception">If response was null</exception>
        /// <exception cref="ApacsException">If response was error</exception>
        public async ValueTask<string?> GetObjectByIdAsync(string sysId, CancellationToken token)
        {
            // The id is appended without escaping, so it must already be valid as a URL path
            // segment.
            var url = createUrlForRequest("/object/id/" + sysId);
            var response = await sendHttpRequestAsync(HttpMethod.Get, url, token, null);
            if (response == null)
            {
                throw new Exception("Response was null which was not expected.");
            }

            if (response.IsSuccessStatusCode)
            {
                // Returns the object's JSON as raw text; callers do the parsing.
                return await readObjectResponseAsync<string?>(response, token).ConfigureAwait(continueOnCapturedContext: false);
            }
            else
            {
                var errorResponse = await readObjectResponseAsync<ErrorResponse>(response, token).ConfigureAwait(continueOnCapturedContext: false);
                throw new ApacsException(errorResponse.ErrorCode, errorResponse.ErrorText);
            }
        }

        /// <summary>
        /// Root directory of Apacs Concentrator. It has type 23.
        /// </summary>
        /// <param name="token">The cancellation token.</param>
        /// <returns>A <see cref="ValueTask"/></returns>
        /// <exception cref="Exception">If response was null</exception>
        /// <exception cref="ApacsException">If response was error</exception>
        public async ValueTask<ApacsObjectInfo> GetRootAsync(CancellationToken token)
        {
            var url = createUrlForRequest("/object/root");
            var response = await sendHttpRequestAsync(HttpMethod.Get, url, token, null);
            if (response == null)
            {
                throw new Exception("Response was null which was not expected.");
            }

            if (response.IsSuccessStatusCode)
            {
                // The success body is parsed into ApacsObjectInfo with the default, case-sensitive
                // options.
                return await readObjectResponseAsync<ApacsObjectInfo>(response, token).ConfigureAwait(continueOnCapturedContext: false);
            }
            else
            {
                var errorResponse = await readObjectResponseAsync<ErrorResponse>(response, token).ConfigureAwait(continueOnCapturedContext: false);
                throw new ApacsException(errorResponse.ErrorCode, errorResponse.ErrorText);
            }
        }

        /// <summary>
        /// Children objects of object by its System ID.
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="token">The cancellation token.</param>
        /// <returns>A <see cref="ValueTask"/></returns>
        /// <exception cref="Exception">If response was null</exception>
        /// <exception cref="ApacsException">If response was error</exception>
        public async ValueTask<List<ApacsSummary>?> GetChildObjectsAsync(string sysId, CancellationToken token)
        {
            // Same pattern as GetObjectByIdAsync, but the result is a list. A body that is a JSON
            // array becomes the list, and a body of null returns null.
            var url = createUrlForRequest("/object/children/" + sysId);
            var response = await sendHttpRequestAsync(HttpMethod.Get, url, token, null);
            if (response == null)
            {
                throw new Exception("Response was null which was not expected.");
            }

            if (response.IsSuccessStatusCode)
            {
                return await readObjectResponseAsync<List<ApacsSummary>?>(response, token).ConfigureAwait(continueOnCapturedContext: false);
            }
            else
            {
                var errorResponse = await readObjectResponseAsync<ErrorResponse>(response, token).ConfigureAwait(continueOnCapturedContext: false);
                throw new ApacsException(errorResponse.ErrorCode, errorResponse.ErrorText);
            }
        }

        /// <summary>
        /// Parent of an object by its System ID
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="token">The cancellation token.</param>
        /// <returns>A <see cref="ValueTask"/></returns>
        /// <exception cref="Exception">If response was null</exception>
        /// <exception cref="ApacsException">If response was error</exception>
        public async ValueTask<ApacsSummary?> GetParentAsync(string sysId, CancellationToken token)
        {
            // Sent as a GET to the parentSA path with the id appended unescaped.
            var url = createUrlForRequest("/object/parentSA/" + sysId);
            var response = await sendHttpRequestAsync(HttpMethod.Get, url, token, null);
            if (response == null)
            {
                throw new Exception("Response was null which was not expected.");
            }

            if (response.IsSuccessStatusCode)
            {
                return await readObjectResponseAsync<ApacsSummary?>(response, token).ConfigureAwait(continueOnCapturedContext: false);
            }
            else
            {
                var errorResponse = await readObjectResponseAsync<ErrorResponse>(response, token).ConfigureAwait(continueOnCapturedContext: false);
                throw new ApacsException(errorResponse.ErrorCode, errorResponse.ErrorText);
            }
        }
        #endregion Object

        #region Error

        /// <summary>
        /// Description of an error by its code.
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="token">The cancellation token.</param>
        /// <returns>A <see cref="ValueTask"/></returns>
        /// <exception cref="Exception">If response was null</exception>
        /// <exception cref="ApacsException">If response was error</exception>
        public async ValueTask<ErrorResponse?> GetErrorDescriptionAsync(string errorCode, CancellationToken token)
        {
            // On success the body has the same shape as an error response, so the description is
            // parsed into ErrorResponse.
            var url = createUrlForRequest("/error/" + errorCode);
            var response = await sendHttpRequestAsync(HttpMethod.Get, url, token, null);
            if (response == null)
            {
                throw new Exception("Response was null which was not expected.");
            }

            if (response.IsSuccessStatusCode)
            {
                return await readObjectResponseAsync<ErrorResponse?>(response, token).ConfigureAwait(continueOnCapturedContext: false);
            }
            else
            {
                var errorResponse = await readObjectResponseAsync<ErrorResponse>(response, token).ConfigureAwait(continueOnCapturedContext: false);
                throw new ApacsException(errorResponse.ErrorCode, errorResponse.ErrorText);
            }
        }
        #endregion Error

        /// <summary>
        /// Check connect
        /// </summary>
        /// <param name="token">The cancellation token.</param>
        /// <returns>A <see cref="ValueTask"/></returns>
        public async ValueTask<bool> PingAsync(CancellationToken token)
        {
            // Every failure is reported as false rather than thrown, including network errors, the
            // 10-second timeout, cancellation and parse errors.
            try
            {
                var url = createUrlForRequest("/webapi/ping");
                // The ping is sent as PUT with no body.
                var response = await sendHttpRequestAsync(HttpMethod.Put, url, token, null);
                if (response == null)
                {
                    throw new Exception("Response was null which was not expected.");
                }

                if (response.IsSuccessStatusCode)
                {
                    var pingResponse = await readObjectResponseAsync<PingResponse>(response, token).ConfigureAwait(continueOnCapturedContext: false);

                    // Only the exact, case-sensitive state "online" counts as connected; any other
                    // value returns false.
                    return pingResponse.State == "online";
                }
                else
                {
                    var errorResponse = await readObjectResponseAsync<ErrorResponse>(response, token).ConfigureAwait(continueOnCapturedContext: false);
                    // A failed ping is logged with the server's code and text before false is
                    // returned.
                    _logger.LogError(ApacsConsts.LogId, $"Ping response errror. Code = {errorResponse.ErrorCode}. Text = {errorResponse.ErrorText}");
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// request to do some action
        /// </summary>
        /// <param name="unitId"></param>
        /// <param name="commandId"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        internal async ValueTask<ApacsActionResult> ExecuteCommandAsync(string unitId, string commandId, CancellationToken token)
        {
            var url = $"{_baseUrl.TrimEnd('/')}/object/execCmd/{unitId}/{commandId}"; ;
            var response = await sendHttpRequestAsync(HttpMethod.Put, url, token, null);

            // Only status 200 counts as success, so other 2xx codes such as 204 are reported as a
            // failure.
            var sucess = response.StatusCode == System.Net.HttpStatusCode.OK;
            // The body text is returned as the description whatever the status, and it is read by
            // blocking on the task.
            var errorDesc = response.Content.ReadAsStringAsync().Result;
            return new ApacsActionResult() { Success = sucess, Description = errorDesc };

        }

        public void Dispose()
        {
            // The flag is set only after both steps finish, so an exception in either leaves the
            // object able to take another Dispose call.
            if (!_disposed)
            {
                _httpClient.Dispose();
                DisconnectFromRabbitMQ();
                _disposed = true;
            }
        }
        #region private methods
        /// <summary>
        /// Sends a default-constructed request body. ConnectToRabbitMQ calls this first so that the
        /// concentrator emits events before the queue is set up.
        /// </summary>
        private async ValueTask subscribeToNativeSdkAsync(
            CancellationToken token)
        {
            var url = createUrlForRequest("/event/subscribe/");
            var subscribeRmqRequest = new SubscribeToNativeSdkRequest();
            var subscribeRmqRequestJsonBody = JsonSerializer.Serialize(subscribeRmqRequest);
            var response = await sendHttpRequestAsync(HttpMethod.Put, url, token, subscribeRmqRequestJsonBody);
            await checkResponse(response, token);
        }
        /// <summary>
        /// Sent as PUT with no body; an error status is turned into an exception by checkResponse.
        /// </summary>
        private async ValueTask unsubscribeFromNativeSdkAsync(
            CancellationToken token)
        {
            var url = createUrlForRequest("/event/unsubscribe/");
            var response = await sendHttpRequestAsync(HttpMethod.Put, url, token, null);
            await checkResponse(response, token);
        }

        private async ValueTask initConnectToRabbitMqAsync(
            CancellationToken token)
        {
            var url = createUrlForRequest("/callback/rmq/init/");


            // Sends the same user name and password that the local ConnectionFactory uses, so the
            // client connects as the broker user set up by this call.
            var initConnectToRmqRequest = new InitConnectToRmqRequest(_connectionSettings.RabbitUsername, _connectionSettings.RabbitPassword);
            var initConnectToRmqRequestJsonBody = JsonSerializer.Serialize(initConnectToRmqRequest);
            var response = await sendHttpRequestAsync(HttpMethod.Put, url, token, initConnectToRmqRequestJsonBody);
            await checkResponse(response, token);
        }
        private async ValueTask configureRmqExchangeAndQueueAsync(
            CancellationToken token)
        {
            var url = createUrlForRequest("/callback/rmq/cfg_and_bind/");

            // Takes the queue name and flags from the login-derived settings, so the
            // concentrator's binding matches the local QueueDeclare.
            var configureRmqExchangeAndQueueRequest = new ConfigureRmqExchangeAndQueueRequest(_rabbitConnectionSettings.QueueName, _rabbitConnectionSettings.Durable, _rabbitConnectionSettings.Exclusive, _rabbitConnectionSettings.AutoDelete);
            var configureRmqExchangeAndQueueRequestJsonBody = JsonSerializer.Serialize(configureRmqExchangeAndQueueRequest);
            var response = await sendHttpRequestAsync(HttpMethod.Put, url, token, configureRmqExchangeAndQueueRequestJsonBody);
            await checkResponse(response, token);
        }

        private async ValueTask subscribeRmqToEventsAsync(
                CancellationToken token)
        {
            var url = createUrlForRequest("/callback/rmq/subscribe/");

            // Only the queue name is sent, so this call depends on the queue configured in the
            // previous step.
            var subscribeRmqToEventsRequest = new SubscribeRmqToEventsRequest(_rabbitConnectionSettings.QueueName);
            var subscribeRmqToEventsRequestJsonBody = JsonSerializer.Serialize(subscribeRmqToEventsRequest);
            var response = await sendHttpRequestAsync(HttpMethod.Put, url, token, subscribeRmqToEventsRequestJsonBody).ConfigureAwait(false);
            await checkResponse(response, token);

        }

        private async ValueTask unsubscribeRmqToEventsAsync(
            CancellationToken token)
        {
            // Sent as PUT with no body; checkResponse handles the error case.
            var url = createUrlForRequest("/callback/rmq/unsubscribe/");
            var response = await sendHttpRequestAsync(HttpMethod.Put, url, token, null);
            await checkResponse(response, token);
        }

        /// <summary>
        /// Can be called repeatedly: once the field is null, later calls do nothing.
        /// </summary>
        private void destroyTimerCheckConnectionToRabbitMqTimer()
        {
            if (_checkConnectionTimer != null)
            {
                _checkConnectionTimer.Dispose();
                _checkConnectionTimer = null;
            }
        }

        private void destroyConnectionToRabbitMq()
        {
            if (_connectionToRabbitMq != null)
            {
                // The consumer is cancelled only when the channel is still open and a tag was
                // recorded.
                if (_channelToRabbitMq != null && _channelToRabbitMq.IsOpen && !string.IsNullOrEmpty(_consumerTag))
                {
                    // Удаляем потребителя (consumer) из очереди, если он был добавлен
                    try
                    {
                        // The channel can close between the IsOpen check and this call, which is
                        // why AlreadyClosedException is caught and ignored.
                        _channelToRabbitMq.BasicCancel(_consumerTag);
                    }
                    catch (AlreadyClosedException ex)
                    {
                    }
                }
                // Closing the connection also closes its channel; only the connection field is
                // reset to null here.
                _connectionToRabbitMq.Close();
                _connectionToRabbitMq.Dispose();
                _connectionToRabbitMq = null;
            }

        }

        private string createUrlForRequest(string relativePath)
        {

            var stringBuilder = new StringBuilder();

            stringBuilder.Append(_baseUrl != null ? _baseUrl.TrimEnd('/') : "").Append(relativePath);

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Passes when the status is a success. Otherwise it parses the error body and throws
        /// ApacsException, unless the body parses to null, in which case it returns normally.
        /// </summary>
        private async ValueTask checkResponse(HttpResponseMessage? responseMessage, CancellationToken token)
        {
            if (responseMessage == null)
            {
                // A missing response is treated as a hard failure with a plain Exception.
                throw new Exception("Response was null which was not expected.");
            }
            if (!responseMessage.IsSuccessStatusCode)
            {
                var errorResponse = await readObjectResponseAsync<ErrorResponse>(responseMessage, token).ConfigureAwait(continueOnCapturedContext: false);
                if (errorResponse != null)
                {
                    throw new ApacsException(errorResponse.ErrorCode, errorResponse.ErrorText);
                }
            }
        }
        #endregion private methods
    }
}
