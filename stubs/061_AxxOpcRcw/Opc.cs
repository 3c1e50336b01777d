// Stand-in for AxxOpcRcw (see 061_AxxOpcRcw.csproj): the server list, the server, group and item objects and the
// library's logger.
using System.Text.Json.Nodes;
using AxxOpcRcw.Misc;

namespace AxxOpcRcw;

public enum LogLevel { Debug, Info, Warning, Error, Critical }

public interface ILogger
{
    void Log(LogLevel level, string log);

    void Log(LogLevel level, string log, Exception ex);
}

public static class Utils
{
    private static ILogger? _logger;

    public static void InitLogger(ILogger logger) => _logger = logger;

    internal static void Log(LogLevel level, string log, Exception? ex = null)
    {
        if (ex is null) _logger?.Log(level, log);
        else _logger?.Log(level, log, ex);
    }
}

public sealed record ServerInfo(Guid Clsid, string ProgId, string Name, string Host);

/// <summary>
/// A branch or an item of a server's address space; an item has its canonical data type.
/// </summary>
public sealed record BrowseElement(string Name, string ItemId, bool IsItem, Type? DataType);

public static class Factory
{
    /// <summary>
    /// The DA servers the host offers; an unreachable host offers none.
    /// </summary>
    public static IList<ServerInfo> GetAvailableDaServers(string host)
    {
        using var connection = Connection.Open(host);
        if (connection is null) return [];
        try
        {
            var answer = connection.RequestSync(new JsonObject { ["op"] = "servers" });
            return answer["servers"]!.AsArray().Select(s => new ServerInfo(Guid.Parse((string)s!["clsid"]!), (string)s["progId"]!, (string)s["name"]!, host)).ToList();
        }
        catch (Exception ex)
        {
            Utils.Log(LogLevel.Warning, $"Cannot list the servers of {host}", ex);
            return [];
        }
    }

    /// <summary>
    /// Connects to the server of the class id on the host, null when the host or the server cannot be had.
    /// </summary>
    public static IServerDa? CreateDAServer(Guid clsid, string host)
    {
        var connection = Connection.Open(host);
        if (connection is null) return null;
        try
        {
            var answer = connection.RequestSync(new JsonObject { ["op"] = "connect", ["clsid"] = clsid.ToString() });
            if ((int?)answer["error"] is not 0) throw new IOException($"Server {clsid} refused: {answer["error"]}");
            return new ServerDa(connection, new ServerInfo(clsid, (string)answer["progId"]!, (string)answer["name"]!, host));
        }
        catch (Exception ex)
        {
            Utils.Log(LogLevel.Warning, $"Cannot connect to server {clsid} on {host}", ex);
            connection.Dispose();
            return null;
        }
    }
}

public interface IServerDa : IDisposable
{
    ServerInfo Info { get; }

    /// <summary>
    /// Raised with the reason when the server shuts down or its connection ends.
    /// </summary>
    event EventHandler<string>? OnShutdown;

    IGroupDa? CreateGroup(string name, int updateRate);

    void RemoveGroup(IGroupDa group);

    /// <summary>
    /// The branches and items directly below a branch ("" the root).
    /// </summary>
    IList<BrowseElement> Browse(string branch);
}

public interface IGroupDa : IDisposable
{
    int HServer { get; }

    void Enable();

    void Disable();

    void PushItems(IEnumerable<IItemDa> items);

    void RemoveItems(IEnumerable<IItemDa> items);

    Task<ReadResult> Read(IItemDa item, CancellationToken token);

    Task<Error> Write(IItemDa item, object value, CancellationToken token);
}

/// <summary>
/// An item of a group, told each change of its value while the group is enabled.
/// </summary>
public interface IItemDa
{
    string ItemID { get; }

    void OnDataChanged(ValueData data);
}

internal sealed class ServerDa : IServerDa
{
    private readonly Connection _connection;
    private readonly List<GroupDa> _groups = [];
    private int _handles;

    public ServerInfo Info { get; }

    public event EventHandler<string>? OnShutdown;

