/*
 * Wraps a PercoTransport so callers can send messages and read replies chosen by the name of the
 * object inside them. String-based calls turn the awaited name into a JSON predicate through
 * getPredicate. PushMessage awaits one reply, Listen streams incoming messages, and Subscribe
 * sends a message and then streams the matches.
 */
using System.Runtime.CompilerServices;
using System.Text.Json;
using dralaria.driver.perco.module.consts;
using dralaria.driver.perco.module.services.api.interfaces;
using dralaria.driver.perco.module.services.transports;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.perco.module.services.api.api_v3;

internal class BaseApi : IPartialApi
{
    private readonly PercoTransport _percoTransport;
    protected ILogger Logger { get; }
    public bool IsDisposed { get; private set; }
    public Guid ApiId { get; } = Guid.NewGuid();

    public BaseApi(ILogger logger, PercoTransport percoTransport)
    {
        Logger = logger;
        _percoTransport = percoTransport;
    }

    /// <summary>
    /// A message matches when its first "answer" or "result" property holds an object whose first
    /// property name, lowercased, equals awaitedObj, so awaitedObj has to be lowercase. For
    /// example, {"result":{"Devices":{}}} matches "devices".
    /// </summary>
    private static Predicate<JsonElement> getPredicate(string awaitedObj)
    {
        return j =>
        {
            var kek = j.EnumerateObject()
                .FirstOrDefault(x => x.Name is "answer" or "result");

            // With neither property present, FirstOrDefault returns a default JsonProperty whose
            // value kind is Undefined, so the message is rejected before its value is read.
            if (kek.Value.ValueKind == JsonValueKind.Undefined)
                return false;

            var result = kek.Value.EnumerateObject()
                .Select(x => x.Name.ToLower()).First();

            return result == awaitedObj;
        };
    }

    public async Task<T> PushMessage<T>(string awaitedObj, object obj, CancellationToken token = new())
    {
        var predicate = getPredicate(awaitedObj);
        var result = await _percoTransport.Push<T>(obj, predicate, token);
        return result;
    }

    internal async IAsyncEnumerable<T> Listen<T>(string awaitedObj, [EnumeratorCancellation] CancellationToken token)
    {
        Logger.LogDebug(DriverConsts.LogId, "Listening has started: {awaitedObj}", awaitedObj);
        await foreach (var resp in _percoTransport.Receive<T>(getPredicate(awaitedObj), token))
        {
            yield return resp;
        }
    }
    
    internal async IAsyncEnumerable<T> Listen<T>(Predicate<JsonElement> predicate, [EnumeratorCancellation] CancellationToken token)
    {
        Logger.LogDebug(DriverConsts.LogId, "Listening has started with custom predicate");
        await foreach (var resp in _percoTransport.Receive<T>(predicate, token))
        {
            yield return resp;
        }
    }

    /// <summary>
    /// No predicate is passed, so every message the transport yields is relayed.
    /// </summary>
    internal async IAsyncEnumerable<T> Listen<T>([EnumeratorCancellation] CancellationToken token)
    {
        Logger.LogDebug(DriverConsts.LogId, "Listening has started(everything)");
        await foreach (var resp in _percoTransport.Receive<T>(token))
        {
            yield return resp;
        }
    }

    internal async IAsyncEnumerable<T> Subscribe<T>(string awaitedObj, object obj, [EnumeratorCancellation] CancellationToken token)
    {
        // Makes the first MoveNextAsync return to the caller before the predicate is built and the
        // transport call starts.
        await Task.Yield();
        var predicate = getPredicate(awaitedObj);
        
        await foreach (var resp in _percoTransport.Receive<T>(obj, predicate, token))
        {
            yield return resp;
        }
    }

    protected virtual void Dispose(bool disposing)
    {
        // Only the flag changes: disposing is ignored, and the transport passed in is not disposed
        // here.
        IsDisposed = true;
    }

    public void Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }
}
