/*
 * Wraps a cancelable Task.Delay so that callers branch on a boolean instead of catching
 * OperationCanceledException.
 */
namespace System.Threading.Tasks
{
    public static class Delay
    {
        /// <returns>false if cancelled</returns>
        public static async Task<bool> Wait(TimeSpan duration, CancellationToken cancellationToken = default)
        {
            try
            {
                // A token that is already canceled also yields false.
                await Task.Delay(duration, cancellationToken).ConfigureAwait(false);

                return true;
            }
            catch (OperationCanceledException)
            {
                return false;
            }
        }
    }
}
