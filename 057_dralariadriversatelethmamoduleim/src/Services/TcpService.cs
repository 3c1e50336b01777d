/*
 * Runs a TCP server for the Ethma modules. StartConnection binds a listener, accepts clients and
 * ties each one to the module whose configured IP address matches the client's remote address. For
 * each matched module that is enabled and not yet connected, a background read loop passes every
 * received chunk to JsonHelper and replies on the same stream. A separate loop pings each client
 * every PollingTime seconds and drops unreachable ones. Module link changes go out through
 * HandleModuleConnectionMsg as LINK_SET or LINK_LOST, and IsListening changes are reported for the
 * service itself through the shared state and event emulators.
 */
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Net;
using System.Text;
using Microsoft.Extensions.Logging;
using dralaria.driver.satel_ethma.module.impl.Emulators;
using dralaria.driver.satel_ethma.module.impl.ExtensionMethods;
using dralaria.driver.satel_ethma.module.impl.Model;
using Newtonsoft.Json.Linq;
using dralaria.driver.satel_ethma.module.impl;
using dralaria.driver.satel_ethma.module.impl.Helpers;

/// <summary>
/// Provides services for managing TCP connections and communications.
/// </summary>
namespace dralaria.driver.satel_ethma.module.impl.Services
{
    internal class TcpService
    {
        private readonly EventsEmulator _eventEmulator;
        private readonly StateEmulator _stateEmulator;

        /// <summary>
        /// Modules are matched to clients only by comparing EthmaIPAddress with the remote address.
        /// A module whose address matches no client is never marked connected.
        /// </summary>
        private readonly List<EthmaModel> _modules;

        private bool _isListening;
        private JsonHelper _jsonHelper;

        /// <summary>
        /// Gets or sets the logger instance used for logging within the service.
        /// </summary>
        private ILogger _logger = Logger.Log;
        private TcpListener _listener;
        /// <summary>
        /// Only ever reset here. StartConnection sets it back to zero when it is called with a
        /// different IP or port.
        /// </summary>
        private int reconnectionAttempts = 0;
        /// <summary>
        /// Every accepted client is added, whether or not it matches a module. The ping loop is the
        /// only place that removes entries.
        /// </summary>
        public List<TcpClient> Clients { get; set; } = new List<TcpClient>();

        public IPAddress Ip { get; set; } = IPAddress.Any;
        public int Port { get; set; }

        public string ServiceId { get; set; } = string.Empty;

        /// <summary>
        /// Read by the ping loop as a number of seconds between rounds.
        /// </summary>
        private int _pollingTime;
        public TcpService(List<EthmaModel> modules)
        {
            _modules = modules;
            _jsonHelper = new JsonHelper();
            _eventEmulator = EventsEmulator.GetInstance();
            _stateEmulator = StateEmulator.GetInstance();
        }

        /// <summary>
        /// Indicates whether the service is currently listening for connections.
        /// </summary>
        public bool IsListening
        {
            get => _isListening;
            set
            {
                // Emitting only on a real change keeps repeated assignments of the same value from
                // sending duplicate LINK_SET or LINK_LOST messages.
                if (_isListening != value)
                {
                    _isListening = value;
                    OnIsListeningChanged();
                }
            }
        }
        public int PollingTime
        {
            get
            {
                return _pollingTime;
            }
            set
            {
                // Zero or negative values become 2. For example, setting 0 makes the ping loop
                // wait 2 seconds per round.
                if (value > 0)
                {
                    _pollingTime = value;
                }
                else
                {
                    _pollingTime = 2;
                }
            }
        }

        private void OnIsListeningChanged()
        {
            string state = "LINK_LOST";
            if (IsListening)
            {
                state = "LINK_SET";
            }

            // Both the state and the event are keyed by ServiceId, so ServiceId should be set
            // before listening starts.
            _stateEmulator.EmulateMessage("SATEL_ETHMA_CONNECTION_SERVICE", ServiceId, state);
            _eventEmulator.EmulateEvent("SATEL_ETHMA_CONNECTION_SERVICE", ServiceId, state, "");
        }
        private EthmaModel GetModelByClient(TcpClient client)
        {
            var remoteIpEndPoint = client.Client.RemoteEndPoint as IPEndPoint;
            // FirstOrDefault returns null when no module has this IP, so callers must check for
            // null. If two modules share an address, the first in the list wins.
            return _modules.FirstOrDefault(x => x.EthmaIPAddress.ToString() == remoteIpEndPoint.Address.ToString());
        }
        private void HandleModuleConnectionMsg(EthmaModel ethmaModel, string sourceEvent)
        {
            // The source event is applied first, and then all states are set for the model.
            ethmaModel.SetStatesEventsToEthma(sourceEvent);
            ethmaModel.SetAllStates();
        }

