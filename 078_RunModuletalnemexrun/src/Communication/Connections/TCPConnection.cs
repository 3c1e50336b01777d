/*
 * Carries request and answer packets over one blocking TcpClient. Connect opens a fresh socket,
 * and Send writes the bytes the converter builds. Receive reads chunks into a buffer until the
 * converter can parse an answer. The buffer outlives a single Receive, so bytes past one answer
 * wait for the next call; Connect and Disconnect start it empty.
 */
using System.Net.Sockets;

namespace RunModule.talnemex_run.Communication.Connections
{
    /// <summary>
    /// Blocking TCP link to the controller: each Send writes one built packet, Receive reads until
    /// the converter parses an answer. A read past ReciveTimeout or a closed link throws.
    /// </summary>
    internal class TCPConnection<Request, Answer> : IConnection<Request, Answer> where Request : class where Answer : class
    {
        private readonly IPacketConverter<Request, Answer> _converter;
        private readonly string _address;
        private readonly int _port;
        private TcpClient? _client;
        /// <summary>
        /// Bytes read but not yet parsed. Disconnect replaces it rather than clearing it.
        /// </summary>
        private List<byte> _buffer = new();

        public int SendTimeout { get; set; }
        public int ReciveTimeout { get; set; }
        public string Name => $"{_address}:{_port}";
        public bool Connected => _client?.Connected == true;

        public TCPConnection(IPacketConverter<Request, Answer> converter, string address, int port)
        {
            _converter = converter;
            _address = address;
            _port = port;
        }

        public void Connect()
        {
            // Dropping the old client and buffer first keeps leftover bytes of a previous link
            // from being parsed as part of a new answer.
            Disconnect();
            _client = new TcpClient { SendTimeout = SendTimeout, ReceiveTimeout = ReciveTimeout };
            // The connect attempt is cancelled after SendTimeout milliseconds. Both timeouts are
            // copied into the client here, so later changes to the properties take effect only at
            // the next Connect.
            using var timeout = new CancellationTokenSource(SendTimeout);
            _client.ConnectAsync(_address, _port, timeout.Token).AsTask().GetAwaiter().GetResult();
        }

        public void Disconnect()
        {
            _client?.Dispose();
            _client = null;
            _buffer = new();
        }

        public void Send(Request packet)
        {
            var stream = (_client ?? throw new IOException($"{Name} is not connected")).GetStream();
            stream.Write(_converter.Build(packet).ToArray());
        }

        public Answer? Receive()
        {
            var stream = (_client ?? throw new IOException($"{Name} is not connected")).GetStream();
            var chunk = new byte[1024];
            while (true)
            {
                int count = stream.Read(chunk);
                if (count == 0)
                    throw new IOException($"{Name} closed the connection");
                // Parse gets the buffer by ref, so it can consume the bytes it used; an answer
                // split over several reads is parsed once enough bytes have arrived.
                _buffer.AddRange(chunk.Take(count));
                if (_converter.Parse(ref _buffer) is { } answer)
                    return answer;
            }
        }
    }
}
