/*
 * Fans out text messages from one string transport to every active reader, and layers sending,
 * streaming receives, single receives and a retried request/response on top. ProcessRead is the
 * only code here that writes to the reader channels. It loops on the transport, splits each
 * message on newlines and writes every piece to each registered channel. Each Receive, ReceiveOnce
 * and Push call registers its own unbounded channel under a fresh Guid in the shared dictionary
 * and removes it through a deferred action on exit. A reader therefore sees only lines that arrive
 * while it is registered, and nothing arrives unless ProcessRead is running.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Channels;
using dralaria.driver.perco.module.consts;
using dralaria.lib.driver.transport;
using dralaria.lib.driver.utility;
using dralaria.primitives;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.driver.perco.module.services.transports;

internal class PercoTransport : IDisposable
{
    /// <summary>
    /// Reader channels keyed by a per-call Guid. Every received line is copied into each of them,
    /// and because they are unbounded a slow reader only buffers more.
    /// </summary>
    private readonly ConcurrentDictionary<Guid, Channel<string>> _channels = new();
    private readonly PercoOptions _options;

    private readonly ILogger _logger;
    private readonly ITransport<string> _transport;

    /// <summary>
    /// Options are read once here, so TransportTimeout and TransportAttempts are fixed for the life
    /// of this instance.
    /// </summary>
    public PercoTransport(ILogger logger, IPAddress address, ITransport<string> transport, IOptions<PercoOptions> options)
    {
        _options    = options.Value;
        _logger     = logger;
        _transport  = transport;
        Address     = address;
    }

    /// <summary>
    /// Used only in log messages and in the final CoreException text.
    /// </summary>
    internal IPAddress Address { get; init; }

    /// <summary>
    /// The returned predicate matches a reply whose first "answer" or "result" property holds an
    /// object whose first property name, lowercased, equals awaitedObj. For example,
    /// {"answer":{"Status":{}}} matches "status" but not "Status", because awaitedObj is not
    /// lowercased. An inner value that is not an object, or an empty one, makes EnumerateObject or
    /// First throw.
    /// </summary>
    internal static Predicate<JsonElement> FilterPredicate(string awaitedObj)
    {
        return j =>
        {
            var element = j.EnumerateObject().FirstOrDefault(x => x.Name is "answer" or "result");
            // When neither name is present, FirstOrDefault yields a default JsonProperty whose
            // value kind is Undefined, so the reply is rejected.
            if (element.Value.ValueKind == JsonValueKind.Undefined)
            {
                return false;
            }

            var type = element.Value.EnumerateObject().Select(x => x.Name.ToLower()).First();
            return type == awaitedObj;
        };
    }

    /// <summary>
    /// Takes only the first item of the stream. It returns null on cancellation or on any other
    /// error (the latter is logged), and callers treat null as the end of their own stream.
    /// </summary>
    private async ValueTask<string?> extractElement(IAsyncEnumerable<string> data, CancellationToken token)
    {
        var enumerator = data.GetAsyncEnumerator(token);

        try
        {
            await enumerator.MoveNextAsync();
        }
        catch (OperationCanceledException)
        {
            return null;
        }
        catch (Exception ex)
        {
            _logger.LogError(DriverConsts.LogId, ex, "Subscription has error");
            return null;
        }

        return enumerator.Current;
    }

    /// <summary>
    /// Runs until the token is cancelled or the transport throws, and it must run for any receive
    /// method to get data.
    /// </summary>
    internal async ValueTask ProcessRead(CancellationToken token)
    {
        while (!token.IsCancellationRequested)
        {
            try
            {
                var data = await _transport.Receive(token);
                switch (data)
                {
                    // A null read and a bare blank-line frame carry no reply and are skipped.
                    case null or "\n\n":
                        continue;
                    default:
                    {
                        if (_logger.IsEnabled(LogLevel.Trace))
                        {
                            // Builds "(guid:count) " per channel only when trace logging is on,
                            // using -1 where the reader cannot report a count.
                            var channelsLoad = _channels.Aggregate(string.Empty,
                                (x,
                                    y) => $"{x}({y.Key}:{(y.Value.Reader.CanCount ? y.Value.Reader.Count : -1)}) ");
                            _logger.LogTrace(DriverConsts.LogId, "Channels are loaded: {channelsLoad}", channelsLoad);
                        }

                        // Checking if there are several answers in one
                        foreach (var json in data.Split("\n", StringSplitOptions.RemoveEmptyEntries))
                        {
                            foreach (var subscriber in _channels.Values)
                            {
                                // Each subscriber gets its own copy of every line, in arrival
                                // order.
                                await subscriber.Writer.WriteAsync(json, token);
                            }
                        }

                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including cancellation, ends the loop. All channels are completed
                // so their readers stop waiting, and the exception is rethrown. Channels are not
                // removed here; each reader removes its own on exit.
                _logger.LogWarning(DriverConsts.LogId, "Read process is end {Address} {ex} ", Address, ex);
                foreach ( var subscriber in _channels.Values )
                {
                    subscriber.Writer.Complete();
                }
                throw;
            }
        }
    }

    /// <summary>
    /// Strings go out unchanged. Any other object is serialized with null properties omitted, which
    /// matches what Push sends.
    /// </summary>
    internal async ValueTask Send(object data, CancellationToken token)
    {
        if (data is string text)
        {
            await _transport.Send(text, token);
        }
        else
        {
            var json = JsonSerializer.Serialize(data, new JsonSerializerOptions
            {
                DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
            });
            await _transport.Send(json, token);
        }
    }

    /// <summary>
    /// Yields every line that deserializes to a non-null T, with no filtering. It ends when the
    /// token is cancelled or the channel is completed or fails.
    /// </summary>
    internal async IAsyncEnumerable<T> Receive<T>([EnumeratorCancellation] CancellationToken token)
    {
        var guid = Guid.NewGuid();
        var channel = Channel.CreateUnbounded<string>();
        _channels[guid] = channel;

        // The removal runs when the iteration finishes or its enumerator is disposed, so an
        // abandoned stream stops collecting lines.
        using var defer = Defer.Make(() => _channels.Remove(guid, out _));
        while (!token.IsCancellationRequested)
        {
            var data = await extractElement(channel.Reader.ReadAllAsync(token), token);
            if (data is null)
            {
                yield break;
            }

            // Invalid JSON makes Deserialize throw, which ends the stream for the caller.
            var element = JsonSerializer.Deserialize<T>(data);
            if (element is not null)
            {
                yield return element;
            }
        }
    }

    /// <summary>
    /// Sends obj, then streams the replies that pass the predicate. This loop ends only when
    /// extractElement returns null.
    /// </summary>
    internal async IAsyncEnumerable<T> Receive<T>(object? obj, Predicate<JsonElement> predicate, [EnumeratorCancellation] CancellationToken token)
    {
        var guid = Guid.NewGuid();
        var channel = Channel.CreateUnbounded<string>();
        _channels[guid] = channel;

        using var defer = Defer.Make(() => _channels.Remove(guid, out _));
        // The channel exists before the request goes out, so the first replies are not missed.
        await this.Send(obj, token);
        while (true)
        {
            // Replies already queued are taken even once the token is cancelled, so a reply that
            // came in time is not lost because this reader fell behind.
            var data = channel.Reader.TryRead(out var queued) ? queued : await extractElement(channel.Reader.ReadAllAsync(token), token);
            if (data is null)
            {
                yield break;
            }

            // Each line is parsed once as a JsonElement for the predicate, and parsed again as T
            // only when it matches.
            var element = JsonSerializer.Deserialize<JsonElement>(data);
            if (predicate(element))
            {
                var value = JsonSerializer.Deserialize<T>(data);
                if (value is not null)
                {
                    yield return value;
                }
            }
        }
    }

    /// <summary>
    /// Same as the send-first overload, but it sends nothing and stops checking once the token is
    /// cancelled.
    /// </summary>
    internal async IAsyncEnumerable<T> Receive<T>(Predicate<JsonElement> predicate, [EnumeratorCancellation] CancellationToken token)
    {
        var guid = Guid.NewGuid();
        var channel = Channel.CreateUnbounded<string>();
        _channels[guid] = channel;

        using var defer = Defer.Make(() => _channels.Remove(guid, out _));
        while (!token.IsCancellationRequested)
        {
            var data = await extractElement(channel.Reader.ReadAllAsync(token), token);
            if (data is null)
            {
                yield break;
            }

            var element = JsonSerializer.Deserialize<JsonElement>(data);
            if (predicate(element))
            {
                var value = JsonSerializer.Deserialize<T>(data);
                if (value is not null)
                {
                    yield return value;
                }
            }
        }
    }

    /// <summary>
    /// Waiting for response
    /// </summary>
    internal async ValueTask<T> ReceiveOnce<T>(CancellationToken token)
    {

        // Returns the first line that deserializes to a non-null T. Cancellation throws from
        // ReadAllAsync. If ProcessRead completes the channel first, the method falls through to
        // the InvalidOperationException.
        var guid = Guid.NewGuid();
        var channel = Channel.CreateUnbounded<string>();
        _channels[guid] = channel;

        using var defer = Defer.Make(() => _channels.Remove(guid, out _));
        await foreach (var data in channel.Reader.ReadAllAsync(token))
        {
            var element = JsonSerializer.Deserialize<T>(data);
            if (element is not null)
            {
                // Found, return
                return element;
            }
        }

        throw new InvalidOperationException("Could not deserialize");
    }


    /// <summary>
    /// Waiting for response
    /// </summary>
    internal async ValueTask<T> ReceiveOnce<T>(Predicate<JsonElement> predicate, CancellationToken token)
    {
        // Like the untyped ReceiveOnce, but it skips lines the predicate rejects before
        // deserializing to T.
        var guid = Guid.NewGuid();
        var channel = Channel.CreateUnbounded<string>();
        _channels[guid] = channel;

        using var defer = Defer.Make(() => _channels.Remove(guid, out _));
        await foreach (var data in channel.Reader.ReadAllAsync(token))
        {
            var element = JsonSerializer.Deserialize<JsonElement>(data);
            if (predicate(element))
            {
                var value = JsonSerializer.Deserialize<T>(data);
                if (value is not null)
                {
                    // Found, return value
                    return value;
                }
            }
        }

        throw new InvalidOperationException("Could not deserialize");
    }

    /// <exception cref="CoreException"></exception>
    internal async ValueTask<T> Push<T>(object data, Predicate<JsonElement> predicate,
        CancellationToken token)
    {
        // The channel is registered before the first send and kept across every attempt, so a late
        // reply to an earlier attempt can still satisfy a later one.
        var guid = Guid.NewGuid();
        var channel = Channel.CreateUnbounded<string>();
        _channels[guid] = channel;

        using var defer = Defer.Make(() => _channels.Remove(guid, out _));

        // Serialized once and reused verbatim for each attempt.
        var json = JsonSerializer.Serialize(data, new JsonSerializerOptions
        {
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
        });

        var attempt = 0;
        do
        {
            // Like egg timer
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token);
            try
            {
                // Each attempt gets its own TransportTimeout window. With TransportAttempts = 3,
                // attempts 0, 1 and 2 run, then the transport is given up. A value of 0 or less
                // still allows one attempt, because the check comes after the body.
                linkedCts.CancelAfter(_options.TransportTimeout);
                await _transport.Send(json, linkedCts.Token);

                // Extract result
                await foreach (var text in channel.Reader.ReadAllAsync(linkedCts.Token))
                {
                    var element = JsonSerializer.Deserialize<JsonElement>(text);
                    if (predicate(element))
                    {
                        var value = JsonSerializer.Deserialize<T>(text);
                        if (value != null)
                        {
                            return value;
                        }
                    }
                }

                // Reached only when the channel is completed by ProcessRead. The generic catch
                // below logs it, and any later attempt ends the same way at once.
                throw new InvalidOperationException("Could not deserialize");
            }
            catch (OperationCanceledException) when (!token.IsCancellationRequested) // New attempt
            {
                _logger.LogWarning(DriverConsts.LogId, "{Address} timeout, attempt {attempt}", Address, attempt);
            }
            catch (OperationCanceledException) // Cancelled by someone
            {
                throw;
            }
            catch (Exception ex)
            {
                // Failures other than cancellation, such as send errors or bad JSON, are logged
                // and retried like timeouts.
                _logger.LogWarning(DriverConsts.LogId, ex, "{Address} failed get data, attempt {attempt}", Address, attempt);
            }
        } while (++attempt < _options.TransportAttempts);

        // Timeout reached, removing transport channel
        _transport.Dispose();
        // The transport is already disposed at this point, so later sends on this instance go to a
        // disposed transport.
        throw new CoreException($"Perco cannot response from {Address}", CoreError.SvcCannotRead);
    }

    /// <summary>
    /// Disposes only the transport. Reader channels are ended by ProcessRead's failure path and
    /// removed by each reader's deferred action.
    /// </summary>
    public void Dispose()
    {
        _transport.Dispose();
    }
}
