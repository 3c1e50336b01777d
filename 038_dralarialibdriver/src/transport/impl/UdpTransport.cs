/*
 * Exchanges datagrams with one endpoint through a UdpClient, converting models with an
 * IDataConverter. Push connects on demand, sends one datagram and waits for one reply while
 * holding _semaphore. Send and Receive act on the client directly. Disconnect swaps in a fresh
 * socket so a later Connect can work again, and runtime configuration is not supported.
 */
using System.Net;
using System.Net.Sockets;
using dralaria.lib.driver.module.transports;
using dralaria.lib.driver.exception;
using Microsoft.Extensions.Logging;

namespace dralaria.lib.driver.transport.impl;

/// <summary>
/// Implementation of ITransport for UDP communications
/// </summary>
internal sealed class UdpTransport<T> : ITransport<T>, IBlockingTransport<T>, IConfigurable
{
	public ILogger Logger { get; }
	
	/// <summary> synchronisation primitive </summary> 
	readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);
	
	/// <summary> UDP-port resource wrapper </summary>
	readonly UdpClient _client = new UdpClient();

	/// <summary> endpoint </summary>
	private readonly IPEndPoint _endpoint;
	
	/// <summary> Converter instance </summary>
	private readonly IDataConverter<T> _dataConverter;
		
	private bool _isDisposed;
	
	/// <summary>Constructor</summary>
	internal UdpTransport(ILogger logger,
		IPEndPoint endPoint,
		IDataConverter<T> dataConverter)
	{
		Logger = logger;
		_endpoint = endPoint;
		_dataConverter = dataConverter;
	}
	
	public void Dispose()
	{
		_isDisposed = true;
		_semaphore?.Dispose();
		if (_client.Client != null) _client.Client.Close();
		_client.Dispose();
	}

	public ValueTask DisposeAsync()
	{
		_isDisposed = true;
		_semaphore?.Dispose();
		_client.Client?.Close();
		_client.Dispose();
		
		return ValueTask.CompletedTask;
	}

	/// <inheritdoc />
	public async ValueTask Connect(CancellationToken token)
	{
		await Task.Yield();
		
		_client.Connect(_endpoint.Address, _endpoint.Port);
	}

	public async ValueTask Disconnect(CancellationToken token)
	{
		await Task.Yield();
		
		var family = _client.Client.AddressFamily;
		_client.Client.Close();
		// A closed socket cannot be connected again, so a new datagram socket of the same address
		// family replaces it for the next Connect.
		_client.Client = new Socket(family, SocketType.Dgram, ProtocolType.Udp);
	}

	/// <inheritdoc />
	public Task<bool> IsAlive(CancellationToken token) => Task.FromResult(_client.Client.Connected);

	ValueTask<TransportState> IBaseTransport.IsAlive(CancellationToken token) =>
		ValueTask.FromResult(_client.Client.Connected ? TransportState.Alive : TransportState.Dead);

	public async ValueTask<T> Push(T model, int ReceivePackageDelay, CancellationToken token)
	{
		await _semaphore.WaitAsync(token);
		try {
		
		// Connects on first use, so callers need not call Connect before Push.
		if (!await IsAlive(token)) await Connect(token);

		async ValueTask<UdpReceiveResult> Send(T model, CancellationToken token)
		{
			await _client.SendAsync(_dataConverter.Map(model), token);

			if (ReceivePackageDelay != 0)
				await Task.Delay(ReceivePackageDelay);
			
			var receiveTask = _client.ReceiveAsync(token).AsTask();
			// Delay(-1) never elapses on its own and finishes only when the token is cancelled.
			// The wait below therefore ends on a reply or on cancellation, with no fixed timeout.
			var timeTask = Task.Delay(-1, token);

			await Task.WhenAny(receiveTask, timeTask);
			// The semaphore is released by the enclosing finally whether a datagram arrived or
			// the token was cancelled.

			if (receiveTask.IsCompleted)
				return receiveTask.Result;

			// Reached when cancellation ended the wait; it is reported with state Alive.
			throw new CommunicationException(TransportState.Alive, "timeout");
		}

		return _dataConverter.Map((await Send(model, token)).Buffer);
		} finally { _semaphore.Release(); }
	}

	public async ValueTask<T> Push(T model, CancellationToken token) => await Push(model, 0, token);

	public async ValueTask<T> Receive(CancellationToken token)
	{
		if (!_client.Client.Connected) 
			throw new Exception("Isn't connected");

		var res = await _client.ReceiveAsync(token);

		return _dataConverter.Map(res.Buffer);
	}

	public async ValueTask Send(T model, CancellationToken token)
	{
		await _client.SendAsync(_dataConverter.Map(model), token);
	}

	/// <summary>
	/// Both configuration methods throw NotSupportedException, so callers must not configure this
	/// transport at runtime.
	/// </summary>
	public ValueTask SetConfiguration(IDictionary<string, object> config, CancellationToken token)
		=> throw new NotSupportedException();
	public ValueTask<IDictionary<string, object>> GetConfiguration(CancellationToken token)
		=> throw new NotSupportedException();
}
