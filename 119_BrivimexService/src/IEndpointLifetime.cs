using System;
using System.Threading;
using System.Threading.Tasks;

namespace Brivimex.Service
{
   /// <summary>
   /// The lifecycle runs Initialized, then Finalizing, then Finalized; each stage has a token, a
   /// flag, a callback and a wait.
   /// </summary>
   public interface IEndpointLifetime
   {
      /// <summary>
      ///  The initializing phase.
      /// </summary>
      Task Initialize();
      /// <summary>
      /// Callback for the initializing phase; it is a settable property, so setting it replaces any
      /// earlier callback.
      /// </summary>
      Func<Task> OnInitializing { get; set; }

      /// <summary>
      /// Gets the cancellation token used to monitor the initialized state.
      /// </summary>   
      CancellationToken Initialized { get; }

      /// <summary>
      /// Synchronous counterpart of the Initialized token.
      /// </summary>
      bool IsInitialized { get; }

      Func<Task> OnInitialized { get; set; }

      /// <summary>
      /// Waits until the endpoint becomes initialized, the waiting timeout expires or the wait is cancelled
      /// via the passed wait token.
      /// </summary>
      /// <param name="timeout">Maximal time to wait. Infinite, if null.</param>
      /// <param name="cancellationToken">The token used to cancel waiting.</param>
      Task WaitUntilInitialized(TimeSpan? timeout = null,
                                CancellationToken cancellationToken = default);

      /// <summary>
      /// Forcefully requests service to finalize gracefully.
      /// </summary>
      /// <remarks>
      /// This call returns immediatelly after request is made. It does not block.
      /// </remarks>
      void RequestFinalize();

      /// <summary>
      /// Gets the cancellation token used to monitor the finalization state.
      /// </summary>   
      CancellationToken Finalizing { get; }

      /// <summary>
      /// Becomes true once finalization begins, whether by RequestFinalize or otherwise.
      /// </summary>
      bool IsFinalizing { get; }

      /// <summary>
      /// Settable, so assigning a new callback replaces the one already there.
      /// </summary>
      Func<Task> OnFinalizing { get; set; }

      /// <summary>
      /// A null timeout means an infinite wait, as with the other waits.
      /// </summary>
      Task WaitUntilFinalizing(TimeSpan? timeout = null,
                               CancellationToken cancellationToken = default);

      /// <summary>
      /// Gets the cancellation token used to monitor the finalization state.
      /// </summary>
      CancellationToken Finalized { get; }

      bool IsFinalized { get; }

      Func<Task> OnFinalized { get; set; }

      /// <summary>
      /// Waits until the endpoint is finalized, the waiting timeout expires or the wait is cancelled
      /// via the passed wait token.
      /// </summary>
      /// <param name="timeout">Maximal time to wait. Infinite, if null.</param>
      /// <param name="cancellationToken">The token used to cancel waiting.</param>
      Task WaitUntilFinalized(TimeSpan? timeout = null,
                              CancellationToken cancellationToken = default);
   }
}