        private void HandleCommunicationWithModel(EthmaModel model, TcpClient client)
        {
            // A disabled module, or one already marked connected, is skipped. A second connection
            // from the same address therefore gets no reader, but it stays in Clients.
            if (model != null && !model.IsDisabled && !model.IsConnected)
            {
                model.IsConnected = true;
                HandleModuleConnectionMsg(model, "LINK_SET");
                // Not awaited: the read loop runs on its own while the accept loop goes on to the
                // next client.
                HandleClientAsync(model, client);
            }
        }


        private async Task HandleClientAsync(EthmaModel ethmaModel, TcpClient client)
        {
            var stream = client.GetStream();
            try
            {
                while (client.Connected)
                {
                    var remoteEndPoint = client.Client.RemoteEndPoint;
                    // Each read takes at most 4096 bytes, and every read is handled as one
                    // message.
                    byte[] buffer = new byte[4096];
                    
                    int byteCount = await stream.ReadAsync(buffer, 0, buffer.Length);
                    if (byteCount == 0)
                    {
                        // A zero-byte read means the peer closed the socket. Throwing here sends
                        // an orderly close through the same catch as a failed read, so the module
                        // is always marked LINK_LOST.
                        throw new System.IO.IOException("Connection closed by remote host");
                    }
                    if (byteCount > 0)
                    {
                        string receivedMessage = Encoding.UTF8.GetString(buffer, 0, byteCount).Trim();
                        if (receivedMessage.Length > 0)
                        {
                            // Processing runs on the thread pool and is not awaited, so the loop
                            // goes straight back to reading. The reply is written from that task
                            // onto the shared stream, and its errors are only logged.
                            Task.Run(() =>
                            {
                                try
                                {
                                    var json = _jsonHelper.ConvertToJson(ethmaModel, receivedMessage);
                                    _jsonHelper.ProcessReceivedData(ethmaModel, json);
                                    string response = "Message received";
                                    var responseBytes = System.Text.Encoding.UTF8.GetBytes(response);
                                    stream.Write(responseBytes, 0, responseBytes.Length);
                                }
                                catch (Exception e)
                                {
                                    _logger.LogError($"HandleClientAsync error | IP:{Ip}, PORT:{Port} | {e.Message} | {e.InnerException} | {e.StackTrace}");
                                }
                            }
                            );
                        }

                    }
                }
             

            }
            catch (Exception ex)
            {
                _logger.LogError($"HandleClientAsync lost connection error  | IP:{Ip}, PORT:{Port} | {ex.Message}");
                // Clearing IsConnected before sending LINK_LOST lets a later connection from this
                // address pass the guard in HandleCommunicationWithModel.
                ethmaModel.IsConnected = false;
                client?.Close();
                HandleModuleConnectionMsg(ethmaModel, "LINK_LOST");
            }
        }

