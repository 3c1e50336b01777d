/*
 * Waits for a root node's DeviceLogic to become available by polling every 100 ms until it is set,
 * the timeout passes or the token is cancelled. If it never appears, a CoreException is thrown.
 */
namespace dralaria.driver.rubezh_08.module.extensions;

#region

using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.server.exceptions;

#endregion

internal static class RootExtensions
{
    /// <summary>
    /// Uses a default wait of three seconds.
    /// </summary>
    internal static ValueTask<T> GetApi<T>(this RootNode<T> root, CancellationToken token)
        where T : IDisposable
    {
        return GetApi(root, TimeSpan.FromSeconds(3), token);
    }

    internal static async ValueTask<T> GetApi<T>(this RootNode<T> root, TimeSpan timeout, CancellationToken token)
        where T : IDisposable
    {
        // A zero timeout means there is no wait: the current value is returned, or the call fails
        // at once.
        if (timeout == TimeSpan.Zero)
        {
            if (root.DeviceLogic is null)
            {
                throw new CoreException("Api is not initialized", CoreError.INTERNAL_DRIVER_ERROR);
            }

            return root.DeviceLogic;
        }

        // The deadline is started once, before the loop, so it counts from entry. With 3 s this
        // allows about 30 polls.
        Task timeoutTask = Task.Delay(timeout);
        while (true)
        {
            token.ThrowIfCancellationRequested();
            if (root.DeviceLogic is not null)
            {
                return root.DeviceLogic;
            }

            if (timeoutTask.IsCompleted)
            {
                throw new CoreException("Api is not initialized", CoreError.INTERNAL_DRIVER_ERROR);
            }

            await Task.Delay(100, token);
        }
    }
}
