// Stand-in for the OPC UA client library's session, monitored items and reconnect states (see
// Opc.Ua.csproj): a session is one TCP connection to the server named by an opc.tcp:// URL, speaking
// the line protocol of Wire.cs.
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json.Nodes;

namespace Opc.Ua.Client;

public interface ISession : IDisposable
{
    bool Connected { get; }

    /// <summary>
    /// Raised with a bad status once the server stops answering or the connection closes.
    /// </summary>
    event Action<ISession, ServiceResult>? KeepAlive;

    IList<INode> Browse(ExpandedNodeId nodeId);

    Task<Node> ReadNodeAsync(ExpandedNodeId nodeId, CancellationToken token);

    Task<DataValue> ReadValueAsync(ExpandedNodeId nodeId, CancellationToken token);

    Task WriteValueAsync(ExpandedNodeId nodeId, Variant value, CancellationToken token);

    Task AddMonitoredItemAsync(MonitoredItem item, int publishingInterval, CancellationToken token);

    Task RemoveMonitoredItemAsync(MonitoredItem item, CancellationToken token);
}

/// <summary>
/// Only the state enum of the library's reconnect handler is here; nothing in this stub reconnects
/// a session.
/// </summary>
public class SessionReconnectHandler
{
    public enum ReconnectState
    {
        Ready,
        Triggered,
        Reconnecting
    }
}

/// <summary>
/// A node's value changes or, with <see cref="Events"/>, the events its object raises.
/// </summary>
public class MonitoredItem(ExpandedNodeId startNodeId)
{
    public ExpandedNodeId StartNodeId { get; } = startNodeId;

    public bool Events { get; init; }

    public int SamplingInterval { get; init; }

    public int QueueSize { get; init; }

    public bool DiscardOldest { get; init; }

    internal uint Handle { get; set; }

    /// <summary>
    /// The library's MonitoredItem has one Notification event and belongs to a Subscription; here
    /// the session that holds the item fires these two events itself.
    /// </summary>
    public event Action<MonitoredItem, DataValue>? DataChanged;

    public event Action<MonitoredItem, string, DateTime>? EventRaised;

    internal void Notify(JsonNode message)
    {
        if (message["dv"] is { } dv)
            DataChanged?.Invoke(this, Wire.DecodeDataValue(dv));
        else
            EventRaised?.Invoke(this, (string?)message["message"] ?? string.Empty, Wire.DecodeDataValue(message).SourceTimestamp);
    }
}

public sealed class Session : ISession
{
    private readonly TcpClient _tcp;
    private readonly StreamWriter _writer;
    private readonly SemaphoreSlim _writeLock = new(1);
    private readonly ConcurrentDictionary<long, TaskCompletionSource<JsonNode>> _pending = new();
    private readonly ConcurrentDictionary<uint, MonitoredItem> _items = new();
    private readonly CancellationTokenSource _life = new();
    private readonly TimeSpan _timeout;
    private long _nextId;
    private int _lost;

    public bool Connected => _lost == 0 && _tcp.Connected;

    public event Action<ISession, ServiceResult>? KeepAlive;

    private Session(TcpClient tcp, int keepAliveInterval)
    {
        _tcp = tcp;
        _writer = new StreamWriter(tcp.GetStream()) { AutoFlush = true };
        // Every request waits for its answer at most the keep-alive interval and at least a
        // second, so an interval of 200 gives 1000 ms; the library uses the configuration's
        // operation timeout instead.
        _timeout = TimeSpan.FromMilliseconds(Math.Max(keepAliveInterval, 1000));
        _ = readLoop(new StreamReader(tcp.GetStream()));
    }

    /// <summary>
    /// Connects to the server of an opc.tcp://HOST:PORT URL and activates the session with the user's name and
    /// password (anonymous when the name is empty); a server that refuses gives a ServiceResultException.
    /// </summary>
    public static async Task<Session> Create(ApplicationConfiguration configuration, string url, MessageSecurityMode securityMode,
        string securityPolicyUri, X509Certificate2? certificate, string userName, string password, int keepAliveInterval, CancellationToken token)
    {
        var uri = new Uri(url);
        if (uri.Scheme != "opc.tcp")
            throw new ServiceResultException(StatusCodes.BadCommunicationError, $"Unsupported scheme \"{uri.Scheme}\"");
        if (securityMode == MessageSecurityMode.Invalid)
            throw new ServiceResultException(StatusCodes.BadSecurityModeRejected, "Invalid security mode");
        var tcp = new TcpClient();
        try
        {
            await tcp.ConnectAsync(uri.Host, uri.Port, token);
        }
        catch (SocketException ex)
        {
            tcp.Dispose();
            throw new ServiceResultException(StatusCodes.BadCommunicationError, ex.Message);
        }
        var session = new Session(tcp, keepAliveInterval);
        try
        {
            await session.call(new JsonObject
            {
                ["op"] = "hello",
                ["application"] = configuration.ApplicationName,
                ["securityMode"] = securityMode.ToString(),
                ["securityPolicy"] = securityPolicyUri,
                ["certificate"] = certificate?.Thumbprint,
                ["user"] = userName,
                ["password"] = password,
            }, token);
        }
        catch
        {
            session.Dispose();
            throw;
        }
        _ = session.keepAliveLoop(keepAliveInterval);
        return session;
    }

