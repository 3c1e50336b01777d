/*
 * Polls the OrionRoot tree once a second and forwards state changes. On each pass it gathers the
 * root's descendants plus the root itself. If any node reports StatesChanged, it snapshots the
 * changed nodes' current states while holding the one-slot semaphore. After releasing the
 * semaphore, it sends one set-state message per node through the root. The loop stops on
 * cancellation or after Dispose.
 */
using dralaria.driver.sdk_orion.sdk_orion_run;
using static dralaria.driver.sdk_orion.sdk_orion_run.Notices;
using DRAREREX.Misc;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.sdk_orion.sdk_orion_run;

internal class StatesCollectorService : IDisposable
{
    private RunModule.OrionRoot _root = default!;
    private ILogger _logger = default!;
    private bool _disposed;
    public SemaphoreSlim semaphore { get; } = new(1, 1);

    internal StatesCollectorService(RunModule.OrionRoot root, ILogger logger)
    {
        _root = root;
        _logger = logger;
    }

    /// <summary>
    /// If cancellation happens during the delay, the method ends with a TaskCanceledException
    /// instead of a normal return.
    /// </summary>
    internal async Task ExecuteAsync(CancellationToken token)
    {
        // The list is reused across passes and cleared before each fill.
        List<(RunModule.OrionTreeBase item, string[] states)> newStates = new List<(RunModule.OrionTreeBase item, string[] states)>();
        while (!token.IsCancellationRequested && !_disposed)
        {
            await Task.Delay(1000, token);
            var allChildren = _root.FindAllChildren<RunModule.OrionTreeBase>(true);
            // Adding the root means its own states are checked and sent as well.
            allChildren.Add(_root);
            if (allChildren.Any(n => n.StatesChanged))
            {
                newStates.Clear();
                // Only the snapshot runs under the semaphore, and sending happens after release,
                // so awaiting SendMessage never holds it.
                semaphore.Wait();
                foreach (var index in allChildren)
                {
                    // The flag is checked again per node so that only changed nodes are sent.
                    if (index.StatesChanged)
                        newStates.Add((index, index.GetCurrentStates()));
                }

                _logger.LogTrace(Driver.LogId, "StatesCollectorService found {0} objects with updated states.",
                    newStates.Count);
                semaphore.Release();
                foreach (var messageTuple in newStates)
                {
                    var sourceType = messageTuple.item.CoreType;
                    var sourceId = messageTuple.item.CoreId;
                    var states = messageTuple.states;
                    Msg msg = SharpUtils.CoreMessageHelper.GetSetStateMessage(
                        sourceType,
                        sourceId,
                        states);
                    // Messages are awaited one at a time, in the order the nodes were collected.
                    await _root.SendMessage(msg);
                }

                _logger.LogTrace(Driver.LogId, "StatesCollectorService has finished sending messages.");
            }
        }
    }

    public void Dispose()
    {
        // The flag makes repeated calls harmless and stops the polling loop at its next condition
        // check.
        if (_disposed) return;
        _disposed = true;
        semaphore.Dispose();
    }
}
