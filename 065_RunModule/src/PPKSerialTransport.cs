/*
 * Talks to the device over a serial port, polling its state in the background and fitting one
 * caller request in between polls. The worker sends a GET_STATE request, reads the reply, and then
 * either sends the next poll or takes the request posted by DoCommandSync. That request is
 * written, its reply is handed back through the task, and polling resumes. A poll that goes
 * unanswered ends the worker, after which IsReady is false. The last answered SYNC request is
 * remembered and resent whenever the device answers NEED_LOGIN.
 */
using static RunModule.Protocol;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;

namespace RunModule
{
    class PPKSerialTransport : IPPKTransport
    {
        public Task WorkTask { get; private set; }

        volatile TaskCompletionSource<PPKSerialResponse> _interceptTask;

        /// <summary>
        /// Each read waits for a full reply for up to this many milliseconds (2000).
        /// </summary>
        readonly uint _timeOut;

        SerialPort _port;

        /// <summary>
        /// This is the last SYNC request that got a reply; directRead resends it when the device
        /// asks for login.
        /// </summary>
        PPKRequest _savedLoginPacket;

        /// <summary>
        /// This is the serial address used in the background GET_STATE polls; it stays 0 in the
        /// code shown.
        /// </summary>
        ushort _exactSerial;

        private PPKSerialTransport(SerialPort port)
        {
            this._port = port;
            this._exactSerial = 0;
            this._savedLoginPacket = null;
            this._timeOut = 2000;
        }

        /// <summary>
        /// Missing parameters throw. The port opens with no parity. If opening fails, the method
        /// waits five seconds, which the token can cut short, before rethrowing, so repeated
        /// attempts are spaced out.
        /// </summary>
        internal static async Task<IPPKTransport> Connect(RsParams connectionParams, CancellationToken token)
        {
            if (connectionParams == null)
                throw new ArgumentException("Не заданы параметры подключения (COM порт)");

            SerialPort port = new SerialPort(connectionParams.PortName, connectionParams.BaudRate, Parity.None);
            try
            {
                port.Open();
                var transport = new PPKSerialTransport(port);
                transport.WorkTask = transport.work(token);

                return transport;
            }
            catch (Exception e)
            {
                await Task.Delay(5 * 1000, token);
                throw e;
            }
        }

        /// <summary>
        /// Builds the GET_STATE poll in its short byte form and writes it straight to the port.
        /// </summary>
        void sendDefaultRequest()
        {
            var rawData = new PPKRequest(_exactSerial, Commands.GET_STATE)
                .GetBytes(false);
            _port.Write(rawData.ToArray(), 0, rawData.Count);
        }

        /// <summary>
        /// Collects whatever bytes arrive, checking every 50 ms, until a complete reply parses or
        /// the 2000 ms window ends. A timeout gives null.
        /// </summary>
        private async Task<PPKSerialResponse> directRead(CancellationToken token)
        {
            var packetBuffer = new List<byte>();

            var timeOutTask = Task.Delay((int)this._timeOut, token);
            while (!token.IsCancellationRequested &&
                   !timeOutTask.IsCompleted)
            {
                var bytesToRead = _port.BytesToRead;
                if (bytesToRead <= 0)
                {
                    //block until we have some data
                    await Task.Delay(50, token);
                    continue;
                }

                var intermediateBuffer = new byte[bytesToRead];
                var readedBytes = _port.Read(intermediateBuffer, 0, bytesToRead);

                // After a short read, everything collected so far is thrown away and collection
                // starts again.
                if (readedBytes != intermediateBuffer.Length)
                {
                    packetBuffer.Clear();
                    await Task.Delay(50, token);
                    continue;
                }

                packetBuffer.AddRange(intermediateBuffer);

                if (!PPKSerialResponse.TryParse(packetBuffer.ToList(), out var response))
                {
                    // Keeps memory bounded while no reply parses; once 2100 bytes are held, the
                    // oldest 1024 are dropped, leaving 1076.
                    if (packetBuffer.Count >= 2048)
                        packetBuffer.RemoveRange(0, 1024);

                    await Task.Delay(50, token);
                    continue;
                }

                // A login demand is not returned to the caller. The saved SYNC request is resent
                // and reading continues inside the same time window.
                if (response.ReturnCode == ReturnCodes.NEED_LOGIN)
                {
                    System.Diagnostics.Trace.WriteLine($"axrbc comm: NEEED LOGIN!");
                    if (this._savedLoginPacket != null)
                    {
                        System.Diagnostics.Trace.WriteLine($"axrbc comm: AUTO LOGIN!");
                        var loginPacket = this._savedLoginPacket.GetBytes(false);
                        this._port.Write(loginPacket.ToArray(), 0, loginPacket.Count);
                        packetBuffer.Clear();
                    }

                    System.Diagnostics.Trace.WriteLine($"axrbc comm: NO DATA TO LOGIN!");
                    continue;
                }

                return response;
            }

            return null;
        }

        /// <summary>
        /// Runs until cancelled, alternating polls with any posted request. The port is only
        /// written from here and from directRead, which this loop calls.
        /// </summary>
        private async Task work(CancellationToken token)
        {
            TaskCompletionSource<PPKSerialResponse> tempInterceptTask = null;

            try
            {
                this.sendDefaultRequest();
                while (!token.IsCancellationRequested)
                {
                    var response = await directRead(token);
                    // An unanswered poll ends the loop. Its finally block then releases waiting
                    // callers, and IsReady becomes false.
                    if (response == null)
                        throw new InvalidOperationException("Устройство не ответило на запрос");

                    tempInterceptTask = this._interceptTask;
                    if (tempInterceptTask == null)
                    {
                        this.sendDefaultRequest();
                        continue;
                    }

                    this._interceptTask = null;

                    var request = tempInterceptTask.Task.AsyncState as PPKRequest;

                    var rawData = request.GetBytes(false);
                    _port.Write(rawData.ToArray(), 0, rawData.Count);
                    response = await directRead(token);

                    // Only a SYNC that got a reply is kept for automatic re-login.
                    if (response != null && request.Command == Commands.SYNC)
                    {
                        System.Diagnostics.Trace.WriteLine($"axrbc comm: LOGIN SAVED!");
                        this._savedLoginPacket = request;
                    }

                    tempInterceptTask.SetResult(response);
                    // The next poll goes out right after the reply is handed over, so the read at
                    // the top of the loop has something to wait for.
                    this.sendDefaultRequest();
                }
            }
            finally
            {
                // Both the request in hand and any request still in the slot get null, so no
                // caller is left waiting once the loop stops.
                tempInterceptTask?.TrySetResult(null);
                this._interceptTask?.TrySetResult(null);
            }
        }

        /// <summary>
        /// Places the request straight into the slot without waiting for it to be free. The worker
        /// picks it up after the next poll reply arrives.
        /// </summary>
        async Task<PPKResponse> IPPKTransport.DoCommandSync(PPKRequest request, bool extendedTimeout)
        {
            if (!IsReady)
                return null;

            var task = new TaskCompletionSource<PPKSerialResponse>(request);
            _interceptTask = task;
            return await task.Task;
        }

        public bool IsReady => WorkTask != null && !WorkTask.IsCompleted;

        public void Dispose()
        {
            if (this._port != null && this._port.IsOpen)
            {
                this._port.Close();
            }
        }
    }
}
