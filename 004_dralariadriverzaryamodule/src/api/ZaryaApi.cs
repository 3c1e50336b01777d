/*
 * Drives a Zarya controller over HTTP: status is read as JSON and configuration as XML through the
 * HttpClient, change events come from a transport, and commands go out as signed raw POST requests
 * through a caller-supplied blocking command stream. Each command body is JSON, signed with
 * HMAC-SHA1 under a PBKDF2 key derived from the key and decoded salt, and the reply's status line
 * is reduced to Accepted or BadRequest. GetEvents pings the controller every five seconds while
 * yielding events and ends with a TimeoutException once pinging stops. Actions pass through a
 * bounded in-memory channel, and Dispose closes that channel, the client and the transport. The
 * nested converters split length-prefixed event frames into SystemChanged objects and map command
 * text to and from ISO-8859-1 bytes.
 */
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Channels;
using System.Xml.Serialization;

using dralaria.driver.zarya.module.api.model;
using dralaria.driver.zarya.module.tree;
using dralaria.lib.driver.transport;

using Microsoft.AspNetCore.Cryptography.KeyDerivation;
using Microsoft.Extensions.Logging;

using SimpleBase;

namespace dralaria.driver.zarya.module.api;

public sealed class ZaryaApi : IZaryaApi
{
	private readonly HttpClient _client;
	private readonly ILogger _logger;
	private readonly ITransport<IEnumerable<SystemChanged>> _transport;

	private readonly byte[] _salt;
	private readonly string _key;

	private bool _isDisposed;

    /// <summary>
    /// Holds at most 200 queued actions; once it is full, WriteAsync waits until a reader takes
    /// one.
    /// </summary>
    private readonly Channel<ZaryaAction> _actionBuffer = Channel.CreateBounded<ZaryaAction>(200);
	private readonly Encoding _encoder = Encoding.GetEncoding("iso-8859-1");

	private ZaryaApi(HttpClient client, ILogger<IZaryaApi> logger, ITransport<IEnumerable<SystemChanged>> transport, string key, string salt)
	{
		_client = client;
		_logger = logger;
		_transport = transport;
		_key = key;
		// The salt arrives as Crockford Base32, and hyphens are stripped before decoding.
		_salt = Base32.Crockford.Decode(salt.Replace("-", "")).ToArray();
	}

	public static IZaryaApi Construct(HttpClient client, ILogger<IZaryaApi> logger, ITransport<IEnumerable<SystemChanged>> transport, string key, string salt) => new ZaryaApi(client, logger, transport, key, salt);

	public static IDataConverter<IEnumerable<SystemChanged>> GetDataConverter(ILogger logger) => new DataConverter(logger);

	public static IDataConverter<string> GetCmndConverter(ILogger logger) => new BaseConverter(logger);

	public async ValueTask<ZaryaStates?> GetStates(CancellationToken token)
	{
		using var responce = await _client.GetAsync("status.cgi", token);
		var stringContent = await responce.Content.ReadAsStringAsync(token);
		_logger.LogTrace(112, "Zarya status: {0}", stringContent);
		return JsonSerializer.Deserialize<ZaryaStates>(stringContent);
	}

	public async ValueTask<ZaryaConfiguration?> GetConfiguration(CancellationToken token)
	{
		using var responce = await _client.GetAsync("config.cgi", token);
		var serializer = new XmlSerializer(typeof(ZaryaConfiguration));
		var stringContent = await responce.Content.ReadAsStringAsync(token);
		_logger.LogTrace(112, "Zarya config: {0}", stringContent);

		// The text read above is only logged; the object is deserialized from a separate read of
		// the content stream.
		return (ZaryaConfiguration?)serializer.Deserialize(await responce.Content.ReadAsStreamAsync(token));
    }

	public async IAsyncEnumerable<SystemChanged> GetEvents(IBlockingTransport<string> cmndStream, [EnumeratorCancellation] CancellationToken token)
	{
		var keepAliveToken = CancellationTokenSource.CreateLinkedTokenSource(token);

		// This keep-alive task is started without being awaited. A thrown exception, such as a
		// transport failure, cancels the linked source and ends the event loop below. A BadRequest
		// result does not throw, so it keeps the loop going.
		new Task(async () =>
		{
			try
			{
				while (!token.IsCancellationRequested)
				{
					await TestConnection(cmndStream, token);
					// The delay does not take the token, so cancellation can be noticed up to five
					// seconds late.
					await Task.Delay(5000);
				}
				keepAliveToken.Cancel();
			}
			catch
			{
				keepAliveToken.Cancel();
			}
		}).Start();

		while (!keepAliveToken.IsCancellationRequested)
		{
			// Each received batch is flattened into single events.
			var data = await _transport.Receive(keepAliveToken.Token);
			foreach(var item in data)
				yield return item;
		}
		// Once the loop has ended, this throw is reached whether the ping failed or the caller
		// cancelled.
		if (keepAliveToken.IsCancellationRequested)
			throw new TimeoutException("Connection Timeout");
	}

