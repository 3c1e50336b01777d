/*
 * Sends and receives framed packets over a serial port, using the converter to build outgoing
 * bytes and to parse incoming ones. Connect always closes and reopens the port, and bytes the
 * converter leaves in the buffer stay there for the next Receive, so an answer split across
 * several reads is still assembled.
 */
using System.IO.Ports;

namespace RunModule.talnemex_run.Communication.Connections
{
    /// <summary>
    /// Serial link to the controller: each Send writes one built packet, Receive reads until the
    /// converter parses an answer; a read past ReciveTimeout throws TimeoutException.
    /// </summary>
    internal class SerialPortConnection<Request, Answer> : IConnection<Request, Answer> where Request : class where Answer : class
    {
        private readonly IPacketConverter<Request, Answer> _converter;
        private readonly SerialPort _port;
        /// <summary>
        /// Passed by ref to Parse, which may consume or replace it; it holds bytes read but not yet
        /// turned into an answer.
        /// </summary>
        private List<byte> _buffer = new();

        public int SendTimeout { get => _port.WriteTimeout; set => _port.WriteTimeout = value; }
        public int ReciveTimeout { get => _port.ReadTimeout; set => _port.ReadTimeout = value; }
        public string Name => _port.PortName;
        public bool Connected => _port.IsOpen;

        public SerialPortConnection(IPacketConverter<Request, Answer> converter, string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits)
        {
            _converter = converter;
            _port = new SerialPort(portName, baudRate, parity, dataBits, stopBits);
        }

        public void Connect()
        {
            Disconnect();
            _port.Open();
        }

        public void Disconnect()
        {
            if (_port.IsOpen)
                _port.Close();
            // Discarding the buffer here means a reconnect never mixes bytes from an earlier
            // session into the next answer.
            _buffer = new();
        }

        public void Send(Request packet)
        {
            var data = _converter.Build(packet).ToArray();
            _port.Write(data, 0, data.Length);
        }

        public Answer? Receive()
        {
            var chunk = new byte[256];
            while (true)
            {
                // Read blocks until at least one byte arrives or ReadTimeout passes, and returns
                // between 1 and 256 bytes.
                int count = _port.Read(chunk, 0, chunk.Length);
                _buffer.AddRange(chunk.Take(count));
                if (_converter.Parse(ref _buffer) is { } answer)
                    return answer;
            }
        }
    }
}
