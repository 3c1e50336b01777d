// The panel's framing as the driver 023_Transport writes and parses it: sync 0x55, free buffers, 2,
// message length, the to- and from-headers (cookie, category, box, module), the message, zero padding
// to four bytes and a CRC-32 (polynomial 0x04C11DB7, no reflection, each four bytes fed last first)
// in little-endian order. Messages are protobuf-like: a length-delimited block numbered by the
// message, holding varint and length-delimited fields.
namespace RbcrPanel;

public record Frame(byte Cookie, byte Category, byte Box, byte Module, byte[] Message);

public static class Protocol
{
	public const byte Boot = 0, UnitCategory = 1;

	private static readonly uint[] _table = Enumerable.Range(0, 256).Select(i =>
	{
		var c = (uint)i << 24;
		for (var j = 0; j < 8; j++)
			c = (c & 0x80000000) != 0 ? (c << 1) ^ 0x04C11DB7 : c << 1;
		return c;
	}).ToArray();

	public static uint Crc(IReadOnlyList<byte> data, int count)
	{
		var crc = 0xFFFFFFFF;
		for (var i = 0; i < count; i += 4)
			for (var k = 3; k >= 0; k--)
				crc = (crc << 8) ^ _table[(byte)((crc >> 24) ^ data[i + k])];
		return crc;
	}

	public static byte[] Build(Frame frame)
	{
		var b = new List<byte> { 0x55, 8, 2, (byte)frame.Message.Length };
		for (var h = 0; h < 2; h++)
			b.AddRange([frame.Cookie, frame.Category, frame.Box, frame.Module]);
		b.AddRange(frame.Message);
		while (b.Count % 4 != 0)
			b.Add(0);
		b.AddRange(BitConverter.GetBytes(Crc(b, b.Count)));
		return [.. b];
	}

	/// <summary>Takes whole frames with a good CRC off the front of the buffer; bad bytes are skipped.</summary>
	public static IEnumerable<Frame> Parse(List<byte> buffer)
	{
		while (true)
		{
			var i = buffer.IndexOf(0x55);
			if (i < 0) { buffer.Clear(); yield break; }
			buffer.RemoveRange(0, i);
			if (buffer.Count < 16) yield break;
			var length = buffer[3];
			var full = 16 + (length + 3) / 4 * 4;
			if (buffer.Count < full) yield break;
			if (BitConverter.ToUInt32([.. buffer.GetRange(full - 4, 4)]) != Crc(buffer, full - 4))
			{
				buffer.RemoveAt(0);
				continue;
			}
			var frame = new Frame(buffer[4], buffer[5], buffer[6], buffer[7], [.. buffer.GetRange(12, length)]);
			buffer.RemoveRange(0, full);
			yield return frame;
		}
	}

	public static IEnumerable<byte> Varint(ulong value)
	{
		do
		{
			var b = (byte)(value & 0x7F);
			value >>= 7;
			yield return value != 0 ? (byte)(b | 0x80) : b;
		} while (value != 0);
	}

	public static ulong ReadVarint(IReadOnlyList<byte> data, ref int index)
	{
		ulong value = 0;
		for (var shift = 0; index < data.Count; shift += 7)
		{
			var b = data[index++];
			value |= (ulong)(b & 0x7F) << shift;
			if (b < 0x80) break;
		}
		return value;
	}

	/// <summary>Number and local type bits interleaved: n0-3, t0-3, n4-11, t4-7, n12-23, t8-23.</summary>
	public static ulong UnitId(uint number, uint type) =>
		(number & 0x0F) | (ulong)(type & 0x0F) << 4 | (ulong)((number >> 4) & 0xFF) << 8 | (ulong)((type >> 4) & 0x0F) << 16
		| (ulong)((number >> 12) & 0xFFF) << 20 | (ulong)((type >> 8) & 0xFFFF) << 32;

	public static (uint Number, uint Type) SplitId(ulong id) =>
		((uint)(id & 0x0F | ((id >> 8) & 0xFF) << 4 | ((id >> 20) & 0xFFF) << 12),
		 (uint)((id >> 4) & 0x0F | ((id >> 16) & 0x0F) << 4 | ((id >> 32) & 0xFFFF) << 8));

	public static byte[] Int(int field, long value) => [.. Varint((ulong)field << 3), .. Varint((ulong)value)];
	public static byte[] Bytes(int field, byte[] value) => [.. Varint((ulong)field << 3 | 2), .. Varint((ulong)value.Length), .. value];

	public static byte[] Message(int number, params byte[][] fields)
	{
		byte[] body = [.. fields.SelectMany(f => f)];
		return [.. Varint((ulong)number << 3 | 2), .. Varint((ulong)body.Length), .. body];
	}

	/// <summary>The message number and its fields (the last value of a field that repeats).</summary>
	public static (int Number, Dictionary<int, object> Fields) ReadMessage(IReadOnlyList<byte> data, int index)
	{
		var fields = new Dictionary<int, object>();
		var number = (int)(ReadVarint(data, ref index) >> 3);
		var length = (int)ReadVarint(data, ref index);
		var end = index + length;
		while (index < end && index < data.Count)
		{
			var header = ReadVarint(data, ref index);
			if ((header & 7) == 2)
			{
				var size = (int)ReadVarint(data, ref index);
				fields[(int)(header >> 3)] = data.Skip(index).Take(size).ToArray();
				index += size;
			}
			else
				fields[(int)(header >> 3)] = ReadVarint(data, ref index);
		}
		return (number, fields);
	}
}
