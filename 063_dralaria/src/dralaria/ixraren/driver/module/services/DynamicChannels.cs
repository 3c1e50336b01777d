/*
 * Buffers batches of updates per uid in bounded in-memory channels, so one side can push them and
 * another can drain them later. Push discards batches while the process manager reports an import
 * for the uid, and it creates the uid's channel on its first push. Pull only reads what is already
 * queued. A uid must have been pushed to before Pull, because the map indexer there throws for an
 * unknown key.
 */
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Channels;
using Ixraren.Am.Dynamic;
using Microsoft.Extensions.Logging;

namespace dralaria.ixraren.driver.module.services;

internal class DynamicChannels : IDisposable
{
    private ILogger _logger;
    private readonly ProcessManager _pManager;

    /// <summary>
    /// Each channel holds up to 5000 batches. When one is full, its oldest batch is evicted and
    /// passed to the drop callback, so writes do not wait for space.
    /// </summary>
    private static BoundedChannelOptions Option => new(5000) { FullMode = BoundedChannelFullMode.DropOldest };

    private readonly ConcurrentDictionary<string, Channel<ListUpdatesResponse.Types.Update[]>> _channelMap = new();

    public DynamicChannels(ILogger<DynamicChannels> logger, ProcessManager processManager)
    {
        _logger = logger;
        _pManager = processManager;
    }
    
    internal async ValueTask Push(string uid, ListUpdatesResponse.Types.Update[] update, CancellationToken token)
    {
        _logger.LogDebug("[DynamicChannels][{uid}] push", uid);
        // if import in progress we should skip events
        if(_pManager.GetProcessId(uid) == "ImportData") 
        {
            _logger.LogDebug("[DynamicChannels][{uid}] push bypassed, import processing", uid);
            return;
        }

        if (_channelMap.TryGetValue(uid, out var channel))
        {
            await channel.Writer.WriteAsync(update, token);
        }
        else
        {
            // The drop callback logs the first transaction hash of the evicted batch, or an empty
            // string when that batch has no updates.
            _channelMap[uid] = Channel.CreateBounded<ListUpdatesResponse.Types.Update[]>(
                Option, 
                c => _logger.LogError("[DynamicChannels][{uid}][{TransactionHash}] Update has dropped", uid, c.FirstOrDefault()?.TransactionHash ?? ""));

            await _channelMap[uid].Writer.WriteAsync(update, token);
        }
    }
  
    internal async IAsyncEnumerable<ListUpdatesResponse.Types.Update[]> Pull(
        string uid,
        [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogDebug("[DynamicChannels][{uid}] pulling", uid);
        var channel = _channelMap[uid];
        // The loop stops as soon as the channel is empty rather than waiting for new batches, so
        // each Pull drains only a snapshot.
        while (channel.Reader.TryRead(out var updates))
        {
            yield return updates;
        }
    }

    public void Dispose() => _channelMap.Clear();
}
