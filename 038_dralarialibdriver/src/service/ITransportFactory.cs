/*
 * Opens transports of one type over text or binary WebSockets, TCP, UDP or a serial port, or wraps
 * a WebSocket that is already open. Each method takes a converter between raw bytes and the TData
 * values the caller exchanges, and completes asynchronously with the transport.
 */
using System.Net;
using System.Net.WebSockets;
using dralaria.lib.driver.transport;

namespace dralaria.lib.driver.service;

public interface ITransportFactory<T> where T : IBaseTransport
{
    ValueTask<T> ConnectTextWebSocket<TData>(string url, string subProtocol, IDataConverter<TData> dataConverter, CancellationToken token);

    ValueTask<T> ConnectBinaryWebSocket<TData>(string url, IDataConverter<TData> dataConverter, CancellationToken token);


    ValueTask<T> ConnectTcpSocket<TData>(IPEndPoint endPoint, IDataConverter<TData> dataConverter, CancellationToken token);

    ValueTask<T> ConnectUdpSocket<TData>(IPEndPoint endPoint, IDataConverter<TData> dataConverter, CancellationToken token);


    ValueTask<T> ConnectSerialPort<TData>(string port, int speed, IDataConverter<TData> dataConverter, CancellationToken token);

    ValueTask<T> CreateConnection<TData>(string url, WebSocket ws, IDataConverter<TData> dataConverter, CancellationToken token);
}
