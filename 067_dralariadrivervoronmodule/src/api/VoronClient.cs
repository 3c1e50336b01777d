/*
 * Talks to a device over one TCP connection in CRLF-terminated text lines. A background read loop
 * splits incoming text into lines and routes each line to every registered channel whose regex
 * pattern matches it. Each request registers a temporary channel with its response pattern, writes
 * the command and awaits the first matching line. StreamEvents starts that loop, subscribes to
 * events, reads the branch and zone configuration through those requests, then yields events;
 * without the loop running, no request can complete.
 */
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;
using System.Threading.Channels;
using dralaria.driver.voron.module.api.models;
using Microsoft.Extensions.Logging;
using dralaria.lib.driver.utility;

namespace dralaria.driver.voron.module.api;

internal class VoronClient
{
    #region Prop

    private bool _isDisposed;
    private readonly ILogger _logger;
    
    private TcpClient? _client;
    /// <summary>
    /// Throws ObjectDisposedException when _isDisposed is true; otherwise true only while a client
    /// exists and reports Connected.
    /// </summary>
    public bool IsConnected
    {
        get
        {
            if (_isDisposed)
                throw new ObjectDisposedException(nameof(VoronClient));
            return _client is { Connected: true };
        }
    }
    /// <summary>
    /// Keyed by a per-subscriber Guid; each entry pairs a regex pattern with the channel that
    /// receives matching lines. Callers add and remove entries while the read loop enumerates it.
    /// </summary>
    private ConcurrentDictionary<Guid, (string pattern, Channel<string>)> _channels = new();

    #endregion

    #region Function

    public VoronClient(ILogger logger, string ip, int port)
    {
        _logger = logger;
        // This constructor connects synchronously; ReceiveTimeout is in milliseconds, so 45
        // seconds.
        _client = new(ip, port)
        {
            ReceiveTimeout = 45000
        };
    }
    
    
    public async ValueTask processingRead(CancellationToken token)
    {
        using var stream = _client.GetStream();
        var buffer = new byte[256];
        var decoder = Encoding.UTF8.GetDecoder();
        var pending = string.Empty;
        // Disposed at method exit, whether by break, cancellation or exception; its action
        // disposes the socket and completes every channel writer, so readers waiting on them stop.
        using var defer = Defer.Make(() =>
        {
            _client.Dispose();
            foreach (var (_, value) in _channels)
                value.Item2.Writer.TryComplete();
        });
        while(true)
        {
            token.ThrowIfCancellationRequested();
            // With throwOnEndOfStream false, this returns 0 once the peer closes the connection,
            // which the check below treats as shutdown.
            var read = await stream.ReadAtLeastAsync(buffer, 1, false, token);
            // One read may hold several lines or only part of one; an unfinished line is kept
            // until the rest of it arrives.
            var chars = new char[Encoding.UTF8.GetMaxCharCount(read)];
            // The stateful decoder keeps an incomplete multi-byte UTF-8 sequence for the next
            // read, so a character split across reads is not corrupted.
            var allData = new string(chars, 0, decoder.GetChars(buffer, 0, read, chars, 0));
            if (read == 0)
            {
                _client.Dispose();
                foreach (var (_, value) in _channels)
                    value.Item2.Writer.TryComplete();
                break;
            }
            _logger.LogInformation(allData);
            var data = pending + allData;
            // Example: pending "A" plus "B\r\nC" gives "AB\r\nC"; end is 2, pending becomes "C"
            // and lines is ["AB"].
            var end = data.LastIndexOf("\r\n", StringComparison.Ordinal);
            pending = end < 0 ? data : data[(end + 2)..];
            var lines = end < 0 ? Array.Empty<string>() : data[..end].Split("\r\n", StringSplitOptions.RemoveEmptyEntries);
            // A line is written to every matching channel, so a line matching two patterns is
            // delivered twice. Only the channels registered when the lines arrived take them, so a
            // request sent while they are delivered does not take a line that came before it.
            foreach (var (_, (pattern, channel)) in _channels.ToArray())
            {
                foreach (var message in lines)
                {
                    var match = Regex.Match(message, pattern);
                    if (match.Success)
                    {
                        await channel.Writer.WriteAsync(message, token);
                    }
                }
            }
        }
        
    }

