/*
 * Adds an awaitable wait that ends normally once the token is cancelled instead of throwing; for a
 * token that can never be cancelled it never ends.
 */
namespace dralaria.driver.paxton.module.extensions;
public static class CancellationTokenExtensions
{
    public static async Task WaitForCancellationAsync(this CancellationToken token)
    {
        try
        {
            await Task.Delay(Timeout.Infinite, token);
        }
        catch (OperationCanceledException) when (token.IsCancellationRequested)
        {
            // ignore
        }
    }
}
