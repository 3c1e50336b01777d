/*
 * Bundles a channel reader with a disposable object. Disposing the subscription disposes only that
 * object and does nothing to the reader itself.
 */
using System.Threading.Channels;

namespace RunModule;

internal record Subscription<T> : IDisposable
{
  private readonly ChannelReader<T> _reader;
  private IDisposable _disposable;

  internal ChannelReader<T> Reader => _reader;

  public Subscription(ChannelReader<T> reader, IDisposable disposable)
  {
    _reader = reader;
    _disposable = disposable;
  }

  public void Dispose() => _disposable.Dispose();
}