    public ServerDa(Connection connection, ServerInfo info)
    {
        _connection = connection;
        Info = info;
        _connection.Closed += reason =>
        {
            Utils.Log(LogLevel.Warning, $"Server {Info.Name} shut down: {reason}");
            OnShutdown?.Invoke(this, reason);
        };
    }

    public IGroupDa? CreateGroup(string name, int updateRate)
    {
        var group = new GroupDa(_connection, Interlocked.Increment(ref _handles), updateRate);
        lock (_groups) _groups.Add(group);
        return group;
    }

    public void RemoveGroup(IGroupDa group)
    {
        lock (_groups) _groups.Remove((GroupDa)group);
        group.Dispose();
    }

    public IList<BrowseElement> Browse(string branch)
    {
        var answer = _connection.RequestSync(new JsonObject { ["op"] = "browse", ["branch"] = branch });
        return answer["elements"]!.AsArray().Select(e => new BrowseElement((string)e!["name"]!, (string)e["itemId"]!, (bool)e["isItem"]!,
            e["type"] is { } type ? Wire.ClrType((string)type!) : null)).ToList();
    }

    public void Dispose()
    {
        lock (_groups) foreach (var group in _groups) group.Dispose();
        _connection.Dispose();
    }
}

/// <summary>
/// Reads its items every update rate while enabled and tells each item whose value, quality or error changed.
/// </summary>
internal sealed class GroupDa(Connection connection, int handle, int updateRate) : IGroupDa
{
    private readonly List<IItemDa> _items = [];
    private readonly Dictionary<IItemDa, (object? Value, int Quality, Error Error)> _last = [];
    private CancellationTokenSource? _scan;

    public int HServer => handle;

    public void Enable()
    {
        if (_scan is not null) return;
        var scan = _scan = new CancellationTokenSource();
        _ = Task.Run(async () =>
        {
            while (!scan.IsCancellationRequested)
            {
                IItemDa[] items;
                lock (_items) items = [.. _items];
                foreach (var item in items)
                {
                    try
                    {
                        var answer = await connection.Request(new JsonObject { ["op"] = "read", ["item"] = item.ItemID }, scan.Token);
                        var data = new ValueData(Wire.Decode(answer["value"]), ((DateTime?)answer["ts"] ?? DateTime.Now).ToLocalTime(),
                            new Status((int?)answer["quality"] ?? 0), (Error)((int?)answer["error"] ?? 0));
                        lock (_items)
                            if (!_items.Contains(item) || _last.TryGetValue(item, out var last) && Equals(last.Value, data.Value) && last.Quality == data.Status.Quality && last.Error == data.Error)
                                continue;
                            else _last[item] = (data.Value, data.Status.Quality, data.Error);
                        if (!scan.IsCancellationRequested) item.OnDataChanged(data);
                    }
                    catch (Exception) when (scan.IsCancellationRequested)
                    {
                        return;
                    }
                    catch (Exception ex)
                    {
                        Utils.Log(LogLevel.Debug, $"Group {handle} cannot read {item.ItemID}", ex);
                    }
                }
                await Task.Delay(Math.Max(updateRate, 100), scan.Token).ContinueWith(_ => { });
            }
        });
    }

    public void Disable()
    {
        _scan?.Cancel();
        _scan = null;
        lock (_items) _last.Clear();
    }

    public void PushItems(IEnumerable<IItemDa> items)
    {
        lock (_items) _items.AddRange(items);
    }

    public void RemoveItems(IEnumerable<IItemDa> items)
    {
        lock (_items)
            foreach (var item in items.Where(i => i is not null))
            {
                _items.Remove(item);
                _last.Remove(item);
            }
    }

    public async Task<ReadResult> Read(IItemDa item, CancellationToken token)
    {
        var answer = await connection.Request(new JsonObject { ["op"] = "read", ["item"] = item.ItemID }, token);
        return new ReadResult(Wire.Decode(answer["value"]), (Error)((int?)answer["error"] ?? 0));
    }

    public async Task<Error> Write(IItemDa item, object value, CancellationToken token)
    {
        var answer = await connection.Request(new JsonObject { ["op"] = "write", ["item"] = item.ItemID, ["value"] = Wire.Encode(value) }, token);
        return (Error)((int?)answer["error"] ?? 0);
    }

    public void Dispose() => Disable();
}
