/*
 * Connects to a server's SignalR hub with the cookies of an authorized REST client and turns hub
 * messages into .NET events. Start checks authorization, picks the hub path from the server's
 * software version and hands off to StartCore, which builds the connection, registers the message
 * handlers, starts it and sends "init". Status messages are parsed twice: once to read their
 * device type, then again into the matching EventArgs type. The subscribe and renew methods need
 * Start to have created the hub first.
 */
using dralaria.driver.selnora.module.api.Realtime.Events;
using dralaria.driver.selnora.module.api.Realtime.Enums;
using dralaria.driver.selnora.module.consts;
using Microsoft.AspNetCore.SignalR.Client;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.selnora.module.api.Realtime
{

    public class RealtimeClient : IDisposable
    {
        /// <summary>
        /// Set by Start and read by StartCore for the base address and the cookie container that
        /// carries the session.
        /// </summary>
        protected rest.RestClient client;
        protected readonly ILogger rlogger;
        public RealtimeClient(ILogger logger)
        {
            rlogger = logger;
        }

        /// <summary>
        /// True when the server's software version begins with "3", which selects the
        /// "/rt/notificationHub" path instead of "/rt/signalr".
        /// </summary>
        public bool UseNewHub { get; protected set; } = false;

        /// <summary>
        /// Holds the connection for either hub path; it stays null until StartCore builds it.
        /// </summary>
        public HubConnection NewHub { get; protected set; }
        /// <summary>
        /// These events are raised from inside the hub's message callbacks, one per message.
        /// </summary>
        public event EventHandler<ConnectedEventArgs> Connected;
        public event EventHandler<DisconnectedEventArgs> Disconnected;
        public event EventHandler<NotificationEventArgs> Notification;
        public event EventHandler<DoorStatusEventArgs> DoorStatus;
        public event EventHandler<FloorStatusEventArgs> FloorStatus;
        public event EventHandler<InputStatusEventArgs> InputStatus;
        public event EventHandler<OutputStatusEventArgs> OutputStatus;



        public async Task Start(rest.RestClient client, CancellationToken token)
        {
            // The hub takes its session from the REST client's cookies, so starting before login
            // would connect without them.
            if (!client.Authorized)
            {
                throw new InvalidOperationException("Realtime must be started after authorization");
            }

            this.client = client;

            // A version of "3.2" gives true and "2.9" gives false; the flag only changes the hub
            // path.
            UseNewHub = this.client.SoftwareVersion.StartsWith("3");
            await StartCore(UseNewHub, token);
        }


        /// <summary>
        /// Begins stopping the connection and returns without waiting for it to finish; it does
        /// nothing before Start.
        /// </summary>
        public void Stop(CancellationToken token = default)
        {
            NewHub?.StopAsync(token);
        }

        /// <summary>
        /// Throws if Start has not built the hub; the server's subscription id is returned so it
        /// can later be passed to RenewStatus.
        /// </summary>
        public async Task<Guid> SubscribeToStatus(List<string> macAddresses, CancellationToken token = default)
        {
            if (NewHub == null)
            {
                throw new ArgumentNullException(nameof(NewHub));
            }

            Guid subscriptionId = await NewHub.InvokeAsync<Guid>("SubscribeToStatus", macAddresses.ToArray(), token);
            return subscriptionId;
        }

        /// <summary>
        /// The device type is sent by enum name, so Door goes to the server as "Door".
        /// </summary>
        public async Task<Guid> SubscribeToDevices(DeviceType deviceType, List<int> ids, CancellationToken token = default)
        {
            if (NewHub == null)
            {
                throw new ArgumentNullException(nameof(NewHub));
            }

            Guid subscriptionId = await NewHub.InvokeAsync<Guid>(
                                                              "SubscribeToDevices",
                                                              deviceType.ToString(),
                                                              ids.ToArray(),
                                                              token);
            return subscriptionId;
        }

        public async Task RenewStatus(Guid id)
        {
            if (NewHub == null)
            {
                throw new ArgumentNullException(nameof(NewHub));
            }
            // Passes no cancellation token, so this call waits until the server answers or the
            // connection fails.
            Guid result = await NewHub.InvokeAsync<Guid>("renewStatus", id);

            rlogger.LogTrace(PARAMS.LoggerID, "RenewStatus id: {0} result: {1}", id, result);
        }

        protected async Task StartCore(bool useNewHub, CancellationToken token)
        {
            if (client == null)
            {
                throw new ArgumentNullException(nameof(client));
            }

            string address = string.Empty;
            // Both paths are appended to the REST client's address.
            if (useNewHub)
            {
                address = "/rt/notificationHub";
            }
            else
            {
                address = "/rt/signalr";
            }

            NewHub = new HubConnectionBuilder()
                                .WithUrl(client.Address + address,
                                           options =>
                                           {
                                               // The cookies are set both for HTTP requests and for
                                               // the WebSocket handshake.
                                               options.Cookies = client.CookieContainer;
                                               options.WebSocketConfiguration = webSocketOptions =>
                                               {
                                                   webSocketOptions.Cookies = client.CookieContainer;
                                               };
                                           })
                                .ConfigureLogging(logging =>
                                {
                                })
                                .Build();

            // Only the MAC address is passed on; the second argument the server sends does not
            // reach subscribers.
            NewHub.On<string, bool>("connected", (macAddress, firmwareOutOfDate) =>
            {
                Connected?.Invoke(this, new ConnectedEventArgs { MacAddress = macAddress });
            });

            NewHub.On<object>("disconnected", OnDisconnected);
            NewHub.On<object>("status", OnStatus);
            NewHub.On<NotificationEventArgs>("notification", OnNotification);
            // Handlers are registered before StartAsync so messages sent right after the
            // connection opens are routed.
            await NewHub.StartAsync(token);
            // Sends two null arguments to the server's init method once the connection is up.
            await NewHub.InvokeAsync("init", null, null, token);

        }


        /// <summary>
        /// Routes one status message to DoorStatus, InputStatus, OutputStatus or FloorStatus
        /// depending on its statusType.
        /// </summary>
        protected void OnStatus(object json)
        {

            string jsonString = json.ToString();
            if (jsonString == null)
            {
                return;
            }
            // JSON keys match property names regardless of case, and enums are read from their
            // names, so "statusType":"Door" maps to DeviceType.Door.
            var options = new System.Text.Json.JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true,
                Converters = { new System.Text.Json.Serialization.JsonStringEnumConverter() }
            };

            // The first pass reads only the shared fields to learn the type; an unknown or missing
            // type falls to the default case and raises no event.
            var baseStatus = System.Text.Json.JsonSerializer.Deserialize<BaseStatus>(jsonString, options);
            switch (baseStatus?.StatusType)
            {
                default:
                    break;

                case DeviceType.Door:
                    DoorStatusEventArgs doorStatusEventArgs = System.Text.Json.JsonSerializer.Deserialize<DoorStatusEventArgs>(jsonString, options);
                    // A payload that deserializes to null is logged at debug level and dropped.
                    if (doorStatusEventArgs == null)
                    {
                        rlogger.LogDebug(PARAMS.LoggerID, $"doorStatusEventArgs is null");
                        break;
                    }
                    DoorStatus?.Invoke(this, doorStatusEventArgs);
                    break;
                case DeviceType.Input:
                    InputStatusEventArgs inputStatusEventArgs = System.Text.Json.JsonSerializer.Deserialize<InputStatusEventArgs>(jsonString, options);
                    if (inputStatusEventArgs == null)
                    {
                        rlogger.LogDebug(PARAMS.LoggerID, $"inputStatusEventArgs is null");
                        break;
                    }
                    InputStatus?.Invoke(this, inputStatusEventArgs);
                    break;
                case DeviceType.Output:
                    OutputStatusEventArgs outputStatusEventArgs = System.Text.Json.JsonSerializer.Deserialize<OutputStatusEventArgs>(jsonString, options);
                    if (outputStatusEventArgs == null)
                    {
                        rlogger.LogDebug(PARAMS.LoggerID, $"outputStatusEventArgs is null");
                        break;
                    }
                    OutputStatus?.Invoke(this, outputStatusEventArgs);
                    break;
                case DeviceType.Floor:
                    FloorStatusEventArgs floorStatusEventArgs = System.Text.Json.JsonSerializer.Deserialize<FloorStatusEventArgs>(jsonString, options);
                    if (floorStatusEventArgs == null)
                    {
                        rlogger.LogDebug(PARAMS.LoggerID, $"floorStatusEventArgs is null");
                        break;
                    }
                    FloorStatus?.Invoke(this, floorStatusEventArgs);
                    break;
            }
        }

        /// <summary>
        /// Uses the payload's text form as the MAC address.
        /// </summary>
        protected void OnConnected(object json)
        {
            string macAddress = json.ToString();
            Connected?.Invoke(this, new ConnectedEventArgs { MacAddress = macAddress });
        }

        /// <summary>
        /// Registered for "disconnected"; the payload's text form becomes the MAC address.
        /// </summary>
        protected void OnDisconnected(object json)
        {
            string macAddress = json.ToString();
            Disconnected?.Invoke(this, new DisconnectedEventArgs { MacAddress = macAddress });
        }

        protected void OnNotification(NotificationEventArgs notification)
        {
            Notification?.Invoke(this, notification);
        }

        /// <summary>
        /// Starts disposing the hub without waiting for it to finish; the REST client is not
        /// disposed here.
        /// </summary>
        public void Dispose()
        {
            NewHub?.DisposeAsync();
        }
    }
}
