/*
 * Sends requests to the device over TCP one at a time and returns the matching replies. Connect
 * opens the socket and starts a background loop, which is the only code that touches the stream.
 * DoCommandSync hands a request to that loop through a single shared slot holding a
 * TaskCompletionSource whose AsyncState is the request. The loop takes the request, clears the
 * slot, sends the request with retries and completes the task with the reply, or with null when no
 * reply matches. Once the loop ends, IsReady turns false and new requests return null at once.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Threading;
using System;

namespace RunModule
{
    class PPKNetworkTransport : IPPKTransport
    {
        /// <summary>
        /// Each read takes at most this many bytes. They are copied into a per-attempt list, so a
        /// reply split across several reads can still be parsed.
        /// </summary>
        static readonly int BUFFER_SIZE = 8192;

        public Task WorkTask { get; private set; }

        /// <summary>
        /// Holds at most one pending request. It is filled by DoCommandSync through Interlocked and
        /// emptied by the worker or by the caller that posted it.
        /// </summary>
        volatile TaskCompletionSource<PPKNetworkResponse> _interceptTask;

        /// <summary>
        /// This is the wait in milliseconds for a matching reply on each attempt; Connect replaces
        /// the default with its timeout argument.
        /// </summary>
        uint TimeOut { get; init; } = 3000;

        byte[] _buffer;

        readonly TcpClient _client;

        private PPKNetworkTransport(TcpClient client)
        {
            _buffer = new byte[BUFFER_SIZE];
            _client = client;
        }

        /// <summary>
        /// Sends the same bytes with the same transaction number up to three times, polling every
        /// 50 ms for up to TimeOut ms after each send. With TimeOut 3000, a silent device costs
        /// about 9 s before null comes back. A read of zero bytes means the peer closed, so null
        /// comes back at once.
        /// </summary>
        private async Task<PPKNetworkResponse> tryDoRequest(NetworkStream stream,
                PPKRequest request, ushort transactionNumber, CancellationToken token)
        {
            var rawData = request.GetBytes(transactionNumber).ToArray();

            var attempts = 0;
            while (attempts < 3 && !token.IsCancellationRequested)
            {
                var packetBuffer = new List<byte>();

                await stream.WriteAsync(rawData.AsMemory(0, rawData.Length), token);

                var ticks = Environment.TickCount;

                while (!token.IsCancellationRequested &&
                       Environment.TickCount - ticks < TimeOut)
                {
                    await Task.Delay(50, token);

                    if (stream.DataAvailable)
                    {
                        int readed = stream.Read(_buffer, 0, BUFFER_SIZE);
                        if (readed == 0)
                            return null;

                        packetBuffer.AddRange(_buffer.Take(readed));
                        // A reply that parses but carries another command or transaction number is
                        // ignored, and bytes keep accumulating for this attempt.
                        if (PPKNetworkResponse.TryParse(packetBuffer.ToList(), out PPKNetworkResponse response) &&
                            response.BaseCommand == request.Command &&
                            response.TransactionNumber == transactionNumber)
                        {
                            return response;
                        }
                    }
                }

                attempts++;
            }

            return null;
        }

        private async Task<Exception> work(CancellationToken token)
        {
            // Cancelling the token closes the socket, so stream operations stop instead of
            // waiting.
            var registration = token.Register(this._client.Close);
            ushort transactionNumber = 0;

            TaskCompletionSource<PPKNetworkResponse> tempInterceptTask = null;

            try
            {
                using var stream = _client.GetStream();

                while (!token.IsCancellationRequested)
                {
                    tempInterceptTask = this._interceptTask;
                    if (tempInterceptTask == null)
                    {
                        await Task.Delay(50, token);
                        continue;
                    }

                    // The slot is cleared before sending, so the next request can be posted while
                    // this one runs.
                    this._interceptTask = null;
                    var response = await tryDoRequest(stream,
                        tempInterceptTask.Task.AsyncState as PPKRequest,
                        transactionNumber, token);
                    // The number only advances after an answered request, so the request after a
                    // failed one reuses it.
                    if (response != null)
                    {
                        transactionNumber++;
                        // The number wraps from 65534 to 0 by passing through 65535, so 65535
                        // itself is never sent.
                        if (transactionNumber == ushort.MaxValue)
                            transactionNumber = 0;
                    }

                    tempInterceptTask.SetResult(response);
                }
            }
            finally
            {
                registration.Dispose();
                // If the loop exits while a request is in hand, its caller gets null instead of
                // waiting.
                tempInterceptTask?.TrySetResult(null);
            }

            return null;
        }

        /// <summary>
        /// Null parameters give null. Cancelling during the connect closes the client, and the same
        /// token later stops the worker loop.
        /// </summary>
        internal static async Task<IPPKTransport> Connect(EthernetParams connectionParams,
            uint timeout, CancellationToken token)
        {
            if (connectionParams == null)
                return null;

            var localEp = new IPEndPoint(IPAddress.Any, 0);
            var client = new TcpClient(localEp);

            var registration = token.Register(() => client.Close());
            try
            {
                await client.ConnectAsync(connectionParams.PPKIp, connectionParams.PPKPort, token);
            }
            finally
            {
                registration.Dispose();
            }

            var transport = new PPKNetworkTransport(client)
            {
                TimeOut = timeout
            };
            transport.WorkTask = transport.work(token);
            return transport;
        }

        async Task<PPKResponse> IPPKTransport.DoCommandSync(PPKRequest request, bool extendedTimeout)
        {
            if (!IsReady)
                return null;

            var task = new TaskCompletionSource<PPKNetworkResponse>(request);
            // Waits in 50 ms steps until the slot is empty, and gives up with null if the worker
            // ends in the meantime.
            while (Interlocked.CompareExchange(ref _interceptTask, task, null) != null)
            {
                if (!IsReady)
                    return null;
                await Task.Delay(50);
            }

            // Resumes when either the reply is set or the worker has finished.
            await Task.WhenAny(task.Task, WorkTask);
            // Takes the request back out of the slot if the worker never picked it up.
            // TrySetResult then ensures the await below returns null instead of hanging; it has no
            // effect when a reply was already set.
            Interlocked.CompareExchange(ref _interceptTask, null, task);
            task.TrySetResult(null);
            return await task.Task;
        }

        public bool IsReady => WorkTask != null && !WorkTask.IsCompleted;

        public void Dispose()
        {
            this._client?.Close();
        }
    }
}
