/*
 * Wraps an IMemoryCache that applies one shared set of entry options to every Set. It adds a
 * per-key rendezvous: AwaitResult registers a completion source, and a later Set on that key
 * releases it with the stored value. The get-or-create overloads store the receiver's result
 * through Set, so they can also release a waiter. Peek and AwaitResult both consume the entry by
 * removing it once read.
 */
using System.Collections.Concurrent;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.lib.core.module.services ;

internal class Cache : ICache
{    
    
    private readonly MemoryCacheEntryOptions _option ;
    private readonly IMemoryCache _cache;
    private readonly ILogger _logger ;
    /// <summary>
    /// This is built as a ConcurrentDictionary, and AwaitResult casts it back to reach TryAdd. The
    /// constructor must therefore keep creating that concrete type.
    /// </summary>
    private readonly IDictionary<string, TaskCompletionSource<object>> _requestBuffer ;
    
    public Cache(ILogger<Cache> logger, IMemoryCache memoryCache, IOptions<MemoryCacheEntryOptions> options) {
        _option      = options.Value ; 
        _cache       = memoryCache ;
        _logger      = logger ;
        _requestBuffer= new ConcurrentDictionary<string, TaskCompletionSource<object>>() ;
    }
    
    public Tin Set<Tin>(string key, Tin data) {
        // A pending AwaitResult for this key is completed after the value is stored; a second Set
        // on the same key while it is still pending throws, because the completion source accepts
        // only one result.
        var result = _cache.Set(key, data, _option);
        if (_requestBuffer.ContainsKey(key)) {
            _requestBuffer[key].SetResult(data) ;
        }
        if (_logger.IsEnabled(LogLevel.Trace)) {
            var size = GetSize() ;
            _logger.LogTrace("Set cache {key} : Size {size}", key, size);
        }
        return result;
    }

    public Tout Get<Tout>(string key) {
        _logger.LogTrace("Get cache {key}", key);
        return _cache.Get<Tout>(key);
    }

    public Tout Get<Tout>(string key, Func<Tout> receiver) {
        _logger.LogTrace("Get cache {key}", key);
        
        // A cached null is treated as a miss, so the receiver runs again and its result overwrites
        // the entry.
        if (_cache.TryGetValue(key, out Tout? value))
        {
            if (value != null)
                return value;
        }

        var data = receiver();
        Set(key, data);
        return data;
    }
    
    public async ValueTask<Tout> Get<Tout>(string key, Func<CancellationToken, ValueTask<Tout>> receiver, CancellationToken token) {
        _logger.LogTrace("Get cache {key}", key);
        
        if (_cache.TryGetValue(key, out Tout? value))
        {
            if (value != null)
                return value;
        }

        var data = await receiver(token);
        Set(key, data);
        return data;
    }

    public void Remove(string key) {
        _logger.LogTrace("Remove cache {key}", key);
        _cache.Remove(key);
    }

    public Tout Peek<Tout>(string key) {
        _logger.LogTrace("Peek cache {key}", key);
        if (_cache.TryGetValue(key, out Tout? value)) {
            _cache.Remove(key);
            return value;
        }
        return default ;
    }
    
    public async ValueTask<Tout> AwaitResult<Tout>(string key, CancellationToken token) {
        _logger.LogTrace("Await result {key}", key);
        // If a value is already cached, it is taken and removed at once without registering a
        // waiter.
        if (_cache.TryGetValue(key, out Tout? data)) {
            _cache.Remove(key);
            return data ;
        }
        var waiter = new TaskCompletionSource<object>();
        // Only one waiter can exist per key, so a second concurrent AwaitResult on the same key
        // fails here.
        if (!((ConcurrentDictionary<string, TaskCompletionSource<object>>)_requestBuffer).TryAdd(key, waiter)) {
            throw new InvalidOperationException("Object has already been being awaited");
        }
        
        try {
            // Cancellation through the token makes WaitAsync throw, and the catch rethrows that as
            // an InvalidOperationException carrying the original exception.
            var result = await waiter.Task.WaitAsync(token) ;
            // A stored value that is not a Tout, including null, falls through to return default.
            if (result is Tout val) return val ;
        }
        catch (Exception e) {
            throw new InvalidOperationException("", e) ;
        }
        finally {
            // Removing both the entry and the waiter consumes the value and frees the key so it
            // can be awaited again.
            _cache.Remove(key);
            _requestBuffer.Remove(key);
        }
        return default ;
    }    

    public long GetSize() {
        var stats = _cache.GetCurrentStatistics();
        if (stats != null) {
            // -1 is returned when no statistics are available or the cache reports no size
            // estimate.
            return stats.CurrentEstimatedSize ?? -1;
        }
        return -1;
    }
}
