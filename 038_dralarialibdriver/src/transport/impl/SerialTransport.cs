/*
 * Drives a device over a serial port. Models are turned into bytes by an IDataConverter and
 * written to the port's BaseStream, and replies are read back and converted into models the same
 * way. Connect must open the port before Send, Receive or Push can do anything. SetConfiguration
 * can change the baud rate and set a terminator byte that Push uses to tell where a reply ends.
 * Push does one request and its reply under _semaphore, so concurrent Push calls run one at a
 * time, and both Receive and Push read through the single 1024-byte _memoryBuffer before copying
 * the bytes out.
 */
using System.IO.Ports;
using dralaria.lib.driver.module.consts;
using dralaria.lib.driver.module.transports;
using dralaria.lib.driver.utility;
using Microsoft.Extensions.Logging;

namespace dralaria.lib.driver.transport.impl;

using Local = LibDriver;

internal sealed class SerialTransport<T> : ITransport<T>, IBlockingTransport<T>, IConfigurable
{
    /// <summary> Port resource </summary>
    readonly SerialPort _serialPort = new SerialPort();

    /// <summary> lock object </summary>
    readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);

    /// <summary>
    /// Set by Dispose and DisposeAsync so that a second call skips releasing the semaphore and port
    /// again.
    /// </summary>
    bool _isDisposed;

    /// <summary> Memory buffer </summary>
    readonly Memory<byte> _memoryBuffer;

    /// <summary> data acknowledgment terminator </summary>
    private byte? _terminator;

    /// <summary>
    /// Maps both ways: a model to bytes before writing, and bytes to a model after reading. The
    /// mapping of an empty array is what Push returns on a lock timeout or on cancellation.
    /// </summary>
    private readonly IDataConverter<T> _dataConverter;

    /// <summary> Serial port name </summary>
    internal string PortName => _serialPort.PortName;

    private ILogger _logger { get; }
    /// <summary>
    /// The port is only configured here, not opened; Connect opens it.
    /// </summary>
    internal SerialTransport(ILogger logger,
        string port, 
        int speed,
        IDataConverter<T> dataConverter)
    {
        _logger = logger;
        _serialPort = new SerialPort(port, speed);
        _dataConverter = dataConverter;
        // Fixed 1024-byte read buffer, so a single read returns at most 1024 bytes.
        _memoryBuffer = new byte[1024];
    }

    public void Dispose()
    {
        if (!_isDisposed)
        {
            _semaphore?.Dispose();

            // Dispose the SerialPort object to release the COM port
            _serialPort.Close();
        }

        _isDisposed = true;
    }

    /// <summary>
    /// Reports only whether the port is open, not whether the device answers.
    /// </summary>
    public Task<bool> IsAlive(CancellationToken token) => Task.FromResult(_serialPort.IsOpen);

    public async ValueTask SetConfiguration(IDictionary<string, object> config, CancellationToken token)
    {
        await Task.Yield();

        // BAUD_RATE is required, since a missing key makes the indexer throw. A value whose
        // ToString is not an Int32, such as "fast", raises ArgumentException.
        if (!Int32.TryParse(config["BAUD_RATE"].ToString(), out var speed))
            throw new ArgumentException("Parameter can be Int32", "BAUD_RATE");

        _serialPort.BaudRate = speed;
        // Drops bytes already received at the old speed so they are not read as part of the next
        // reply. SerialPort throws here if the port is not open, so configure after Connect.
        _serialPort.DiscardInBuffer();
           
        // TERMINATOR is optional. Convert.ToByte throws for values outside 0–255, and once set the
        // terminator stays set for later Push calls.
        if (config.TryGetValue("TERMINATOR", out var term))
            _terminator = Convert.ToByte(term);
    }

    public async ValueTask<IDictionary<string, object>> GetConfiguration(CancellationToken token)
    {
        await Task.Yield();
        return new Dictionary<string, object>
        {
            { "BAUD_RATE", _serialPort.BaudRate }
        };
    }

    /// <summary>
    /// Writes raw bytes unchanged, without the converter, trace logging or the semaphore.
    /// </summary>
    public async Task Send(byte[] data, CancellationToken token)
    {
        await _serialPort.BaseStream.WriteAsync(data, token);
    }

    public Task ShutDown(CancellationToken token)
    {
        if (_serialPort.IsOpen) _serialPort.Close();
            
        return Task.CompletedTask;
    }

    public async ValueTask Send(T model, CancellationToken token)
    {
        Memory<byte> data = _dataConverter.Map(model);

        //Convert the data to hex and log it
        if (_logger.IsEnabled(LogLevel.Trace))
        {
            // Each byte is logged as two hex digits with a leading space, so bytes 0x01 and 0xAB
            // log as " 01 AB".
            string sendBuffer = "";
            
            for (int i = 0; i < data.Length; i++)
                sendBuffer = $"{sendBuffer} {data.Span[i]:X2}";

            _logger.LogTrace(Local.LogID, "Serial port {PortName} send: ====> {sentData}", PortName, sendBuffer);
        }
        
        await _serialPort.BaseStream.WriteAsync(data, token);
    }

    public async ValueTask<T> Receive(CancellationToken token)
    {
        if (!_serialPort.IsOpen)
            throw new Exception("Isn't connected");

        // Returns with whatever bytes have arrived, so one call may yield part of a device message
        // or several messages run together.
        int bytesRead = await _serialPort.BaseStream.ReadAsync(_memoryBuffer, token);

        if (_logger.IsEnabled(LogLevel.Trace))
        {
            string readBuffer = "";
            for (int i = 0; i < bytesRead; i++)
                readBuffer = $"{readBuffer} {_memoryBuffer.Span[i]:X2}";
            
            _logger.LogTrace(Local.LogID, "Serial port {PortName} received: <==== {receivedData}", PortName, readBuffer);
        }

        // Copies the read bytes out of the shared buffer before mapping, so the result does not
        // change when the buffer is reused.
        return _dataConverter.Map(_memoryBuffer[..bytesRead].ToArray());
    }

    public ValueTask Connect(CancellationToken token)
    {
        _serialPort.Open();
        
        _logger.LogInformation(Local.LogID, "Serial port {PortName} has been opened", PortName);
            
        return ValueTask.CompletedTask;
    }

    /// <summary>
    /// Explicit interface form of IsAlive that maps the same open flag to Alive or Dead.
    /// </summary>
    ValueTask<TransportState> IBaseTransport.IsAlive(CancellationToken token) =>
        ValueTask.FromResult(_serialPort.IsOpen ? TransportState.Alive : TransportState.Dead);

    public async ValueTask Disconnect(CancellationToken token)
    {
        await Task.Yield();
        
        _serialPort.Close(); //Close the serial port
        
        _logger.LogInformation(Local.LogID, "Serial port {PortName} has been closed", PortName);
    }

    /// <summary>
    /// Unlike Dispose, this also disposes the SerialPort after closing it.
    /// </summary>
    public ValueTask DisposeAsync()
    {
        if (!_isDisposed)
        {
            _semaphore.Dispose();
            _serialPort.Close();
            _serialPort.Dispose();
        }

        _isDisposed = true;

        return ValueTask.CompletedTask;
    }

    /// <summary>
    /// Writes the request, optionally waits ReceivePacketDelay milliseconds, then polls every 50 ms
    /// until bytes arrive or the token is cancelled.
    /// </summary>
    public async ValueTask<T> Push(T model, int ReceivePacketDelay, CancellationToken token)
    {
        var traceId = Guid.NewGuid();
        _logger.LogTrace(Local.LogID, "|{id}| Push session started", traceId);

        // Waits at most 60 seconds for another Push to finish, and this wait ignores the token. On
        // timeout the caller gets the converter's mapping of an empty array instead of an
        // exception.
        if (!await _semaphore.WaitAsync(TimeSpan.FromSeconds(60)))
        {
            _logger.LogWarning(Local.LogID, "|{id}| Access to port has been blocked", traceId);
            return _dataConverter.Map(Array.Empty<byte>());
        }

        using IDisposable defer = Defer.Make(() => _semaphore.Release());
            
        var dataBuffer = _dataConverter.Map(model);

        //Convert the sending data to hex and log it
        if (_logger.IsEnabled(LogLevel.Trace))
        {
            string sendBuffer = "";
            
            for (int i = 0; i < dataBuffer.Length; i++)
                sendBuffer = $"{sendBuffer} {dataBuffer[i]:X2}";

            _logger.LogTrace(Local.LogID, "|{id}| Serial port {PortName} send: ====> {sentData}", traceId, PortName, sendBuffer);
        }
        
        await _serialPort.BaseStream.WriteAsync(dataBuffer, token);

        // A value of 0 skips the wait. Otherwise it is milliseconds for Task.Delay, and cancelling
        // the token during it throws TaskCanceledException.
        if (ReceivePacketDelay != 0)
            await Task.Delay(ReceivePacketDelay, token);

        //To accommodate data with unspecified packet lengths
        List<byte> responseBuffer = new List<byte>();

        // The token is checked once per pass, and passes are spaced by an uncancellable 50 ms
        // delay. Leaving the loop through cancellation returns the empty-array mapping rather than
        // throwing.
        while (!token.IsCancellationRequested)
        {
            if (_serialPort.BytesToRead > 0)
            {
                var dataAvailable = _serialPort.BytesToRead;
                
                _logger.LogTrace(Local.LogID, "|{id}| Serial port has data: {dataAvailable}", traceId, dataAvailable);

                var bytesRead = await _serialPort.BaseStream.ReadAsync(_memoryBuffer, token);
                var readBuffer = _memoryBuffer[..bytesRead].ToArray();
            
                //If a terminator has been set, we don't know the size of the received data
                if (_terminator.HasValue)
                {
                    //Find the terminator
                    for (var i = 0; i < readBuffer.Length; i++)
                    {
                        responseBuffer.Add(readBuffer[i]);
                        // The terminator itself is kept as the last byte of the reply, and bytes
                        // after it in the same read are not added. For example, with terminator
                        // 0x0D, reads [41 42] then [43 0D 44] return [41 42 43 0D].
                        if (readBuffer[i] == _terminator.Value)
                        {
                            if (_logger.IsEnabled(LogLevel.Trace))
                            {
                                var convertstr = string.Join(" ", responseBuffer.Select(b => b.ToString("X2")));
                                _logger.LogTrace(Local.LogID, "|{id}| Serial port {PortName} received by terminator: <==== {receivedData}", 
                                    traceId, PortName, convertstr);
                            }
                            
                            return _dataConverter.Map(responseBuffer.ToArray());
                        }
                    }
                }
                else
                {
                    if (_logger.IsEnabled(LogLevel.Trace))
                    {
                        var convertstr = string.Join(" ", readBuffer.Select(b => b.ToString("X2")));
                        _logger.LogTrace(Local.LogID, "|{id}| Serial port {PortName} received: <==== {receivedData}", 
                            traceId, PortName, convertstr);
                    }
                    
                    // Without a terminator, the first chunk read is treated as the whole reply,
                    // however short.
                    return _dataConverter.Map(readBuffer);
                }
            }

            //Wait 50ms
            await Task.Delay(50, CancellationToken.None);
        }
        
        _logger.LogTrace(Local.LogID, "|{id}| Push session failed finished", traceId);
        
        return _dataConverter.Map(Array.Empty<byte>());
    }

    /// <summary>
    /// Same as Push with no delay before polling starts.
    /// </summary>
    public async ValueTask<T> Push(T model, CancellationToken token) => await Push(model, 0, token);
}
