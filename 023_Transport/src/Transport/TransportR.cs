/*
 * Keeps a byte channel open and moves packets through it on three background tasks. channelRoutine
 * reopens the channel, writes queued buffers, reads into _readBuffers and releases _bufferSlim
 * after each read. parseBuffer waits on that signal, parses packets, pushes confirm replies and
 * queues the packets in _readAnswers, and feedback drains that queue in batches into
 * PacketsReceived. Subclasses supply the channel through the abstract methods, and Push has an
 * effect only after Start, while IsReady is set.
 */
namespace Transport
{
    using Microsoft.Extensions.Logging;

    using Parse;

    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    internal abstract class TransportR : IDisposable
    {
        /// <summary>
        /// Packets carrying this cookie get an automatic Confirm reply under the same cookie; the
        /// reply body is built once and reused.
        /// </summary>
        private static readonly byte _confirmPacketCookie = 90;
        private static readonly IReadOnlyList<byte> _confirmPacketData = ProtoFabric.Build(new Confirm());
        private CancellationTokenSource _cts;
        private ConcurrentQueue<byte[]> _writeBuffers;
        private ConcurrentQueue<byte[]> _readBuffers;
        /// <summary>
        /// Starts at zero and is released once per successful read, so parseBuffer wakes only after
        /// bytes have arrived.
        /// </summary>
        private SemaphoreSlim _bufferSlim;
        private ConcurrentQueue<PacketR> _readAnswers;
        private byte? _thisBox;
        private byte? _thisModule;
        private Task _channelRoutineTask;
        private Task _parseBuffersTask;
        private Task _feedbackTask;
        internal event EventHandler<PacketsReceivedArgs> PacketsReceived;
        internal event EventHandler<ChannelLinkArgs> OnChannelLink;
        internal bool IsReady { get; private set; }
        protected abstract string channelName { get; }
        protected ILogger Log { get; private set; }
        protected TransportR(ILogger log)
        {
            Log = log;
            _writeBuffers = new();
            _readBuffers = new();
            _bufferSlim = new(0);
            _readAnswers = new();
        }
        private void raiseChannelLink(bool isOpened, string? info = null, Exception? ex = null)
        {
            if (!isOpened)
            {
                _thisBox = null;
                _thisModule = null;
            }
            OnChannelLink?.Invoke(this, new ChannelLinkArgs(isOpened, channelName, info, ex));
        }
        private void raiseChannelPackets(List<PacketR> packets)
        {
            if ((packets.Count > 0) && (PacketsReceived != null)) PacketsReceived(this, new PacketsReceivedArgs(packets));
        }
        /// <summary>
        /// Calls Stop first, so a second Start replaces the tasks rather than duplicating them.
        /// parseBuffer and feedback run on the calling thread until their first await.
        /// </summary>
        internal void Start()
        {
            Stop();
            _cts = new CancellationTokenSource();
            _channelRoutineTask = Task.Run(() => channelRoutine(_cts.Token));
            _parseBuffersTask = parseBuffer(_cts.Token);
            _feedbackTask = feedback(_cts.Token);
        }
        /// <summary>
        /// Packets pushed while the channel is not ready are dropped, not held.
        /// </summary>
        internal void Push(IEnumerable<PacketR> packets)
        {
            if (IsReady) foreach (PacketR p in packets) _writeBuffers.Enqueue(p.SourceRaw.ToArray());
        }
        internal void Push(params PacketR[] packets)
        {
            if (IsReady) foreach (PacketR p in packets) _writeBuffers.Enqueue(p.SourceRaw.ToArray());
        }
        /// <summary>
        /// Cancels the token, waits for all three tasks, then closes the channel and swaps in empty
        /// queues so nothing from the old session carries over. An exception rethrown by
        /// parseBuffer surfaces here as an AggregateException.
        /// </summary>
        internal void Stop()
        {
            IsReady = false;
            if (_cts == null) { return; }
            _cts.Cancel();
            Task.WaitAll(_channelRoutineTask, _parseBuffersTask, _feedbackTask);
            _channelRoutineTask = null;
            _parseBuffersTask = null;
            _feedbackTask = null;
            channelStop();
            _writeBuffers = new();
            _readBuffers = new();
            _readAnswers = new();
            _cts = null;
        }
        private async Task channelRoutine(CancellationToken token)
        {
            // Raises link-down only once per run of failed reopen attempts, which retry every
            // second.
            bool firstAttempt = true;
            while (!token.IsCancellationRequested)
            {
                try
                {
                    if (!channelReopen(token))
                    {
                        if (firstAttempt)
                        {
                            firstAttempt = false;
                            raiseChannelLink(false);
                        }
                        await Task.Delay(1000, token); continue;
                    }
                    IsReady = true;
                    raiseChannelLink(true);
                    Stopwatch watchDog = Stopwatch.StartNew();
                    while (!token.IsCancellationRequested)
                    {
                        bool isWrote = _writeBuffers.TryDequeue(out byte[] buffwrite);
                        if (isWrote && !token.IsCancellationRequested) channelWrite(buffwrite);
                        bool isReaded = channelRead(token, ref _readBuffers);
                        // Only reads restart the watchdog, so ten seconds with no incoming data
                        // tears the channel down even while writes succeed.
                        if (!isReaded && watchDog.ElapsedMilliseconds > 10000)
                        {
                            channelStop();
                            throw new TimeoutException($"Silent...");
                        }
                        if (isReaded && !token.IsCancellationRequested)
                        {
                            _bufferSlim.Release();
                            watchDog.Restart();
                        }
                        if (!isReaded && !isWrote) await Task.Delay(10, token);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure reports link-down with the exception and restarts the reopen
                    // loop; this includes the cancellation Task.Delay raises during Stop.
                    IsReady = false;
                    raiseChannelLink(false, ex:ex);
                    firstAttempt = true;
                }
            }
        }
        private async Task feedback(CancellationToken token)
        {
            try
            {
                while (!token.IsCancellationRequested)
                {
                    // Polls every 100 ms and drains everything queued into one batch, so
                    // subscribers get one event per batch rather than one per packet.
                    if (_readAnswers.Count > 0)
                    {
                        List<PacketR> packets = new List<PacketR>();
                        while (_readAnswers.TryDequeue(out PacketR packet)) packets.Add(packet);
                        raiseChannelPackets(packets);
                    }
                    else
                    {
                        try { await Task.Delay(100, token); } catch(OperationCanceledException) { return; }
                    }
                }
            }
            catch (System.IO.IOException ioe)
            {
                Log.LogDebug(120, "rbcr cahnnelRoutine. IO: " + ioe.ToString());
            }
            catch(Exception e)
            {
                Log.LogDebug(120, "rbcr cannelRoutine. Common: " + e.ToString());
            }
        }
        private async Task parseBuffer(CancellationToken token)
        {
            // Lives across passes and goes to PacketR.TryParse by ref, so bytes can carry over
            // between reads.
            List<byte> wholeBuffer = new List<byte>();
            while (!token.IsCancellationRequested)
            {
                try
                {
                    await _bufferSlim.WaitAsync(token);
                    while (_readBuffers.TryDequeue(out byte[] buff)) wholeBuffer.AddRange(buff);
                    if (!PacketR.TryParse(Log, ref wholeBuffer, ref _thisBox, ref _thisModule, out List<PacketR> packets)) continue;

                    // Replies go out through Push, so they are dropped if IsReady has gone false;
                    // the confirmed packets are still queued for subscribers.
                    Push(packets.Where(p => p.HeaderTo.Cookie == _confirmPacketCookie).Select(subscribeAnswer => PacketR.Create(subscribeAnswer.Address, _confirmPacketData, _confirmPacketCookie)));
                    packets.ForEach(p => { _readAnswers.Enqueue(p); });
                }
                catch (OperationCanceledException) { break; }
                catch (Exception e) { throw; }
            }
        }
        protected abstract void channelStop();
        protected abstract bool channelReopen(CancellationToken token);
        /// <summary>
        /// Gets the _readBuffers field itself by ref so the subclass can enqueue what it reads, and
        /// returns whether anything was read.
        /// </summary>
        protected abstract bool channelRead(CancellationToken token, ref ConcurrentQueue<byte[]> buffers);
        protected abstract void channelWrite(byte[] buffer);
        public void Dispose()
        {
            Stop();
        }
    }
}
