/*
 * Keeps a TCP link to the server, reconnecting when it fails. It receives Alarm messages framed by
 * their tags and sends a heartbeat on a timer. WorkAsync loops until cancelled: it connects,
 * publishes the stream for CommandAsync, runs receive and send together, and tears both down when
 * either one ends. Link changes and parsed messages are reported through the two events.
 */
using Dorreza.run.Protocol;
using Dorreza.run.Properties;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Logging = CSharpRunUtils.Logging;

namespace Dorreza.run.Transport
{
    class MessageArgs : EventArgs
    {
        internal readonly Alarm Message;

        internal MessageArgs(Alarm message)
        {
            this.Message = message;
        }
    }

    class ConnectionArgs : EventArgs
    {
        internal bool IsLink { get; private set; }
        internal string Message { get; private set; }

        /// <summary>
        /// A null message becomes an empty string, so handlers never see null.
        /// </summary>
        internal ConnectionArgs(bool isLink, string message = null)
        {
            this.IsLink = isLink;
            this.Message = message ?? string.Empty;
        }
    }

    class MessageChannel
    {
        internal event EventHandler<MessageArgs> OnDeviceMessage;
        internal event EventHandler<ConnectionArgs> OnLinkChanged;

        /// <summary>
        /// Reading the stream while it is not connected throws the no-connection error instead of
        /// returning null.
        /// </summary>
        protected Stream Stream {
            get => this._stream ?? throw new Exception(Resources.ErrorNoConnection);
            private set => this._stream = value;
        }

        readonly string _serverId;
        readonly IPEndPoint _ep;
        readonly TimeSpan _timeout;
        static readonly Encoding _encoding = Encoding.ASCII;

        Stream _stream = null;

        public MessageChannel(string serverId, IPEndPoint ep, TimeSpan timeout)
        {
            this._serverId = serverId;
            this._ep = ep;
            this._timeout = timeout;
        }

        internal async Task CommandAsync(Command cmd)
        {
            var stream = this.Stream ?? throw new Exception(Resources.ErrorNoConnection);

            // leaveOpen keeps the shared network stream open when this writer is disposed.
            using var writer = new StreamWriter(stream, _encoding, 1024, leaveOpen: true);
            var xmlCmd = Serializer.Serialize(new KRP() { Id = this._serverId, Command = cmd });
            await writer.WriteLineAsync(xmlCmd);
            await writer.FlushAsync();
        }

        /// <summary>
        /// Поток работы с сервером
        /// </summary>
        internal async Task WorkAsync(CancellationToken token)
        {
            string error = null;
            while(!token.IsCancellationRequested)
                try
                {
                    // After a failure, waits 5 seconds before the next attempt. If cancelled
                    // during the wait, the delay throws, the catch runs, and the loop ends.
                    if (error != null)
                        await Task.Delay(TimeSpan.FromSeconds(5), token);

                    using var client = new TcpClient();
                    using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
                    // Closing the client on cancellation unblocks any pending read or write, so
                    // both loops end quickly.
                    using var _ = cts.Token.Register(client.Close);

                    await client.ConnectAsync(this._ep.Address, this._ep.Port);
                    this.Stream = client.GetStream();

                    this.OnLinkChanged?.Invoke(this, new ConnectionArgs(true));
                    error = null;

                    var taskReceive = this.runReceive(client, cts.Token);
                    var taskSend = this.runSend(client, cts.Token);

                    // Both loops end only by throwing, so the first one that stops cancels the
                    // other. Awaiting it then rethrows its error into the catch.
                    var first = await Task.WhenAny(taskReceive, taskSend);
                    cts.Cancel(); ;
                    await Task.WhenAny(first == taskReceive ? taskSend : taskReceive);
                    await first;
                }
                catch (Exception ex)
                {
                    Logging.Error(ex, "dorreza:MessageChannel:{Endpoint}:Error", this._ep);

                    this.Stream = null;
                    
                    // Raises the lost-link event only when the error text changes. Two failures in
                    // a row with "refused" raise it once. On cancellation the stored error becomes
                    // null and the event carries an empty message.
                    if(error != ex.Message)
                    {
                        error = token.IsCancellationRequested ? null : ex.Message;
                        this.OnLinkChanged?.Invoke(this, new ConnectionArgs(false, error));
                    }
                }
        }

        /// <summary>
        /// Collects the lines from a BEGIN_TAG line up to an END_TAG line, with no line breaks
        /// between them, and parses them as one Alarm. Lines outside a frame are logged and
        /// skipped. A new BEGIN_TAG starts the frame again, and end of stream throws.
        /// </summary>
        async Task runReceive(TcpClient client, CancellationToken token)
        {
            using var reader = new StreamReader(client.GetStream(), _encoding);

            StringBuilder sb = null;
            while(true)
            {
                token.ThrowIfCancellationRequested();
                var line = await reader.ReadLineAsync();
                if(line == null)
                    throw new EndOfStreamException();

                if(line == Alarm.BEGIN_TAG)
                    sb = new StringBuilder();

                if(sb == null)
                {
                    Logging.Warn("dorreza:MessageChannel:{Endpoint}:Unexpected data:{Data}", this._ep, line);
                    continue;
                }

                sb.Append(line);
                if(line != Alarm.END_TAG)
                    continue;

                if(Serializer.TryDeserialize<Alarm>(sb.ToString(), out var alarm))
                    this.OnDeviceMessage?.Invoke(this, new MessageArgs(alarm));
                else
                    Logging.Warn("dorreza:MessageChannel:{Endpoint}:Bad data:{Data}", this._ep, sb.ToString());

                // Resets the buffer so that lines after END_TAG count as outside a frame until the
                // next BEGIN_TAG.
                sb = null;
            }
        }

        /// <summary>
        /// Every timeout, sends a KRP holding only the server id as a heartbeat. A failed write or
        /// a cancellation ends the connection.
        /// </summary>
        async Task runSend(TcpClient client, CancellationToken token)
        {
            using var writer = new StreamWriter(client.GetStream(), _encoding);
            while (true)
            {
                await Task.Delay(this._timeout, token);
                var xml = Serializer.Serialize(new KRP() { Id = this._serverId });
                await writer.WriteLineAsync(xml);
                await writer.FlushAsync();
            }
        }
    }
}