    public async ValueTask<HttpStatusCode> TestConnection(IBlockingTransport<string> cmndStream, CancellationToken token)
	{
		// Test commands are signed for /test.cgi, and every other command uses the default
		// /actions.cgi.
		var cmnd = new Command("test", 0, 0, 0);
        return getStatusCode(await cmndStream.Push(getContent(cmnd, "/test.cgi"), token));
	}

    /// <summary>
    /// Single-lantern commands pass 3 and group commands pass 4. All of them pass 5, with the Lamp
    /// value as the last field.
    /// </summary>
    public async ValueTask<HttpStatusCode> LanternOff(int id, IBlockingTransport<string> cmndStream, CancellationToken token)
    {
		var cmnd = new CommandEx("action", id, 3, 5, Lamp.LAMP_OFF);
		return getStatusCode(await cmndStream.Push(getContent(cmnd), token));
    }

    public async ValueTask<HttpStatusCode> LanternDuty(int id, IBlockingTransport<string> cmndStream, CancellationToken token)
    {
		var cmnd = new CommandEx("action", id, 3, 5, Lamp.LAMP_REGULAR);
		return getStatusCode(await cmndStream.Push(getContent(cmnd), token));
    }

    public async ValueTask<HttpStatusCode> LanternAlarm(int id, IBlockingTransport<string> cmndStream, CancellationToken token)
    {
		var cmnd = new CommandEx("action", id, 3, 5, Lamp.LAMP_ALARMED);
		return getStatusCode(await cmndStream.Push(getContent(cmnd), token));
    }

    public async ValueTask<HttpStatusCode> LanternGroupOff(int id, IBlockingTransport<string> cmndStream, CancellationToken token)
    {
		var cmnd = new CommandEx("action", id, 4, 5, Lamp.LAMP_OFF);
		return getStatusCode(await cmndStream.Push(getContent(cmnd), token));
    }

    public async ValueTask<HttpStatusCode> LanternGroupDuty(int id, IBlockingTransport<string> cmndStream, CancellationToken token)
    {
		var cmnd = new CommandEx("action", id, 4, 5, Lamp.LAMP_REGULAR);
		return getStatusCode(await cmndStream.Push(getContent(cmnd), token));
    }

    public async ValueTask<HttpStatusCode> LanternGroupAlarm(int id, IBlockingTransport<string> cmndStream, CancellationToken token)
    {
		var cmnd = new CommandEx("action", id, 4, 5, Lamp.LAMP_ALARMED);
		return getStatusCode(await cmndStream.Push(getContent(cmnd), token));
    }

    /// <summary>
    /// The light sensor uses 12 with 30 or 31, and the relay uses 8 with 20 or 21.
    /// </summary>
    public async ValueTask<HttpStatusCode> EnableLightSensor(int id, IBlockingTransport<string> cmndStream, CancellationToken token)
    {
		var cmnd = new CommandEx("action", id, 12, 5, 30);
		return getStatusCode(await cmndStream.Push(getContent(cmnd), token));
    }

    public async ValueTask<HttpStatusCode> DisableLightSensor(int id, IBlockingTransport<string> cmndStream, CancellationToken token)
    {
		var cmnd = new CommandEx("action", id, 12, 5, 31);
		return getStatusCode(await cmndStream.Push(getContent(cmnd), token));
    }

    public async ValueTask<HttpStatusCode> EnableRelay(int id, IBlockingTransport<string> cmndStream, CancellationToken token)
    {
		var cmnd = new CommandEx("action", id, 8, 5, 20);
		return getStatusCode(await cmndStream.Push(getContent(cmnd), token));
    }

    public async ValueTask<HttpStatusCode> DisableRelay(int id, IBlockingTransport<string> cmndStream, CancellationToken token)
    {
		var cmnd = new CommandEx("action", id, 8, 5, 21);
		return getStatusCode(await cmndStream.Push(getContent(cmnd), token));
    }

	private string getContent<T>(T command, string action = "/actions.cgi")
	{
		var buffer = new StringBuilder();
		// This one second-precision UTC stamp is both signed and sent as X-Created, so the two
		// stay identical.
		var now = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ", System.Globalization.CultureInfo.InvariantCulture);
		var json = JsonSerializer.Serialize(command);
		// The signed text is the timestamp, "POST", the path and the JSON joined with no
		// separators, for example <now>POST/actions.cgi{...}.
		buffer.Append(now).Append("POST").Append(action).Append(json);
		var normalizedString = _encoder.GetBytes(buffer.ToString());
		// The key is derived again on every command: 8192 PBKDF2 iterations produce a 20-byte key.
		var key = KeyDerivation.Pbkdf2(_key, _salt, KeyDerivationPrf.HMACSHA1, 8192, 20);
		
		Span<byte> result = stackalloc byte[512];
		// HMAC-SHA1 writes 20 bytes into the 512-byte span, so lenght is 20 and the hex digest is
		// 40 characters.
		System.Security.Cryptography.HMACSHA1.TryHashData(key, normalizedString, result, out var lenght);
		
		var hash = Base16.LowerCase.Encode(result[0..lenght]);

		// Content-Length counts characters, which equals the byte count only under a
		// one-byte-per-character encoding such as ISO-8859-1.
		var content = $"POST {action} HTTP/1.1\r\n" +
			$"Host:{_client.BaseAddress!.Authority}\r\n" +
			$"Content-Type: text/plain; charset=ISO-8859-1\r\n" +
			$"X-Created: {now}\r\n" +
			$"X-Digest-Auth: {hash}\r\n" +
			$"Content-Length: {json.Length}\r\n" +
			$"\r\n" + json;

		return content;
	}

