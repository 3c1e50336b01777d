/*
 * Sends requests to a device link and reads back its JSON replies. Each request is written to the
 * shared outgoing writer inside a DataContainer that carries an awaited name, a ChannelState and
 * this instance's own reply channel, and replies are then read from that reply channel. A one-slot
 * semaphore lets only one request at a time use that reply channel. PushMessage sends one request,
 * reads one reply and deserializes it into T. Subscribe holds the semaphore for its whole
 * enumeration and yields each reply until the token is cancelled, so PushMessage calls on the same
 * instance wait until then. Unsubscribe sends a ForceClose request without taking the semaphore.
 */
using dralaria.driver.perco.module.api.impl.data;
using dralaria.driver.perco.module.api.interfaces;
using dralaria.driver.perco.module.api.models;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;

namespace dralaria.driver.perco.module.api.impl.api_v3
{
  public class BaseApi : IPartialApi, IDisposable
  {
    #region Fields and properties

    public Guid ApiId { get; } = Guid.NewGuid();

    /// <summary>
    /// Private, unbounded reply channel; it travels inside every outgoing container so that replies
    /// come back here and not through the shared writer.
    /// </summary>
    private readonly Channel<DataContainer> _channel = Channel.CreateUnbounded<DataContainer>();
    private readonly ChannelWriter<DataContainer<object>> _writer;
    protected readonly ChannelReader<RawJson> Reader;
    /// <summary>
    /// Starts at one free slot, so only one PushMessage or Subscribe can read _channel at a time,
    /// and one request cannot take another's reply.
    /// </summary>
    private readonly SemaphoreSlim _slim = new(1, 1);
    protected Microsoft.Extensions.Logging.ILogger Logger { get; }
    public bool IsDisposed { get; private set; }

    #endregion

    #region Constructors and destructors

    public BaseApi(Microsoft.Extensions.Logging.ILogger logger, ChannelWriter<DataContainer<object>> writer, ChannelReader<RawJson> reader)
    {
      Logger = logger;
      _writer = writer;
      Reader = reader;
    }

    #endregion

    #region Public and internals methods

    /// <summary>
    /// On a reply that does not deserialize into T, it logs a warning and returns default, which is
    /// null for reference types; cancellation and channel errors are rethrown.
    /// </summary>
    internal async Task<T?> PushMessage<T>(string awaitedObj, object obj, CancellationToken token)
    {
      await _slim.WaitAsync(token);
      DataContainer answ;
      try
      {
        await _writer.WriteAsync(new DataContainer<object>(awaitedObj, obj, ChannelState.SingleUse, _channel), token);
        answ = await _channel.Reader.ReadAsync(token);
      }
      catch
      {
        _slim.Release();
        throw;
      }

      var str = answ.Data!;
      Logger.LogTrace(new EventId(108, "Perco S-30"), "Message: {0}", str);
      try
      {
        // Released before deserializing, so a bad reply still frees the next caller. If the write
        // or read above throws, including on cancellation, the catch there releases it.
        _slim.Release();
        return JsonSerializer.Deserialize<T>(str);
      }
      catch (Exception ex)
      {
        Logger.LogWarning(new EventId(108, "Perco S-30"), "{message} {eol} Serialize exception {ex}", str, Environment.NewLine, ex);
        return default;
      }
    }

    internal async IAsyncEnumerable<T?> Subscribe<T>(string awaitedObj, object obj, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
      await _slim.WaitAsync(token);
      try
      {
        await _writer.WriteAsync(new DataContainer<object>(awaitedObj, obj, ChannelState.Handle, _channel), token);

        // Polls Count every 250 ms instead of awaiting a read, so the loop sees cancellation at
        // least that often; the stream ends only when the token is cancelled.
        while (!token.IsCancellationRequested)
        {
          if (_channel.Reader.Count > 0)
          {
            var answ = await _channel.Reader.ReadAsync();
            Logger.LogTrace(new EventId(108, "Perco S-30"), "Message: {0}", answ.Data!);
            yield return JsonSerializer.Deserialize<T>(answ.Data!);
          }
          else
          {
            await Task.Delay(250);
          }
        }
      }
      finally
      {
        // Also runs when the consumer stops enumerating early and disposes the enumerator, so the
        // semaphore is released either way.
        _slim.Release();
      }
    }

    /// <summary>
    /// Skips the semaphore, so it can run while Subscribe holds it; no reply channel is passed
    /// because no answer is read.
    /// </summary>
    internal async Task Unsubscribe(string awaitedObj, CancellationToken token)
    {
      await _writer.WriteAsync(new DataContainer<object>(awaitedObj, new { }, ChannelState.ForceClose, null), token);
    }


    /// <summary>
    /// A second call disposes nothing more, because IsDisposed guards the semaphore disposal.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (!IsDisposed)
      {
        if (disposing)
        {
          _slim.Dispose();
        }
      }
      IsDisposed = true;
    }

    public void Dispose()
    {
      Dispose(disposing: true);
      GC.SuppressFinalize(this);
    }

    #endregion
  }
}