    public async IAsyncEnumerable<object> StreamEvents([EnumeratorCancellation] CancellationToken token)
    {
        await Task.Yield();
        // Started without awaiting and sharing this token, so cancelling the enumeration also
        // stops the loop.
        _ = processingRead(token);
        var channel = Channel.CreateUnbounded<string>();
        var guid = Guid.NewGuid();
        // Disposed when the enumeration ends or is abandoned, removing the event subscription.
        using var defer = Defer.Make(() => _channels.TryRemove(guid, out _));
        // Events are subscribed before the snapshot, so events arriving during the snapshot
        // are buffered and delivered after it.
        _channels[guid] = (ResponseEvent.Pattern, channel);
        var responseBranchCount = await GetBranchCount(token);
        // Branches and zones are numbered from 1; one VoronState is yielded per zone, in branch
        // then zone order, before any live event.
        for (int branch = 1; branch <= responseBranchCount.Count; branch++)
        {
            var responseBranchConfig = await GetBranchConfig(branch, token);
            for (int zone = 1; zone <= responseBranchConfig.ZoneCount; zone++)
            {
                var responseZoneConfig = await GetZoneConfig(branch, zone, token);
                yield return new VoronState(branch, zone, responseZoneConfig.States);
            }
        }
        await foreach(var message in channel.Reader.ReadAllAsync(token))
        {
            yield return ResponseEvent.Create(message);
        }
    }
    
    public async ValueTask SendCommand(TransportCommand command, CancellationToken token)
    {
        if (_isDisposed)
            throw new Exception();
        // Unlike getData, no channel is registered, so a reply line reaches only subscribers
        // already registered, such as the event stream.
        var payload = Encoding.UTF8.GetBytes(command.GetCommand()+"\r\n");
        await _client.GetStream().WriteAsync(payload);
        await Task.Delay(50);
    }
    
    public async ValueTask<ResponseBranchCount> GetBranchCount(CancellationToken token)
    {
        if (_isDisposed)
            throw new Exception();
        var request = RequestBranchCount.Create();
        var result = await getData(request, RequestBranchCount.Pattern, token);
        return ResponseBranchCount.Create(result);
    }
    public async ValueTask<ResponseBranchConfig> GetBranchConfig(int branchId, CancellationToken token)
    {
        if (_isDisposed)
            throw new Exception();
        var request = RequestBranchCfg.Create(branchId);
        var result = await getData(request, RequestBranchCfg.Pattern, token);
        return ResponseBranchConfig.Create(branchId, result);
    }
    public async ValueTask<ResponseZoneConfig> GetZoneConfig(int branchId, int zoneId, CancellationToken token)
    {
        if (_isDisposed)
            throw new Exception();
        var request = RequestZoneCfg.Create(branchId, zoneId);
        var result = await getData(request, RequestZoneCfg.Pattern, token);
        return ResponseZoneConfig.Create(zoneId, result);
    }
    public async ValueTask<ResponseAlarmConfig[]> GetZoneAlarmConfig(int branchId, int zoneId, CancellationToken token)
    {
        if (_isDisposed)
            throw new Exception();
        IEnumerable<ResponseAlarmConfig> data = [];
        // Sends one request per alarm id from 1 to 5, one after another, so a returned array holds
        // five entries in that order.
        for(int alarmId = 1; alarmId <= 5; alarmId++)
        {
            var request = RequestZoneAlarmCfg.Create(branchId, zoneId, alarmId);
            var result = await getData(request, RequestZoneAlarmCfg.Pattern, token);
            data = data.Append(ResponseAlarmConfig.Create(zoneId, alarmId, result));
        }
        return data.ToArray();
    }

    private async ValueTask<string> getData(IVoronCommand command, string pattern, CancellationToken token)
    {
        // Registering before writing means a reply that arrives at once is not missed; disposing
        // removes the registration whether the read succeeds or is cancelled.
        var (disposable, channel) = getChannel(pattern);
        using (disposable)
        {
            var payload = Encoding.UTF8.GetBytes(command.GetCommand() + "\r\n");
            await _client.GetStream().WriteAsync(payload);
            // Takes the first matching line; if the read loop ends and completes the channel
            // first, this read throws.
            return await channel.Reader.ReadAsync(token);
        }
    }

    private (IDisposable, Channel<string>) getChannel(string pattern)
    {
        var channel = Channel.CreateUnbounded<string>();
        var guid = Guid.NewGuid();
        var disposable = Defer.Make(() => _channels.TryRemove(guid, out _));
        _channels[guid] = (pattern, channel);
        return (disposable, channel);
    }
    
    public void Dispose()
    {
        _client?.Dispose();
    }

    #endregion
}
