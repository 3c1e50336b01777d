/*
 * Provides a TCP channel for the TransportR base class. Init validates the remote address, the
 * port and an optional local bind address, stores the endpoints and creates a client bound locally
 * without connecting it. channelReopen uses those stored endpoints to build a fresh connected
 * client, so Init must succeed first. channelRead hands over whatever bytes are already waiting as
 * one array, channelWrite sends a buffer only while connected, and channelStop closes the client
 * and drops it.
 */
using Microsoft.Extensions.Logging;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;

namespace Transport
{
    internal sealed class EthernetTransportR : TransportR
    {
        private TcpClient _tcpClient;
        private IPEndPoint _remoteEndPoint;
        private IPEndPoint _localEndPoint;

        internal EthernetTransportR(ILogger log) : base(log) { }

        protected override string channelName
        {
            get
            {
                // Shows the remote address and port once Init has stored them, and a placeholder
                // before that.
                return _remoteEndPoint == null ? "*unassigned*" : string.Format("{0}:{1}", _remoteEndPoint.Address, _remoteEndPoint.Port);
            }
        }

        internal bool Init(string ipStr, int port, string localIpStr, out string error)
        {
            if (!IPAddress.TryParse(ipStr, out var remoteIp) ||
                remoteIp.Equals(IPAddress.Any) ||
                remoteIp.Equals(IPAddress.Broadcast) ||
                (port <= 1) || (port >= 0xFFFF))
            {
                error = "Bad network settings (ip or port)";
                return false;
            }

            // With no local address given, the client binds to any interface.
            var localIp = IPAddress.Any;
            if (!String.IsNullOrEmpty(localIpStr))
            {
                if (!IPAddress.TryParse(localIpStr, out localIp) ||
                    localIp.Equals(IPAddress.Broadcast))
                {
                    error = "Bad network settings (local ip)";
                    return false;
                }
            }

            // Port 0 lets the operating system choose the local port each time a client is bound.
            _localEndPoint = new IPEndPoint(localIp, 0);

            try
            {
                // NoDelay turns off Nagle's algorithm, so small frames go out at once instead of
                // being held back for coalescing.
                _tcpClient = new TcpClient(_localEndPoint) { NoDelay = true };
                _remoteEndPoint = new IPEndPoint(remoteIp, port);
                error = String.Empty;
                return true;
            }
            catch (Exception ex)
            {
                _tcpClient = null;
                error = ex.Message;
                return false;
            }
        }


        protected override bool channelReopen(CancellationToken token)
        {
            try
            {
                // Close disposes the old TcpClient, which cannot be reconnected, so every reopen
                // binds and connects a new one.
                _tcpClient?.Close();
                _tcpClient = new TcpClient(_localEndPoint) { NoDelay = true };
                _tcpClient.Connect(_remoteEndPoint);
                return true;
            }
            catch (Exception)
            {
                // A failed connect reports false and leaves the new, unconnected client in
                // _tcpClient.
                return false;
            }
        }


        protected override bool channelRead(CancellationToken token, ref ConcurrentQueue<byte[]> buffers)
        {
            // This check sits outside the try, so a missing or disconnected client throws to the
            // caller instead of returning false.
            if ((_tcpClient == null) || !_tcpClient.Connected)
            {
                throw new InvalidProgramException("Channel has not bee started");
            }
            try
            {
                // Reads only bytes that are already buffered, so the call does not block waiting
                // for data.
                if ((_tcpClient.Available > 0) && !token.IsCancellationRequested)
                {
                    var dataBuffer = new byte[_tcpClient.Available];
                    if (_tcpClient.GetStream().Read(dataBuffer, 0, dataBuffer.Length) != dataBuffer.Length)
                    {
                        throw new InvalidProgramException("Read less than expeсted");
                    }
                    buffers.Enqueue(dataBuffer);
                    return true;
                }
            }
            catch (Exception) { }
            // Any exception inside the try, including a short read, is swallowed and reported the
            // same way as having no data.
            return false;
        }

        protected override void channelStop()
        {
            if (_tcpClient != null)
            {
                _tcpClient.Close();
                _tcpClient = null;
            }
        }

        protected override void channelWrite(byte[] buffer)
        {
            // When the client is missing or not connected, the buffer is dropped without any
            // error.
            if ((_tcpClient != null) && _tcpClient.Connected)
            {
                _tcpClient.GetStream().Write(buffer, 0, buffer.Length);
            }
        }
    }
}
