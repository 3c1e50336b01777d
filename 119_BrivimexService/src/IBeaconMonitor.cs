/*
 * Declares a disposable watcher of an availability flag. It exposes the current value, an async
 * event that carries each change, and waits that complete with a bool, each taking an optional
 * timeout and cancellation.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Brivimex.Service
{
   public interface IBeaconMonitor : IDisposable
   {
      event AsyncEventHandler<ChangedValue<bool>> AvailabilityChanged;

      bool IsAvailable { get; }

      Task<bool> WaitUntilAvailable(TimeSpan? timeout = null,
                                  CancellationToken cancellationToken = default(CancellationToken));

      Task<bool> WaitUntilUnavailable(TimeSpan? timeout = null,
                                      CancellationToken cancellationToken = default(CancellationToken));
   }
}
