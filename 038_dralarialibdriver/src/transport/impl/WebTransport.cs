/*
 * Carries values of T over a WebSocket, using IDataConverter to turn each value into bytes and
 * back. A transport is either built from a URL and opened with Connect, or it wraps a socket that
 * is already open. Push sends a request and gathers its reply while holding a one-slot semaphore,
 * so concurrent Push calls run one at a time. Send and Receive act on the socket directly, without
 * that lock. Disposal closes an open socket and then releases the semaphore and the socket.
 */
using dralaria.lib.driver.exception;
using dralaria.lib.driver.module.consts;
using dralaria.primitives.poco;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;
using System.Collections;
using dralaria.lib.driver.module.transports;

namespace dralaria.lib.driver.transport.impl;

internal sealed class WebTransport<T> : ITransport<T>, IBlockingTransport<T>
{
    private readonly string _url;
    private readonly string _subProtocol;
    private readonly ILogger _logger;
    private WebSocket? _wSocket;
    private readonly IDataConverter<T> _converter;
    /// <summary>
    /// Only Push waits on this semaphore. Send and Receive never take it.
    /// </summary>
    private readonly SemaphoreSlim _slim = new SemaphoreSlim(1, 1);
    private readonly WebSocketMessageType _messageType;
    /// <summary>
    /// Every operation checks this flag first. DisposeAsync sets it before closing, so a repeated
    /// dispose returns at once.
    /// </summary>
    private bool _isDisposed = false;

    internal WebTransport(ILogger logger, string url, string subProtocol, IDataConverter<T> converter,WebSocketMessageType messageType)
    {
        _logger = logger;
        _url = url;
        _subProtocol = subProtocol;
        _converter = converter;
        _messageType = messageType;
    }

    /// <summary>
    /// Wraps an existing socket. _subProtocol stays null and _messageType keeps its default of
    /// Text, so sends go out as text frames.
    /// </summary>
    internal WebTransport(ILogger logger, string url, IDataConverter<T> converter, WebSocket ws)
    {
        _logger = logger;
        _url = url;
        _converter = converter;
        _wSocket = ws;
    }

    public async ValueTask DisposeAsync()
    {
        if(_isDisposed) return;
        _isDisposed=true;
        _logger.LogInformation(LibDriver.LogID, "Websocket is disposing: {_url}", _url);
        // The close handshake is attempted only on an open socket. A failure is logged rather than
        // thrown, so the socket is still disposed afterwards.
        if (_wSocket?.State == WebSocketState.Open)
        {
            // Proper closure for a server connection
            try
            {
                await _wSocket.CloseAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None);
            }
            catch (Exception ex)
            {
                _logger.LogError(LibDriver.LogID, ex, "Error closing websocket");
            }
        }

