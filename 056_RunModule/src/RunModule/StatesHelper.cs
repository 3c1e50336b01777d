/*
 * Queues state updates for tree objects and forwards them one at a time through a sender supplied
 * to Init. PushState and PushStates write (object, states) pairs into an unbounded channel. A
 * background loop started by Init reads each pair, builds a set-state message from the object's
 * core type and id, and awaits the sender. Items pushed before Init stay queued until a loop is
 * running.
 */
using DRAREREX.Misc;
using SharpUtils;
using System.Threading.Channels;

namespace RunModule
{
    internal class StatesHelper: IDisposable
    {
        static StatesHelper _instance = null;
        Func<Msg, Task>? _sender = null;

        CancellationTokenSource _cts = new CancellationTokenSource();
        Channel<(OrionTreeBase, string[])> _statesChannel = Channel.CreateUnbounded<(OrionTreeBase, string[])>();
        /// <summary>
        /// The private constructor means instances come only from Get, which keeps one shared
        /// instance.
        /// </summary>
        StatesHelper()
        {
        }

        async Task cycle(CancellationToken token)
        {
            while(!token.IsCancellationRequested)
            {
                await foreach (var item in _statesChannel.Reader.ReadAllAsync(token))
                {
                    (var orionTreeBase, var states) = item;
                    var coreId = orionTreeBase.CoreId;
                    var coreType = orionTreeBase.CoreType;
                    var msg = CoreMessageHelper.GetSetStateMessage(coreType, coreId, states);
                    try
                    {
                        await _sender!(msg);
                    }
                    catch (Exception ex) when (!token.IsCancellationRequested)
                    {
                        System.Diagnostics.Trace.TraceError(ex.ToString());
                    }
                }

            }
        }


        internal void Init(Func<Msg, Task> sender)
        {
            if (sender != null)
            {
                _sender = sender;
                // Cancelling the previous token stops any earlier loop, so only the new loop
                // drains the channel with the new sender.
                _cts.Cancel();
                _cts.Dispose();
                _cts = new CancellationTokenSource();
                // The task is not awaited; a fault from the sender is traced inside the loop,
                // which then goes on with the next item.
                cycle(_cts.Token);
            }
        }

        internal static StatesHelper Get() => _instance ?? (_instance = new StatesHelper());

        /// <summary>
        /// ToArray snapshots the states, so later changes to the caller's sequence don't alter the
        /// queued item.
        /// </summary>
        internal void PushState(OrionTreeBase obj, IEnumerable<string> states)=> _statesChannel.Writer.TryWrite((obj, states.ToArray()));
        internal void PushStates(Dictionary<OrionTreeBase, List<string>> objToStates)
        {
            foreach (var item in objToStates)
            {
                _statesChannel.Writer.TryWrite((item.Key, item.Value.ToArray()));
            }
        }

        public void Dispose()
        {
        }
    }
}