	private static HttpStatusCode getStatusCode(string result)
    {
		// A status line of 202 counts as accepted. Every other reply maps to BadRequest.
		var regex = Regex.Match(result, @"^HTTP/\S+ 202\b");
		if (!regex.Success)
			return HttpStatusCode.BadRequest;
		return HttpStatusCode.Accepted;
    }

	public void Dispose()
	{
		// The flag makes repeated calls do nothing. Completing the writer lets ReadAllAsync
		// readers drain the queued actions and then finish.
		if (!_isDisposed)
		{
			_isDisposed = true;
			_actionBuffer.Writer.Complete();
			_client.Dispose();
			_transport.Disconnect(CancellationToken.None);
			_transport.Dispose();
		}
	}

    public ValueTask AddAction(ZaryaAction action)
	{
		// Actions added after disposal are dropped silently, without writing to the completed
		// channel.
		if (_isDisposed)
			return ValueTask.CompletedTask;

		return _actionBuffer.Writer.WriteAsync(action);
	}

	public IAsyncEnumerable<ZaryaAction> GetAction(CancellationToken token)
	{
		// Each queued action goes to only one reader, even when several enumerations run at once.
		return _actionBuffer.Reader.ReadAllAsync(token);
	}

    /// <summary>
    /// Keeps a partial frame and its expected length between Map calls. A frame is a 4-byte
    /// big-endian length followed by that many bytes of JSON.
    /// </summary>
    internal class DataConverter : IDataConverter<IEnumerable<SystemChanged>>
	{
        private readonly ILogger _logger;

        private int _expectedLength;
		private readonly Encoding _encoder = Encoding.GetEncoding("iso-8859-1");

		private byte[] _buffer = [];

		public DataConverter(ILogger logger)
        {
			_logger = logger;
        }

        public IEnumerable<SystemChanged> Map(byte[] data)
		{
			if (!data.Any())
				yield break;
            _logger.LogTrace(112, "Zarya change: {0}", _encoder.GetString(data));
            _buffer = [.. _buffer, .. data];
			while (_buffer.Length >= 4)
			{
				if (_expectedLength == 0)
				{
					// The four bytes become hex digits and are parsed as an int. For example, 00
					// 00 00 1A gives "0000001A", which is 26. A first byte of 80 or more parses as
					// negative.
					var length = BitConverter.ToString(_buffer[..4]).Replace("-", "");
					var expectedLength = int.Parse(length, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture);
					if (expectedLength < 0 || expectedLength > Array.MaxLength - 4)
					{
						// The buffer is cleared before throwing, so the next call starts from
						// fresh bytes.
						_buffer = [];
						throw new InvalidDataException($"Invalid frame length: {expectedLength}");
					}
					if (expectedLength == 0)
					{
						// A zero-length frame carries no body and is skipped.
						_buffer = _buffer[4..];
						continue;
					}
					_expectedLength = expectedLength;
				}

				// Until the whole body has arrived, the loop stops and keeps both the buffer and
				// the expected length for the next call.
				if (_expectedLength > 0 && _buffer.Length - 4 >= _expectedLength)
				{
					// For example, with 30 buffered bytes and a 20-byte body, leftLength is 6. The
					// body is [4..24], and the last 6 bytes stay buffered. When leftLength is 0,
					// [^0..] leaves the buffer empty.
					var leftLength = _buffer.Length - _expectedLength - 4;
					// A body of JSON null yields null despite the null-forgiving operator.
					yield return JsonSerializer.Deserialize<SystemChanged>(_encoder.GetString(_buffer[4..^leftLength]))!;
					_buffer = _buffer[^leftLength..];
					_expectedLength = 0;
				}
				else
					break;
			}
		}

        /// <summary>
        /// Events only flow inbound, so encoding them is refused.
        /// </summary>
        public byte[] Map(IEnumerable<SystemChanged> data) => throw new NotSupportedException();
    }

	/// <summary>
	/// Converts commands both ways as ISO-8859-1 and logs each direction with the same message.
	/// </summary>
	internal class BaseConverter : IDataConverter<string>
    {
        private readonly ILogger _logger;
        private readonly Encoding _encoder = Encoding.GetEncoding("iso-8859-1");
		public BaseConverter(ILogger logger)
        {
			_logger = logger;
        }

        public byte[] Map(string data)
        {
            _logger.LogTrace(112, "Zarya command: {0}", data);
            return _encoder.GetBytes(data);
        }

        public string Map(byte[] data)
        {
            _logger.LogTrace(112, "Zarya command: {0}", _encoder.GetString(data));
            return _encoder.GetString(data);
        }
    }
}
