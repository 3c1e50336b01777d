/*
 * Talks to one TCP endpoint through a TcpClient, converting models to bytes and back with an
 * IDataConverter. Connect must run first, since every I/O method goes through the client's stream.
 * Push performs one request-reply exchange under _semaphore, and Send(byte[]) also takes the
 * semaphore, while Send(T) and Receive do not. SetConfiguration can resize the socket buffers and
 * set a terminator byte. With a terminator, Push gathers chunks until that byte appears or about
 * two seconds pass; without one, it returns the first read.
 */
using System.Net;
using System.Net.Sockets;
using dralaria.lib.driver.module.consts;
using dralaria.lib.driver.module.transports;
using Microsoft.Extensions.Logging;

namespace dralaria.lib.driver.transport.impl;

    /// <summary>
    /// Implementation of ITransport for TCP communications
    /// </summary>
    internal sealed class TcpTransport<T> : ITransport<T>, IBlockingTransport<T>, IConfigurable
    {
        public ILogger Logger { get; }
        
        /// <summary> synchronisation primitive </summary> 
        readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);
        
        /// <summary> TCP-port resource wrapper </summary>
        readonly TcpClient _client = new TcpClient {ReceiveBufferSize = 8192, SendBufferSize = 8192};
        
        /// <summary> data acknowledgment terminator </summary>
        private byte? _terminator;

        /// <summary> endpoint </summary>
        private readonly IPEndPoint _endpoint;

        /// <summary> Converter instance </summary>
        private readonly IDataConverter<T> _dataConverter;
        
        private bool _isDisposed;
        
        /// <summary>Constructor</summary>
        internal TcpTransport(ILogger logger,
            IPEndPoint endPoint,
            IDataConverter<T> dataConverter)
        {
            Logger = logger;
            _endpoint = endPoint;
            _dataConverter = dataConverter;
        }
        
        /// <summary>
        /// Closes the underlying socket directly but does not dispose the TcpClient; DisposeAsync
        /// does that.
        /// </summary>
        public void Dispose()
        {
            _isDisposed = true;
            _semaphore?.Dispose();
            _client.Client?.Close();
        }

        /// <inheritdoc />
        public Task<bool> IsAlive(CancellationToken token) => Task.FromResult(_client.Connected);

        /// <inheritdoc />
        public async Task Send(byte[] data, CancellationToken token)
        {
            // Waits up to 40 seconds for the semaphore, for example while a Push waits on a reply,
            // and throws TimeoutException if it is still held. A cancelled token ends the wait
            // early.
            if (_semaphore != null)
                if (!await _semaphore.WaitAsync(TimeSpan.FromSeconds(40), token))
                    throw new TimeoutException();
            
            try
            {
                await _client.GetStream().WriteAsync(data, token);
            }
            finally
            {
                _semaphore?.Release();
            }
        }

        /// <inheritdoc />
        public Task ShutDown(CancellationToken token)
        {
            _client.Close();

            return Task.FromResult(0);
        }

        /// <summary>
        /// Writes the converted model directly, with no lock and no read of a reply.
        /// </summary>
        public async ValueTask Send(T model, CancellationToken token)
        {
            await _client.GetStream().WriteAsync(_dataConverter.Map(model), token);
        }

        public async ValueTask<T> Receive(CancellationToken token)
        {
            if (!_client.Connected) 
                throw new Exception("Isn't connected");
            
            // Allocates a fresh buffer of ReceiveBufferSize (8192 unless BUFFER_SIZE changed it)
            // on each call. A read returning 0 means the peer closed, and the result is the
            // mapping of an empty array.
            var buffer = new Memory<byte>(new byte[_client.ReceiveBufferSize]);
            
            var bytesRead = await _client.GetStream().ReadAsync(buffer, token);

            return _dataConverter.Map(buffer[..bytesRead].ToArray());
        }

        /// <summary>
        /// ConnectAsync is called without the token, so cancellation does not stop a pending
        /// connect.
        /// </summary>
        public async ValueTask Connect(CancellationToken token) 
            => await _client.ConnectAsync(_endpoint.Address, _endpoint.Port);

        ValueTask<TransportState> IBaseTransport.IsAlive(CancellationToken token) =>
            ValueTask.FromResult(_client.Connected ? TransportState.Alive : TransportState.Dead);

        public async ValueTask Disconnect(CancellationToken token)
        {
            await Task.Yield();
            // Disconnect(true) keeps the socket reusable for a later connect.
            _client.GetStream().Socket.Disconnect(true);
        }

        public ValueTask DisposeAsync()
        {
            _isDisposed = true;
            _client.Dispose();
            
            return ValueTask.CompletedTask;
        }

        /// <summary>
        /// The released flag records that the normal path already called Release. The finally block
        /// then releases only when an exception left the flag unset, so the semaphore is never
        /// released twice.
        /// </summary>
        public async ValueTask<T> Push(T model, int ReceivePackageDelay, CancellationToken token)
        {
            await _semaphore.WaitAsync(token);
            var released = false;
            try
            {
            
            //Sending data
            await _client.GetStream().WriteAsync(_dataConverter.Map(model), token);
            
            // Delay in milliseconds before reading; this delay is not cancelled by the token.
            if (ReceivePackageDelay != 0)
                await Task.Delay(ReceivePackageDelay);

            //If a terminator has been set, we don't know the size of the received data
            if (_terminator.HasValue)
            {
                //To accommodate data with unspecified packet lengths
                List<byte> responseBuffer = new List<byte>();
                
                //Allocate a buffer of the required size
                byte[] termbuf = new byte[_client.ReceiveBufferSize];

                //To avoid an endless loop, set a maximum of 2000ms
                for (int i = 0; i < 40 && !token.IsCancellationRequested; i++)
                {
                    // Reads only when DataAvailable. The reply is complete as soon as the
                    // terminator appears anywhere in the bytes gathered so far, and bytes after it
                    // in that chunk are kept. If it never arrives, 40 passes of 50 ms end the loop
                    // and the partial, possibly empty, buffer is returned.
                    if (_client.GetStream().DataAvailable)
                    {
                        int bytesRead = await _client.GetStream().ReadAsync(termbuf, token);

                        responseBuffer.AddRange(termbuf[..bytesRead]);

                        if (responseBuffer.Contains(_terminator.Value))
                            break;
                    }

                    await Task.Delay(50, CancellationToken.None);
                }
                
                released = true;
                _semaphore.Release();

                return _dataConverter.Map(responseBuffer.ToArray());
            }
            else
            {
                //We read as much data as the buffer can hold
                byte[] buf = new byte[_client.SendBufferSize]; 

                //Reading Response
                int bytesRead = await _client.GetStream().ReadAsync(buf, token);

                released = true;
                _semaphore.Release();
                
                // One read of up to SendBufferSize bytes is taken as the whole reply. For example,
                // with BUFFER_SIZE 512, a 600-byte reply is cut at 512 bytes.
                return _dataConverter.Map(buf[..bytesRead]
                    .ToArray());
            }
            }
            finally
            {
                if (!released)
                    _semaphore.Release();
            }
        }
        
        public async ValueTask<T> Push(T model, CancellationToken token) => await Push(model, 0, token);

        /// <summary>
        /// Keys other than BUFFER_SIZE and TERMINATOR are ignored, and an empty dictionary changes
        /// nothing.
        /// </summary>
        public async ValueTask SetConfiguration(IDictionary<string, object> config, CancellationToken token)
        {
            await Task.Yield();
            
            //Checking the availability of the parameters, 
            //and the correctness of their input, 
            //then forming the necessary "structure"
            foreach (var param in config.Keys)
            {
                switch (param)
                {
                    case "BUFFER_SIZE":
                        if (!Int32.TryParse(config["BUFFER_SIZE"].ToString(), out var bufferSize))
                            throw new ArgumentException("Parameter should be Int32", "BUFFER_SIZE");
                        
                        // One value sets both socket buffer sizes, which also sizes the read
                        // buffers of Receive and Push.
                        _client.ReceiveBufferSize = _client.SendBufferSize = bufferSize;
                        break;
                    case "TERMINATOR":
                        // Convert.ToByte throws for values outside 0–255.
                        _terminator = Convert.ToByte(config[param]);
                        break;
					default:
						break;
				}
            }
        }

        /// <summary>
        /// Reports only the receive buffer size; the terminator is not returned.
        /// </summary>
        public async ValueTask<IDictionary<string, object>> GetConfiguration(CancellationToken token)
        {
            await Task.Yield();
            
            return new Dictionary<string, object>
            {
                { "BUFFER_SIZE", _client.ReceiveBufferSize }
            };
        }
    }
