/*
 * Provides a serial-port channel for the TransportR base class. Init accepts only a port name the
 * system currently lists, and creates the port at the given baud rate with DTR and RTS enabled but
 * does not open it. Reopen opens it, read drains all pending bytes, write sends whenever the port
 * object exists, and stop closes the port while keeping the object for the next reopen.
 */
using System.Collections.Concurrent;
using System.IO.Ports;

namespace Transport
{
    internal sealed class SerialTransportR : TransportR
    {
        private SerialPort _port;

        internal SerialTransportR(Microsoft.Extensions.Logging.ILogger log) : base(log) { }

        internal bool Init(string portName, int baudrate, out string? error)
        {
            try
            {
                // The name must match one of SerialPort.GetPortNames() exactly.
                if (!SerialPort.GetPortNames().Contains(portName))
                {
                    error = "Порт не существует";
                    return false;
                }
                _port = new SerialPort(portName, baudrate);
                // DTR and RTS take effect when the port is opened.
                _port.DtrEnable = true;
                _port.RtsEnable = true;
                error = string.Empty;
                return true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                _port = null;
                return false;
            }
        }

        protected override string channelName
        {
            get
            {
                // Shows the port name and baud rate, or a placeholder when Init never succeeded.
                return _port is null ? "*bad COM*" : string.Format("{0}:{1}", _port.PortName, _port.BaudRate);
            }
        }


        /// <summary>
        /// Reopen keeps an already open port and opens again one closed by channelStop. Exceptions
        /// report false.
        /// </summary>
        protected override bool channelReopen(CancellationToken token)
        {
            try
            {
                // If Init never succeeded, _port is null; the resulting exception is caught and
                // reopen reports false.
                if (_port.IsOpen) return true;

                _port.Open();
                return _port.IsOpen;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Closes the port and keeps it, so the reconnect path can open it again.
        /// </summary>
        protected override void channelStop()
        {
            if (_port != null)
            {
                if (_port.IsOpen)
                    _port.Close();
            }
        }

        protected override bool channelRead(CancellationToken token, ref ConcurrentQueue<byte[]> buffers)
        {
            if (_port == null)
                return false;
            var result = false;
            try
            {
                // Keeps reading until nothing is pending or cancellation is requested, so one call
                // may enqueue several arrays.
                while ((_port.BytesToRead > 0) && !token.IsCancellationRequested)
                {
                    var dataBuffer = new byte[_port.BytesToRead];
                    if (_port.Read(dataBuffer, 0, dataBuffer.Length) != dataBuffer.Length)
                    {
                        throw new InvalidProgramException("Read less than expeted");
                    }
                    buffers.Enqueue(dataBuffer);
                    result = true;
                }
            }
            catch
            {
                // On an exception this reports false even if earlier arrays were already enqueued.
                return false;
            }
            return result;
        }

        protected override void channelWrite(byte[] buffer)
        {
            // SerialPort.Write throws when the port is closed, and nothing here catches that
            // exception.
            if (_port != null)
                _port.Write(buffer, 0, buffer.Length);
        }
    }
}
