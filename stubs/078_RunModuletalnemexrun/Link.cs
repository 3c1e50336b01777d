// One TCP connection to the controller stand-in. Frames are D9 LEN CMD DATA CRC from the driver and
// 9D LEN CMD DATA CRC back (LEN up to 66, CRC the XOR of the bytes before it); an answer's command has bit 7
// set, or bit 7 clear and an error code (0 bad checksum, 2 no packet yet, 3 bad command, 4 not authorized,
// 9 bad format). Command 6 exchanges four random bytes each way; from then on every frame is AES-128-CBC
// encrypted (PKCS7) under MD5("key" + server + client + MD5(password)), the IV starting at
// MD5("iv" + ...) and after each frame becoming its last cipher block XOR that first IV; command 7 proves
// the password with MD5("" + ...), and a frame that does not decrypt is answered by the plain 9D 00 09 94.
// Command 4 hands over a device packet (03, command, flags, address, data) and command 5 fetches the
// answer (status 90, command, flags, address, data).
using System.Security.Cryptography;
using System.Text;

namespace StrelecPanel;

public sealed class Link(Panel panel, Stream stream, TextWriter? log = null)
{
	private static readonly byte[] _invalidPacket = [0x9D, 0x00, 0x09, 0x94];
	private readonly Aes _aes = Aes.Create();
	private byte[]? _iv0, _iv, _proof;
	private bool _authorized;
	private (byte Command, int Type, byte[] Address, byte[] Data)? _pending;

	public async Task RunAsync(CancellationToken token = default)
	{
		var buffer = new List<byte>();
		var chunk = new byte[1024];
		try
		{
			int read;
			while ((read = await stream.ReadAsync(chunk, token)) > 0)
			{
				buffer.AddRange(chunk.Take(read));
				while (take(buffer) is { } frame)
					await stream.WriteAsync(frame.Command == 0xFF ? _invalidPacket : answer(frame.Command, frame.Data), token);
			}
		}
		catch (Exception ex) when (ex is IOException or OperationCanceledException or ObjectDisposedException) { }
		log?.WriteLine("Driver disconnected");
	}

	/// <summary>One whole frame off the buffer, plain or (once keyed) encrypted; command FF marks one to answer as invalid.</summary>
	private (byte Command, byte[] Data)? take(List<byte> buffer)
	{
		byte[] plain;
		if (_iv == null)
		{
			while (buffer.Count > 0 && buffer[0] != 0xD9)
				buffer.RemoveAt(0);
			if (buffer.Count < 4 || buffer.Count < buffer[1] + 4)
				return null;
			plain = [.. buffer.Take(buffer[1] + 4)];
			buffer.RemoveRange(0, plain.Length);
			if (plain.Take(plain.Length - 1).Aggregate((a, b) => (byte)(a ^ b)) != plain[^1])
				return (0x00, []);
		}
		else
		{
			if (buffer.Count < 16)
				return null;
			var first = _aes.DecryptCbc(buffer.Take(16).ToArray(), _iv, PaddingMode.None);
			int length = (first[1] + 4) / 16 * 16 + 16;
			if (first[0] != 0xD9 || first[1] > 66)
			{
				buffer.Clear();
				return (0xFF, []);
			}
			if (buffer.Count < length)
				return null;
			var cipher = buffer.Take(length).ToArray();
			buffer.RemoveRange(0, length);
			var iv = _iv;
			_iv = xor(cipher[^16..], _iv0!);
			try { plain = _aes.DecryptCbc(cipher, iv, PaddingMode.PKCS7); }
			catch (CryptographicException) { return (0xFF, []); }
		}
		return (plain[2], plain[3..^1]);
	}

	private byte[] answer(byte command, byte[] data)
	{
		switch (command)
		{
			case 0x06 when data.Length == 5:
				var server = RandomNumberGenerator.GetBytes(4);
				byte[] hash(string s) => MD5.HashData([.. Encoding.ASCII.GetBytes(s), .. server, .. data[1..], .. MD5.HashData(Encoding.ASCII.GetBytes(panel.Password))]);
				var frame = build(0x86, [0x01, .. server]);
				_aes.Key = hash("key");
				_iv = _iv0 = hash("iv");
				_proof = hash("");
				return frame;
			case 0x07 when _proof != null:
				_authorized = data.SequenceEqual(_proof);
				log?.WriteLine(_authorized ? "Driver authorized" : "Driver's password proof refused");
				return build((byte)(_authorized ? 0x87 : 0x06), []);
			case 0x04 or 0x05 when !_authorized:
				return build(0x04, []);
			case 0x04 when data.Length >= 5 && data[0] == 0x03:
				int type = data[2] >> 3 & 3, size = type == 3 ? 7 : 2;
				_pending = panel.Handle(data[1], type, data[3..(3 + size)], data[(3 + size)..]) is { } result
					? (data[1], result.Type, result.Address, result.Data) : null;
				return build(0x84, []);
			case 0x05 when _pending is { } pending:
				_pending = null;
				return build(0x85, [0x90, pending.Command, (byte)(pending.Type << 3), .. pending.Address, .. pending.Data]);
			case 0x05:
				return build(0x02, []);
			default:
				return build(command == 0x00 ? (byte)0x00 : (byte)0x03, []);
		}
	}

	private byte[] build(byte command, byte[] data)
	{
		byte[] frame = [0x9D, (byte)data.Length, command, .. data, 0];
		frame[^1] = frame.Take(frame.Length - 1).Aggregate((a, b) => (byte)(a ^ b));
		if (_iv == null)
			return frame;
		var cipher = _aes.EncryptCbc(frame, _iv, PaddingMode.PKCS7);
		_iv = xor(cipher[^16..], _iv0!);
		return cipher;
	}

	private static byte[] xor(byte[] a, byte[] b) => [.. a.Zip(b, (x, y) => (byte)(x ^ y))];
}
