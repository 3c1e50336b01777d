/*
 * Tracks an endpoint's lifecycle as three one-way latches (initialized, finalizing and finalized),
 * each a CancellationTokenSource whose cancellation marks that the state has been reached.
 * Initialize runs the OnInitializing hook, trips the initialized latch, then runs OnInitialized.
 * RequestFinalize runs OnFinalizing and trips finalizing, then runs OnFinalized and trips
 * finalized, in that order. Callers observe the states through the tokens, the Is flags or the
 * WaitUntil methods, which wait for the matching token to be cancelled.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Brivimex.Service
{
    internal class EndpointLifetime : IEndpointLifetime
    {
        /// <summary>
        /// Token for tracking when the endpoint came to agreement about initialized state.
        /// </summary>
        private readonly CancellationTokenSource _initializedSource = new CancellationTokenSource();

        /// <summary>
        /// Token for tracking when the endpoint came to agreement about finalizing state.
        /// </summary>
        private readonly CancellationTokenSource _finalizingSource = new CancellationTokenSource();

        /// <summary>
        /// Token for tracking when the endpoint came to agreement about finalized state.
        /// </summary>
        private readonly CancellationTokenSource _finalizedSource = new CancellationTokenSource();

        public Func<Task> OnInitializing { get; set; }
        public Func<Task> OnInitialized { get; set; }

        public Func<Task> OnFinalizing { get; set; }
        public Func<Task> OnFinalized { get; set; }

        public async Task Initialize()
        {
            // Only the latch is checked, so once initialization has succeeded a repeated call runs
            // neither hook again.
            if (IsInitialized)
                return;

            await OnInitializing.InvokeAsync();

            // Tripping the latch between the two hooks means OnInitialized handlers already see
            // IsInitialized as true.
            ExecuteHandlers(_initializedSource);

            await OnInitialized.InvokeAsync();
        }

        public CancellationToken Initialized => _initializedSource.Token;
        public bool IsInitialized => Initialized.IsCancellationRequested;

        public Task WaitUntilInitialized(TimeSpan? timeout = default, CancellationToken cancellationToken = default)
            => WaitForToken(Initialized, timeout, cancellationToken);

        public CancellationToken Finalizing => _finalizingSource.Token;
        public bool IsFinalizing => Finalizing.IsCancellationRequested;

        public Task WaitUntilFinalizing(TimeSpan? timeout = default, CancellationToken cancellationToken = default)
            => WaitForToken(Finalizing, timeout, cancellationToken);

        public CancellationToken Finalized => _finalizedSource.Token;
        public bool IsFinalized => Finalized.IsCancellationRequested;

        public Task WaitUntilFinalized(TimeSpan? timeout = default, CancellationToken cancellationToken = default)
            => WaitForToken(Finalized, timeout, cancellationToken);

        public void RequestFinalize()
        {
            // Returns at once when finalizing has already begun or finished.
            if (IsFinalized || IsFinalizing)
                return;

            lock(_finalizingSource)
            {
                // Each hook is blocked on with Wait so its latch trips only after the hook
                // completes; a failing hook surfaces as an AggregateException and leaves its latch
                // untripped.
                OnFinalizing.InvokeAsync().Wait();
                ExecuteHandlers(_finalizingSource);
            }

            lock(_finalizedSource)
            {
                OnFinalized.InvokeAsync().Wait();
                ExecuteHandlers(_finalizedSource);
            }
        }

        private static async Task<bool> WaitForToken(CancellationToken token, TimeSpan? timeout = default, CancellationToken cancellationToken = default)
        {
            var result = true;

            // The result starts true and becomes false only through the callback handed to
            // WithTimeout; a null timeout means waiting without limit.
            await token
                .WhenCanceled()
                .WithTimeout(
                    timeout ?? Timeout.InfiniteTimeSpan,
                    cancellationToken,
                    (task) => result = false);

            return result;
        }

        private static void ExecuteHandlers(CancellationTokenSource cancellationTokenSource)
        {
            // This guard makes tripping idempotent, so a source already cancelled is left alone.
            if (cancellationTokenSource.IsCancellationRequested)
                return;

            // Passing false lets every registered callback run even if one throws; the exceptions
            // are gathered afterwards.
            cancellationTokenSource.Cancel(false);
        }
    }
}
