/*
 * Creates TCP, UDP, WebSocket and serial transports and returns each one cast to the caller's
 * transport type T. Each Connect method builds the concrete transport with its own logger from the
 * logger factory and awaits its connection. If connecting fails, the transport is disposed and the
 * exception rethrown. TCP, WebSocket and serial go through a shared helper that also logs the
 * failure, while UDP handles failure inline. CreateConnection wraps an already open WebSocket and
 * skips connecting.
 */
using dralaria.lib.driver.module.consts;
using dralaria.lib.driver.transport;
using dralaria.lib.driver.transport.impl;
using Microsoft.Extensions.Logging;
using System.Net;
using System.Net.WebSockets;
using System.Text;

namespace dralaria.lib.driver.service.impl.factory
{
    public class TransportFactory<T>(ILoggerFactory factory, ILogger<TransportFactory<T>> logger) : ITransportFactory<T> where T : IBaseTransport
    {
        private readonly ILogger _logger = logger;
        private readonly ILoggerFactory _factory = factory;

        /// <summary>
        /// Holds the text of the last connection error and is shared by every call on this
        /// instance, so a repeated identical failure is logged as an error once and then only at
        /// debug level until the message changes.
        /// </summary>
        private string errorMessage = string.Empty;

        private async ValueTask connectAsync<T2>(ITransport<T2> transport, CancellationToken token)
        {
            try
            {
                await transport.Connect(token);
            }
            catch (Exception e)
            {
                if (errorMessage != e.Message)
                {
                    errorMessage = e.Message;
                    _logger.LogError(e, errorMessage, LibDriver.LogID);
                }
                else
                {
                    _logger.LogDebug(e, errorMessage, LibDriver.LogID);
                }

                // The transport is disposed before rethrowing because the caller never receives a
                // reference it could release.
                await transport.DisposeAsync();
                throw;
            }
        }


        public async ValueTask<T> ConnectTcpSocket<TData>(IPEndPoint endPoint, IDataConverter<TData> dataConverter, CancellationToken token)
        {
            TcpTransport<TData> tcp = new(_factory.CreateLogger<TcpTransport<TData>>(), endPoint, dataConverter);
            await this.connectAsync(tcp, token);

            // The cast goes through IBaseTransport because a concrete transport can't be converted
            // to the type parameter T directly; the cast is checked at runtime.
            return (T)(IBaseTransport)tcp;
        }

        public async ValueTask<T> ConnectUdpSocket<TData>(IPEndPoint endPoint, IDataConverter<TData> dataConverter, CancellationToken token)
        {
            UdpTransport<TData> udp = new(_factory.CreateLogger<UdpTransport<TData>>(), endPoint, dataConverter);
            try
            {
                // A UDP failure is disposed and rethrown here without logging and without updating
                // errorMessage.
                await udp.Connect(token);
            }
            catch
            {
                await udp.DisposeAsync();
                throw;
            }

            return (T)(IBaseTransport)udp;
        }

        public async ValueTask<T> ConnectBinaryWebSocket<TData>(string url, IDataConverter<TData> dataConverter, CancellationToken token)
        {
            // The subprotocol is sent as the Base64 of the UTF-8 bytes of "binary", which is
            // "YmluYXJ5", not the plain word.
            byte[] subProtocolBuffer = Encoding.UTF8.GetBytes("binary");
            string subProtocol = Convert.ToBase64String(subProtocolBuffer);

            WebTransport<TData> transport = new(_factory.CreateLogger<WebTransport<TData>>(), url, subProtocol, dataConverter, WebSocketMessageType.Binary);
            await this.connectAsync(transport, token);

            return (T)(IBaseTransport)transport;
        }

        public async ValueTask<T> ConnectTextWebSocket<TData>(string url, string subProtocol, IDataConverter<TData> dataConverter, CancellationToken token)
        {
            WebTransport<TData> transport = new(_factory.CreateLogger<WebTransport<TData>>(), url, subProtocol, dataConverter, WebSocketMessageType.Text);
            await this.connectAsync(transport, token);

            return (T)(IBaseTransport)transport;
        }

        /// <summary>
        /// The WebSocket is already open, so nothing is awaited: the token goes unused and the
        /// returned task is already complete.
        /// </summary>
        public async ValueTask<T> CreateConnection<TData>(string url, WebSocket ws, IDataConverter<TData> dataConverter, CancellationToken token)
        {
            WebTransport<TData> transport = new(_factory.CreateLogger<WebTransport<TData>>(), url, dataConverter, ws);

            return (T)(IBaseTransport)transport;
        }

        public async ValueTask<T> ConnectSerialPort<TData>(string port, int speed, IDataConverter<TData> dataConverter, CancellationToken token)
        {
            var serialPort = new SerialTransport<TData>(_factory.CreateLogger<SerialTransport<TData>>(), port, speed, dataConverter);
            await this.connectAsync(serialPort, token);
            return (T)(IBaseTransport)serialPort;
        }
    }
}