        private async Task PingClientsAsync()
        {
            while (IsListening)
            {
                // The delay comes before the first check. The loop ends after the round in which
                // IsListening turns false.
                await Task.Delay(TimeSpan.FromSeconds(PollingTime));

                // A snapshot with ToList lets clients be removed from Clients inside the loop. The
                // try per client keeps one failure from skipping the rest.
                foreach (var client in Clients.ToList())
                {
                    try
                    {
                        if (client.Client == null || !IsClientConnected(client))
                        {
                            Clients.Remove(client);
                            client.Close();
                            continue;
                        }

                        if (!IsClientConnected(client))
                        {
                            var eth = GetModelByClient(client);
                            if (eth != null)
                            {
                                eth.IsConnected = false;
                                HandleModuleConnectionMsg(eth, "LINK_LOST");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError($"PingClientAsync Error | IP:{Ip}, PORT:{Port} | {ex.Message} | {ex.InnerException} | {ex.StackTrace}");
                    }
                }
            }
        }

        private bool IsClientConnected(TcpClient client)
        {
            try
            {
                using (Ping ping = new Ping())
                {
                    // Reachability is checked with an ICMP ping to the remote address, not with
                    // the TCP socket itself. Any exception, such as a missing endpoint, counts as
                    // not connected.
                    var reply = ping.Send(((IPEndPoint)client.Client.RemoteEndPoint).Address);
                    return reply.Status == IPStatus.Success;
                }
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Starts the TCP listener (stopping a previous one first), starts polling the connected clients
        /// and accepts incoming connections, handing the client of each known module to its own communication task.
        /// </summary>
        /// <param name="ip">The IP address to bind the listener to.</param>
        /// <param name="port">The port number on which to listen for incoming connections.</param>
        public async Task StartConnection(IPAddress ip, int port, int maxReconnectionAttempts = 3, int reconnectDelay = 5000)
        {
            // The attempt counter is kept only while the same endpoint is started again.
            if (!Ip.Equals(ip) || Port != port)
            {
                reconnectionAttempts = 0;
            }

            Ip = ip;
            Port = port;
            TcpListener listener = null;
            
            try
            {
                foreach (var eth in _modules)
                {
                    // Every module is reported LINK_LOST before listening begins. Each one is
                    // reported LINK_SET again only when its client connects.
                    HandleModuleConnectionMsg(eth, "LINK_LOST");
                }

                // The new listener is set before the old one stops, so the old accept loop sees that
                // it was replaced.
                var previous = _listener;
                _listener = listener = new TcpListener(ip, port);
                previous?.Stop();
                _listener.Start();
                // Setting this raises the service LINK_SET through OnIsListeningChanged.
                IsListening = true;
                _logger.LogInformation($"TCP Service start IP: {ip}, PORT: {port}");
                // Not awaited: the ping loop runs alongside the accept loop for as long as
                // IsListening stays true.
                PingClientsAsync();

                while (IsListening)
                {
                    // The local listener is used rather than the field, so this loop keeps
                    // accepting on the listener it started.
                    var tcpClient = await listener.AcceptTcpClientAsync();

                    if (tcpClient != null)
                    {
                        _logger.LogInformation($"StartConnection IP: {ip}, PORT: {port}");
                    }
                     
                    if (!Clients.Contains(tcpClient))
                    {
                        Clients.Add(tcpClient);
                    }

                    // Clients from unknown addresses are kept in Clients but get no read loop.
                    var eth = GetModelByClient(tcpClient);
                    if (eth != null)
                    {
                        HandleCommunicationWithModel(eth, tcpClient);
                    }
                }
            }
            catch (Exception) when (listener != null && listener != _listener)
            {
                // A later StartConnection replaced this listener; stopping here would stop that one.
            }
            catch (TaskCanceledException taskCanceledEx)
            {
                // Only the flag is cleared here, with no call to StopConnection, so clients and
                // the listener field are left as they are.
                IsListening = false;
                _logger.LogError($"TaskCanceledException -  (TaskCanceledException) (ip: {Ip}, port: {Port}) error: {taskCanceledEx.Message} || {taskCanceledEx.InnerException}");
            }
            catch (SocketException socketEx)
            {
                _logger.LogError($"SocketException -  (SocketException) (ip: {Ip}, port: {Port}) error: {socketEx.Message} || {socketEx.InnerException} | {socketEx.StackTrace} | {socketEx.Source}");
                // StopConnection clears IsListening through its listener branch, so it is not set
                // here first.
                StopConnection();
            }
            catch (Exception ex)
            {
                IsListening = false;
                _logger.LogError($"Start connection error | IP:{Ip}, PORT:{Port} | {ex.Message} | {ex.InnerException} | {ex.StackTrace}");
                StopConnection();
            }
        }

        /// <summary>
        /// Sends a message over TCP to the specified client and processes the response.
        /// </summary>
        /// <param name="client">The TcpClient instance to send the message to.</param>
        /// <param name="message">The message to send.</param>
        /// <returns>An asynchronous task that represents the sending operation.</returns>
        public async Task SendMessage(TcpClient client, EthmaModel ethmaModel, string message)
        {
            // Any failure is logged and not rethrown, so the caller cannot tell a failed send from
            // a successful one.
            JObject json;
            try
            {
                NetworkStream stream = client.GetStream();

                byte[] data = Encoding.UTF8.GetBytes(message);

                await stream.WriteAsync(data, 0, data.Length);

                byte[] responseBuffer = new byte[4096];
                // Waits for one reply of at most 4096 bytes. A zero-byte read gives an empty
                // string, which is still passed to ConvertToJson.
                int bytesRead = await stream.ReadAsync(responseBuffer, 0, responseBuffer.Length);
                string jsonString = Encoding.UTF8.GetString(responseBuffer, 0, bytesRead);

                json = _jsonHelper.ConvertToJson(ethmaModel, jsonString);
                await Task.Run(() =>
                {
                    // Unlike in HandleClientAsync, processing is awaited here, so the task
                    // completes only after the reply has been handled.
                    _jsonHelper.ProcessReceivedData(ethmaModel, json);
                });

                _logger.LogInformation($"SendMessage | IP: {Ip}, PORT: {Port} | MESSAGE: {message}");
            }
            catch (Exception ex)
            {
                _logger.LogError($"SendMessage error | IP: {Ip}, PORT: {Port} | MESSAGE: {message} |  {ex.Message} | {ex.InnerException} | {ex.StackTrace}");
            }
        }


        public void StopConnection()
        {
            // The clients are closed but left in the list. The ping loop removes them later if it
            // is still running.
            foreach (var client in Clients)
            {
                client.Close();
            }

            if (_listener != null)
            {
                // Cleared before it stops, so its accept loop sees that it was stopped on purpose.
                var listener = _listener;
                _listener = null;
                listener.Stop();
                // When listening was active, this emits the service LINK_LOST through
                // OnIsListeningChanged.
                IsListening = false;
            }

            _logger.LogInformation($"Tcp service lost connection | IP:{Ip}, PORT:{Port}");

            foreach (var eth in _modules)
            {
                // Every module is marked disconnected, even those that never had a client, so each
                // can pass the connection guard again after a restart.
                eth.IsConnected = false;
                HandleModuleConnectionMsg(eth, "LINK_LOST");
            }


        }

    }
}
