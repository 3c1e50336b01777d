/*
 * Runs a TCP server for controller connections: each new client gets a greeting, must answer
 * within the command timeout with text containing "WinSC", and after that its traffic is sorted
 * into pings, command responses and messages. StartServerAsync starts the command sender, the
 * accept loop and the idle monitor, then drains one bounded string channel that all of them feed,
 * turning its entries into connected, disconnected or parsed events. Commands wait in a FIFO
 * queue, each with a TaskCompletionSource. The sender writes the queue head to the first connected
 * client and waits on a separate response channel that the client readers fill. Every disconnect
 * that consumers should see goes through DisconnectClientWithEvent.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Channels;
using dralaria.driver.cortex.module.api.models;
using dralaria.driver.cortex.module.consts;
using dralaria.driver.cortex.module.transport.extensions;
using dralaria.driver.cortex.module.transport.models;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.cortex.module.transport;

public class CortexTransport : ICortexTransport, IDisposable
{
    /// <summary>
    /// Keyed by a GUID string created per accepted connection; entries leave only through
    /// DisconnectClient or Dispose.
    /// </summary>
    private readonly ConcurrentDictionary<string, TcpClient> _clients = new();
    /// <summary>
    /// UTC time of the last received data per client; MonitorClientsAsync compares it against
    /// _disconnectTimeout.
    /// </summary>
    private readonly ConcurrentDictionary<string, DateTime> _clientLastActivity = new();
    /// <summary>
    /// Bounded to 150 entries, so when StartServerAsync is not read, every writer awaits, including
    /// the client read loops.
    /// </summary>
    private readonly Channel<string> _messageChannel = Channel.CreateBounded<string>(150);
    private ILogger<CortexTransport> _logger;
    private readonly TimeSpan _disconnectTimeout = TimeSpan.FromSeconds(45);
    private readonly TcpListener _listener;
    private readonly TimeSpan _commandTimeout;
    /// <summary>
    /// The head command stays queued while in flight; StartCommandsSenderAsync peeks it and
    /// dequeues only once its TaskCompletionSource is resolved.
    /// </summary>
    private readonly ConcurrentQueue<(string, TaskCompletionSource<CommandResponse>)> _commandsRequestQueue = new();
    /// <summary>
    /// Holds raw command-response text from the client readers; the sender takes one entry per
    /// command.
    /// </summary>
    private readonly Channel<string> _commandsResponseChannel = Channel.CreateBounded<string>(150);

    public CortexTransport(CortexTransportInfo info)
    {
        _listener = new TcpListener(IPAddress.Parse(info.ip), info.port);
        _logger = info.logger;
        // In seconds; it bounds both the handshake reply and each command's reply wait.
        _commandTimeout = TimeSpan.FromSeconds(info.commandTimeout);
    }

    /// <summary>
    ///     Starts the server to listen for incoming client connections.
    /// </summary>
    public async IAsyncEnumerable<ITransportEvent> StartServerAsync(
        [EnumeratorCancellation] CancellationToken token)
    {
        _ = StartCommandsSenderAsync(token);
        _listener.Start();
        _ = AcceptClientsAsync(token);
        _ = MonitorClientsAsync(token);
        // Queued first so the consumer's first event reports that no controller is connected.
        await _messageChannel.Writer.WriteAsync("disconnected", token);

        while (await _messageChannel.Reader.WaitToReadAsync(token))
        {
            if (!_messageChannel.Reader.TryRead(out var message)) continue;

            if (message.StartsWith("connected"))
            {
                yield return new TransportConnected(message.Split(':')[1].Trim());
                continue;
            }

            if (message == "disconnected")
            {
                yield return new TransportDisconnected();
                continue;
            }

            // Any other text is parsed as an event, and text that does not parse is dropped.
            var maybeEvent = message.TryParseEvent();
            if (!maybeEvent.HasValue) continue;

            yield return maybeEvent.Value;
        }
    }

    private async Task AcceptClientsAsync(CancellationToken token)
    {
        try
        {
            while (!token.IsCancellationRequested)
            {
                var client = await _listener.AcceptTcpClientAsync(token);
                var clientId = Guid.NewGuid().ToString();

                if (_clients.TryAdd(clientId, client))
                {
                    // Seeded before processing starts, so the monitor does not treat a client that
                    // is still in its handshake as silent.
                    _clientLastActivity[clientId] = DateTime.UtcNow;
                    _ = ProcessClientAsync(clientId, client, token);
                }
            }
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            throw;
        }
    }

    private async Task ProcessClientAsync(string clientId, TcpClient client, CancellationToken token)
    {
        var buffer = new byte[1024];
        var stream = client.GetStream();

        try
        {
            await SendMessageAsync(client, "HIT-VMS\r\n");

            var readTask = stream.ReadAsync(buffer, token).AsTask();
            // A timeout, a cancellation or a read failure is swallowed below, which leaves
            // bytesRead at 0.
            var timeoutTask = readTask.WaitAsync(_commandTimeout, token);

            var bytesRead = 0;
            try
            {
                bytesRead = await timeoutTask;
            }
            catch
            {
            }

            // Rejected clients are removed without a disconnected event because no connected event
            // was ever sent for them.
            if (!Encoding.UTF8
                    .GetString(buffer, 0, bytesRead).Contains("WinSC") ||
                !timeoutTask.IsCompletedSuccessfully)
            {
                DisconnectClient(clientId);
                return;
            }

            await _messageChannel.Writer.WriteAsync("connected:" + client.Client.RemoteEndPoint?.ToString(), token);

            while (!token.IsCancellationRequested)
            {
                // The bytes of each read are decoded and classified as one message.
                bytesRead = await stream.ReadAsync(buffer, token);
                // Zero bytes means the peer closed the connection, which ends the loop and raises
                // a disconnected event.
                if (bytesRead == 0) break;

                var message = Encoding.UTF8.GetString(buffer, 0, bytesRead);
                _clientLastActivity[clientId] = DateTime.UtcNow;

                switch (message.GetMessageType())
                {
                    case TransportMessageType.Ping:
                        await SendMessageAsync(client, Constants.KEEP_ALIVE);
                        break;
                    case TransportMessageType.CommandReponse:
                        await SendMessageAsync(client, "0\r\n");
                        // Forwarded only while fewer responses are buffered than commands are
                        // queued. With 1 queued command and 0 buffered responses, the response is
                        // forwarded; a second, unsolicited one is logged and dropped.
                        if (_commandsResponseChannel.Reader.Count < _commandsRequestQueue.Count)
                            await _commandsResponseChannel.Writer.WriteAsync(message, token);
                        else
                            _logger.LogWarning(Constants.LogID,
                                "Getting more command responses than command requests (ignoring them)");
                        break;
                    case TransportMessageType.Message:
                        await SendMessageAsync(client, "0\r\n");
                        await _messageChannel.Writer.WriteAsync(message, token);
                        break;
                    default:
                        _logger.LogWarning(Constants.LogID, "Got (and ignored) unknown message: " + message);
                        break;
                }
            }

            // Reached when the peer closes or the token is cancelled.
            await DisconnectClientWithEvent(clientId, token);
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            await DisconnectClientWithEvent(clientId, token);
            throw;
        }
    }

    private async Task StartCommandsSenderAsync(CancellationToken token)
    {
        while (!token.IsCancellationRequested)
            if (_commandsRequestQueue.TryPeek(out var command))
            {
                _logger.LogInformation(Constants.LogID, "Processing command: " + command.Item1.Trim());
                try
                {
                    // Uses the first dictionary entry, and ConcurrentDictionary defines no order
                    // among several connected clients.
                    var client = _clients.FirstOrDefault();
                    // When no client is connected, FirstOrDefault returns a default pair whose
                    // Value is null.
                    if (client.Value == null)
                    {
                        command.Item2.TrySetResult(CommandResponse.NoConnection);
                        _commandsRequestQueue.TryDequeue(out _);
                        continue;
                    }

                    var bytes = Encoding.UTF8.GetBytes(command.Item1);

                    // send the command
                    await client.Value.GetStream().WriteAsync(bytes, token);

                    // waiting for response
                    using var responseWait = CancellationTokenSource.CreateLinkedTokenSource(token);
                    // WaitAsync throws TimeoutException after _commandTimeout, while the linked
                    // source lets the pending channel read be cancelled separately.
                    var responseTask = _commandsResponseChannel.Reader.ReadAsync(responseWait.Token).AsTask().WaitAsync(_commandTimeout, token);

                    var response = string.Empty;
                    try
                    {
                        response = await responseTask;
                    }
                    catch (TimeoutException e)
                    {
                        // Cancels the abandoned channel read so it cannot take a response that
                        // arrives later for another command.
                        responseWait.Cancel();
                        _logger.LogInformation(Constants.LogID,
                            $"Timeout exception for command '{command.Item1.Trim()}'");
                        await DisconnectClientWithEvent(client.Key, token);
                        // Resolves as Timeout only the commands queued at this point, the current
                        // head included, after dropping the client that stopped answering.
                        for (var pending = _commandsRequestQueue.Count; pending > 0 && _commandsRequestQueue.TryDequeue(out var cmd); pending--)
                            cmd.Item2.SetResult(CommandResponse.Timeout);
                        continue;
                    }

                    if (responseTask.IsCompletedSuccessfully)
                    {
                        // The second character of the response is read as a digit and cast to
                        // CommandResponse; for example, "#2\r\n" gives (CommandResponse)2.
                        var result = int.Parse(response[1].ToString());
                        command.Item2.TrySetResult((CommandResponse)result);
                        _commandsRequestQueue.TryDequeue(out _);
                    }
                    else
                    {
                        _logger.LogInformation(Constants.LogID,
                            $"Unsuccessfull completion for command '{command.Item1.Trim()}'");
                        await DisconnectClientWithEvent(client.Key, token);
                        // Drops the client and resolves every pending command as Timeout before
                        // emptying the queue.
                        foreach (var cmd in _commandsRequestQueue.AsEnumerable())
                            cmd.Item2.SetResult(CommandResponse.Timeout);
                        _commandsRequestQueue.Clear();
                    }
                }
                catch (Exception e)
                {
                    // Any other failure, such as a write or parse error, faults only the head
                    // command and removes it, and the loop moves on to the next one.
                    command.Item2.TrySetException(e);
                    _commandsRequestQueue.TryDequeue(out _);
                }
            }
            else if (_commandsRequestQueue.IsEmpty)
            {
                // Polls every 100 ms while nothing is queued.
                await Task.Delay(100, token);
            }
    }

    public async ValueTask<CommandResponse> SendCommandAsync(string full_command,
        CancellationToken token)
    {
        _logger.LogInformation(Constants.LogID, "Sending command: " + full_command.Trim());
        var tcs = new TaskCompletionSource<CommandResponse>();
        _commandsRequestQueue.Enqueue((full_command, tcs));

        // The token cancels only this caller's wait; the command stays queued and may still be
        // sent.
        var result = await tcs.Task.WaitAsync(token);

        _logger.LogInformation(Constants.LogID, $"Got response from command \"{full_command.Trim()}\": {result.GetText()}");

        return result;
    }

    public ValueTask<CommandResponse> SendCommandAsync(int obj, string command,
        CancellationToken token)
    {
        // Builds the wire form, so obj 5 with command "ON" is sent as "5:ON\r\n".
        return SendCommandAsync(obj + ":" + command + "\r\n", token);
    }

    private async Task MonitorClientsAsync(CancellationToken token)
    {
        while (!token.IsCancellationRequested)
        {
            // Because checks run every 45 s, a silent client can last up to about 90 s: with last
            // activity at t=1, the check at t=45 sees 44 s and the one at t=90 sees 89 s, so it is
            // dropped at t=90.
            await Task.Delay(_disconnectTimeout, token);

            // Iterates over a snapshot, so disconnecting while looping is fine, and a client
            // without an activity entry is dropped.
            foreach (var clientId in _clients.Keys.ToList())
                if (!_clientLastActivity.TryGetValue(clientId, out var lastActivity) ||
                    DateTime.UtcNow - lastActivity > _disconnectTimeout)
                    await DisconnectClientWithEvent(clientId, token);
        }
    }

    public async Task SendMessageAsync(TcpClient client, string message)
    {
        var bytes = Encoding.UTF8.GetBytes(message);
        await client.GetStream().WriteAsync(bytes);
    }

    public async Task SendMessageAsync(string clientId, string message)
    {
        // An unknown id is ignored and nothing is sent.
        if (_clients.TryGetValue(clientId, out var client))
            await SendMessageAsync(client, message);
    }

    private async Task DisconnectClientWithEvent(string clientId, CancellationToken token)
    {
        DisconnectClient(clientId);
        // May await while the event channel is full.
        await _messageChannel.Writer.WriteAsync("disconnected", token);
    }

    private void DisconnectClient(string clientId)
    {
        // Only the call that removes the entry closes the client, but each call to
        // DisconnectClientWithEvent still queues an event.
        if (_clients.TryRemove(clientId, out var client)) client.Close();

        _clientLastActivity.TryRemove(clientId, out _);
    }

    /// <summary>
    /// Closes the listener and all clients; the background loops follow the token passed to
    /// StartServerAsync, not this method.
    /// </summary>
    public void Dispose()
    {
        _listener.Stop();
        foreach (var client in _clients.Values) client.Close();

        _clients.Clear();
        _clientLastActivity.Clear();
    }
}
