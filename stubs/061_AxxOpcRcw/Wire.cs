// Stand-in for AxxOpcRcw (see 061_AxxOpcRcw.csproj). The stand-in's own line protocol between the client and the
// OPC server stand-in: one JSON object a line. A request carries "id" and "op" (servers, connect, browse, read,
// write), its answer the same "id" with "error" (an OPC result code, 0 good) and its result; a line with
// "shutdown" (the reason) tells that the server shuts down. Values go as their type's name ("t") and invariant
// text ("v").
using System.Globalization;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;

namespace AxxOpcRcw;

public static class Wire
{
    /// <summary>
    /// "HOST:PORT", or HOST alone with the stand-in's port 4135.
    /// </summary>
    public static (string Host, int Port) Address(string address)
    {
        var colon = address.LastIndexOf(':');
        return colon > 0 && int.TryParse(address[(colon + 1)..], out var port) ? (address[..colon], port) : (address, 4135);
    }

    public static JsonObject Encode(object? value) => new()
    {
        ["t"] = value?.GetType().Name ?? "Null",
        ["v"] = value is null ? null : Convert.ToString(value, CultureInfo.InvariantCulture),
    };

    public static object? Decode(JsonNode? node)
    {
        var text = (string?)node?["v"];
        if (text is null) return null;
        return (string?)node?["t"] switch
        {
            "Boolean" => bool.Parse(text),
            "Int16" => short.Parse(text, CultureInfo.InvariantCulture),
            "Int32" => int.Parse(text, CultureInfo.InvariantCulture),
            "Int64" => long.Parse(text, CultureInfo.InvariantCulture),
            "UInt16" => ushort.Parse(text, CultureInfo.InvariantCulture),
            "UInt32" => uint.Parse(text, CultureInfo.InvariantCulture),
            "UInt64" => ulong.Parse(text, CultureInfo.InvariantCulture),
            "Single" => float.Parse(text, CultureInfo.InvariantCulture),
            "Double" => double.Parse(text, CultureInfo.InvariantCulture),
            _ => text,
        };
    }

    public static Type? ClrType(string name) => name switch
    {
        "Boolean" => typeof(bool), "Int16" => typeof(short), "Int32" => typeof(int), "Int64" => typeof(long),
        "UInt16" => typeof(ushort), "UInt32" => typeof(uint), "UInt64" => typeof(ulong), "Single" => typeof(float),
        "Double" => typeof(double), "String" => typeof(string), _ => null,
    };
}

/// <summary>
/// One TCP connection to the server stand-in: requests are answered by id; a shutdown line or the end of the
/// connection is reported once through <see cref="Closed"/>.
/// </summary>
internal sealed class Connection : IDisposable
{
    private readonly TcpClient _client = new();
    private readonly Dictionary<int, TaskCompletionSource<JsonObject>> _pending = [];
    private readonly SemaphoreSlim _write = new(1, 1);
    private StreamWriter? _writer;
    private int _next;
    private bool _closed;

    public event Action<string>? Closed;

    public static Connection? Open(string address)
    {
        var (host, port) = Wire.Address(address);
        var connection = new Connection();
        try
        {
            if (!connection._client.ConnectAsync(host, port).Wait(TimeSpan.FromSeconds(5))) throw new TimeoutException();
        }
        catch (Exception ex)
        {
            Utils.Log(LogLevel.Warning, $"Cannot reach the OPC host {address}", ex);
            connection.Dispose();
            return null;
        }
        var stream = connection._client.GetStream();
        connection._writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true };
        _ = Task.Run(() => connection.read(new StreamReader(stream, Encoding.UTF8)));
        return connection;
    }

    private async Task read(StreamReader reader)
    {
        var reason = "Connection closed";
        try
        {
            while (await reader.ReadLineAsync() is { } line)
            {
                if (JsonNode.Parse(line) is not JsonObject message) continue;
                if (message["shutdown"] is { } shutdown)
                {
                    reason = (string?)shutdown ?? reason;
                    break;
                }
                TaskCompletionSource<JsonObject>? answer;
                lock (_pending) _pending.Remove((int?)message["id"] ?? -1, out answer);
                answer?.TrySetResult(message);
            }
        }
        catch (Exception ex)
        {
            reason = ex.Message;
        }
        close(reason);
    }

    private void close(string reason)
    {
        lock (_pending)
        {
            if (_closed) return;
            _closed = true;
            foreach (var answer in _pending.Values) answer.TrySetException(new IOException(reason));
            _pending.Clear();
        }
        Closed?.Invoke(reason);
    }

    public async Task<JsonObject> Request(JsonObject request, CancellationToken token = default)
    {
        var answer = new TaskCompletionSource<JsonObject>(TaskCreationOptions.RunContinuationsAsynchronously);
        lock (_pending)
        {
            if (_closed) throw new IOException("The OPC server is not connected");
            request["id"] = ++_next;
            _pending[_next] = answer;
        }
        await _write.WaitAsync(token);
        try
        {
            await _writer!.WriteLineAsync(request.ToJsonString().AsMemory(), token);
        }
        finally
        {
            _write.Release();
        }
        return await answer.Task.WaitAsync(TimeSpan.FromSeconds(10), token);
    }

    public JsonObject RequestSync(JsonObject request) => Request(request).GetAwaiter().GetResult();

    public void Dispose()
    {
        lock (_pending) _closed = true;
        _client.Dispose();
    }
}