    /// <summary>
    /// Unlike the library's Browse, which returns reference descriptions, this stub returns each
    /// child as a fully decoded node and blocks the caller until the answer comes.
    /// </summary>
    public IList<INode> Browse(ExpandedNodeId nodeId)
    {
        var answer = call(new JsonObject { ["op"] = "browse", ["node"] = nodeId.ToString() }, CancellationToken.None).GetAwaiter().GetResult();
        return answer["references"]!.AsArray().Select(x => (INode)Wire.DecodeNode(x!)).ToList();
    }

    public async Task<Node> ReadNodeAsync(ExpandedNodeId nodeId, CancellationToken token)
        => Wire.DecodeNode((await call(new JsonObject { ["op"] = "browse", ["node"] = nodeId.ToString(), ["self"] = true }, token))["node"]!);

    /// <summary>
    /// A value whose status is bad throws, as a failed read does.
    /// </summary>
    public async Task<DataValue> ReadValueAsync(ExpandedNodeId nodeId, CancellationToken token)
    {
        var value = Wire.DecodeDataValue((await call(new JsonObject { ["op"] = "read", ["node"] = nodeId.ToString() }, token))["dv"]);
        if (StatusCode.IsBad(value.StatusCode))
            throw new ServiceResultException(value.StatusCode, $"Read of {nodeId} gave {value.StatusCode}");
        return value;
    }

    public Task WriteValueAsync(ExpandedNodeId nodeId, Variant value, CancellationToken token)
        => call(new JsonObject { ["op"] = "write", ["node"] = nodeId.ToString(), ["value"] = Wire.Encode(value) }, token);

    public async Task AddMonitoredItemAsync(MonitoredItem item, int publishingInterval, CancellationToken token)
    {
        var answer = await call(new JsonObject
        {
            ["op"] = "subscribe",
            ["node"] = item.StartNodeId.ToString(),
            ["events"] = item.Events,
            ["publishingInterval"] = publishingInterval,
            ["samplingInterval"] = item.SamplingInterval,
            ["queueSize"] = item.QueueSize,
            ["discardOldest"] = item.DiscardOldest,
        }, token);
        item.Handle = (uint)answer["handle"]!;
        _items[item.Handle] = item;
        if (answer["first"] is { } first)
            item.Notify(first);
    }

    public async Task RemoveMonitoredItemAsync(MonitoredItem item, CancellationToken token)
    {
        if (_items.TryRemove(item.Handle, out _))
            await call(new JsonObject { ["op"] = "unsubscribe", ["handle"] = item.Handle }, token);
    }

    private async Task<JsonNode> call(JsonObject request, CancellationToken token)
    {
        var id = Interlocked.Increment(ref _nextId);
        request["id"] = id;
        var answer = new TaskCompletionSource<JsonNode>(TaskCreationOptions.RunContinuationsAsynchronously);
        _pending[id] = answer;
        try
        {
            await _writeLock.WaitAsync(token);
            try
            {
                await _writer.WriteLineAsync(request.ToJsonString().AsMemory(), token);
            }
            catch (IOException ex)
            {
                throw new ServiceResultException(StatusCodes.BadConnectionClosed, ex.Message);
            }
            finally
            {
                _writeLock.Release();
            }
            var result = await answer.Task.WaitAsync(_timeout, token);
            var status = (uint?)result["status"] ?? StatusCodes.BadUnexpectedError;
            if (StatusCode.IsBad(status))
                throw new ServiceResultException(status, (string?)result["text"] ?? $"Request {request["op"]} gave {new StatusCode(status)}");
            return result;
        }
        catch (TimeoutException)
        {
            throw new ServiceResultException(StatusCodes.BadTimeout, $"Request {request["op"]} timed out");
        }
        finally
        {
            _pending.TryRemove(id, out _);
        }
    }

    private async Task readLoop(StreamReader reader)
    {
        try
        {
            while (await reader.ReadLineAsync(_life.Token) is { } line)
            {
                var message = JsonNode.Parse(line)!;
                if (message["handle"] is { } handle && message["id"] is null)
                {
                    if (_items.TryGetValue((uint)handle, out var item))
                        item.Notify(message);
                }
                else if (_pending.TryGetValue((long)message["id"]!, out var answer))
                {
                    answer.TrySetResult(message);
                }
            }
        }
        catch (Exception)
        {
            // A closed or broken connection ends the loop alike.
        }
        lost(new ServiceResult(StatusCodes.BadConnectionClosed, "Connection closed"));
    }

    private async Task keepAliveLoop(int interval)
    {
        try
        {
            while (_lost == 0)
            {
                await Task.Delay(interval, _life.Token);
                await call(new JsonObject { ["op"] = "ping" }, _life.Token);
            }
        }
        catch (ServiceResultException ex)
        {
            lost(new ServiceResult(ex.StatusCode, ex.Message));
        }
        catch (OperationCanceledException)
        {
        }
    }

    /// <summary>
    /// Reports the loss once; a disposed session reports nothing.
    /// </summary>
    private void lost(ServiceResult status)
    {
        // The library raises KeepAlive for every keep-alive answer, good or bad; this stub raises
        // it only once, when the connection is lost, and never once the session is disposed.
        if (Interlocked.Exchange(ref _lost, 1) == 0 && !_life.IsCancellationRequested)
            KeepAlive?.Invoke(this, status);
        foreach (var pending in _pending.Values)
            pending.TrySetException(new ServiceResultException(status.StatusCode, "Connection closed"));
    }

    public void Dispose()
    {
        if (_life.IsCancellationRequested) return;
        _life.Cancel();
        _tcp.Dispose();
    }
}
