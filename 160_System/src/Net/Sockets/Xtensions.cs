/*
 * Adds ReceiveAsync with a cancellation token to UdpClient by wrapping BeginReceive and EndReceive
 * in a task. The token is only checked before starting and when a receive completes, so a pending
 * receive still waits until a datagram arrives or the client is closed. A cancelled call yields a
 * default result whose Buffer and RemoteEndPoint are null, and callers must check for that.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace System.Net.Sockets
{
  public static class Xtensions
  {
    // https://github.com/dotnet/corefx/issues/24545
    public static Task<UdpReceiveResult> ReceiveAsync(this UdpClient @this, CancellationToken breakToken = default) =>
      breakToken.IsCancellationRequested ? Task.FromResult(default(UdpReceiveResult))
                                         : Task.Factory.FromAsync((callback, state) => @this.BeginReceive(callback, state),
                                                                  ar =>
                                                                  {
                                                                    // Cancellation seen here skips EndReceive and
                                                                    // returns no data.
                                                                    if (breakToken.IsCancellationRequested) {
                                                                      return default(UdpReceiveResult);
                                                                    }

                                                                    var endpoint = (IPEndPoint)null;
                                                                    var buffer = @this.EndReceive(ar, ref endpoint);

                                                                    return new UdpReceiveResult(buffer, endpoint);
                                                                  },
                                                                  null);
  }
}
