/*
 * A one-shot timeout timer: the action runs once when the interval passes without a Reset, and
 * each Reset pushes the deadline a full interval forward. Stop disarms it until the next Start or
 * Reset. The subclass's action cancels a CancellationTokenSource, so stalled work can be stopped
 * through its token.
 */
namespace dralaria.lib.driver.utility
{
    public class Watchdog : IDisposable
    {
        private readonly TimeSpan _interval;
        private Timer _timer;
        private bool _disposed;

        public Watchdog(Action action, TimeSpan interval)
        {
            _interval = interval;
            // Created disarmed with an infinite due time; nothing fires until Start or Reset.
            _timer = new Timer(_ => action(), null, Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
        }

        public virtual void Dispose()
        {
            // Calls to Dispose after the first are ignored.
            if (_disposed) return;
            
            _disposed = true;
            _timer.Dispose();
        }

        public static Watchdog Start(Action action, TimeSpan interval)
        {
            var wd = new Watchdog(action, interval);
            wd.Start();
            return wd;
        }

        /// <summary>
        /// Starts or resume watchdog
        /// </summary>
        public void Start() => Reset();
        
        /// <summary>
        /// Stop time-out timer
        /// </summary>
        public void Stop() => _timer.Change(
            Timeout.InfiniteTimeSpan, 
            Timeout.InfiniteTimeSpan);

        /// <summary>
        /// Reset timer, postpone next call of action
        /// </summary>
        public void Reset() => _timer.Change(
            _interval,
            Timeout.InfiniteTimeSpan);
    }

    /// <summary>
    /// Watchdog timer that cancel execution via CancellationTokenSource
    /// </summary>
    public class WatchdogCancellationToken : Watchdog
    {
        public WatchdogCancellationToken(CancellationTokenSource cts, TimeSpan interval) : 
            base(() => cts.Cancel(), interval)
        {} 

        /// <summary>
        /// Returns an armed watchdog; Stop or Dispose prevents the cancel if the work finishes
        /// first.
        /// </summary>
        static public WatchdogCancellationToken Start(CancellationTokenSource cts, TimeSpan interval)
        {
            var wd = new WatchdogCancellationToken(cts, interval);
            wd.Start();
            return wd;
        }
    }
}