        _slim.Dispose();
        _wSocket?.Dispose();
    }

    /// <summary>
    /// Blocks the caller until the async disposal completes.
    /// </summary>
    public void Dispose() => DisposeAsync().GetAwaiter().GetResult();


    public async ValueTask Connect(CancellationToken token)
    {
        if (_isDisposed) throw new Exception("Transport has been disposed");
        // A fresh client socket is created on each call and stored only after ConnectAsync
        // returns.
        ClientWebSocket wsClient = new ClientWebSocket();
        if (!string.IsNullOrEmpty(_subProtocol)) wsClient.Options.AddSubProtocol(_subProtocol);
        await wsClient.ConnectAsync(new Uri(_url), token);
        _wSocket = wsClient;
        if (_wSocket.State != WebSocketState.Open) throw new Exception();
        _logger.LogDebug(LibDriver.LogID, "Websocket is connected: {_url}", _url);
    }

    public ValueTask<TransportState> IsAlive(CancellationToken token)
    {
        if (_isDisposed) return ValueTask.FromResult(TransportState.Disposed);
        // A null socket falls to the default arm and reports Dead. So do states such as Connecting
        // or CloseSent.
        return _wSocket?.State switch
        {
            WebSocketState.Open => ValueTask.FromResult(TransportState.Alive),
            WebSocketState.Closed=>ValueTask.FromResult(TransportState.ShutDown),
            _ => ValueTask.FromResult(TransportState.Dead)
        };
    }

    public async ValueTask Disconnect(CancellationToken token)
    {
        if (_isDisposed) throw new Exception("Transport has been disposed");
        if (_wSocket == null) throw new Exception("Transport isn't connected");
        await _wSocket.CloseAsync(WebSocketCloseStatus.NormalClosure, null, token);
    }
    
    public async ValueTask<T> Push(T model,int ReceivePackageDelay, CancellationToken token)
    {
        // This 64 KiB buffer is reused for every frame. A 70000-byte reply arrives as chunks of
        // 65536 and 4464 bytes, which are appended to decodedMessage.
        byte[] buffer = new byte[65536];
        if (_isDisposed) throw new Exception("Transport has been disposed");
        if (_wSocket == null) throw new Exception("Transport isn't connected");
        await _slim.WaitAsync(token);
        var decodedMessage = new List<byte>();
        try
        {
            await _wSocket.SendAsync(_converter.Map(model), _messageType, true, token);
            // The value is a delay in milliseconds before reading the reply. This delay is not
            // cancelled by the token.
            if (ReceivePackageDelay is not 0)
                await Task.Delay(ReceivePackageDelay);

            WebSocketReceiveResult result;
            do
            {
                token.ThrowIfCancellationRequested();
                result = await _wSocket.ReceiveAsync(buffer, token);
                // A close frame that carries a real status aborts the exchange, using the peer's
                // description as the message.
                if (result.CloseStatus.HasValue && result.CloseStatus != WebSocketCloseStatus.Empty)
                    throw new Exception(result.CloseStatusDescription);
                // The range copies only the bytes received in this read, not the whole buffer.
                decodedMessage.AddRange(buffer[..result.Count]);
            } while (!result.EndOfMessage || token.IsCancellationRequested);
        }
        finally
        {
            // Releasing in finally keeps a failed send or receive from blocking later Push calls.
            _slim.Release();
        }

        // The reply is converted after the lock has been released.
        return _converter.Map(decodedMessage.ToArray());
    }

    public async ValueTask<T> Push(T model, CancellationToken token)
        => await Push(model, 0, token);

    async ValueTask ITransport<T>.Send(T model, CancellationToken token)
    {
        if (_isDisposed)
            throw new CommunicationException(await IsAlive(token), "Transport has been disposed");
        if (_wSocket == null) throw new CommunicationException(await IsAlive(token), "Socket has not been created");

        await _wSocket.SendAsync(_converter.Map(model), _messageType, true, token);
    }

    async ValueTask<T> ITransport<T>.Receive(CancellationToken token)
    {
        if (_isDisposed) throw new Exception("Transport has been disposed");
        if (_wSocket == null) throw new CommunicationException(await IsAlive(token), "Socket has not been created");

        byte[] buffer = new byte[65536];
        // Receive reads the whole message without the Push semaphore.
        try
        {
            List<byte> data = new List<byte>();
            WebSocketReceiveResult result;
            do
            {
                token.ThrowIfCancellationRequested();
                result = await _wSocket.ReceiveAsync(buffer, token);
                if (result.CloseStatus.HasValue)
                {
                    // A close frame whose status is Empty does not throw, and reading continues.
                    if (result.CloseStatus != WebSocketCloseStatus.Empty)
                    {
                        throw new CommunicationException(await IsAlive(token), "Connection closed by server");
                    }
                }
                data.AddRange(buffer[..result.Count]);
            } while (!result.EndOfMessage);
            return _converter.Map(data.ToArray());
        }
        catch (OperationCanceledException)when(token.IsCancellationRequested)
        {
            throw; // unpredicted cancellation
        }
        catch (Exception ex)
        {
            throw new CommunicationException(await IsAlive(token), $"Transport error: {ex.Message}");
        }
    }

    public ValueTask SetConfiguration(IDictionary<string, object> config, CancellationToken token)
    {
        // Runtime configuration is not supported by this transport, and the same holds for
        // GetConfiguration.
        throw new NotSupportedException();
    }

    public ValueTask<IDictionary<string, object>> GetConfiguration(CancellationToken token)
    {
        throw new NotSupportedException();
    }
}
