/*
 * Asynchronous request to open one direction of an access point. It is serialized as request type
 * 2, the access point id, a one-byte direction and a trailing zero int, 13 bytes in all.
 */
namespace RunModule
{
	using System.Collections.Generic;

	using RunModule.BitUtils;
	using RunModule.DeviceProtocol;

	internal sealed class PktOpenDirectionRequest : ISerializable<IEnumerable<byte>>
	{
		private const int REQTYPE = 2;

		internal const byte CMND = 0x7a;

		private int _apId;
		private byte _direction;

		public PacketType Type
		{
			get { return PacketType.Async; }
		}
		public byte Command
		{
			get { return CMND; }
		}
		public int Lenght
		{
			get { return 4/*int*/ + 4 /*int*/ + 1/*byte*/ + 4 /*dw0*/; }
		}

		internal PktOpenDirectionRequest(int apId, byte direction)
		{
			_apId = apId;
			_direction = direction;
		}

		public IEnumerable<byte> Serialize()
		{
			var list = new List<byte>(ProtocolUtils.ToByteArray(REQTYPE));
			list.AddRange(ProtocolUtils.ToByteArray(_apId));
			list.Add(_direction);
			// This zero int fills the last field, the one counted as dw0 in Lenght.
			list.AddRange(ProtocolUtils.ToByteArray(0));

			return list;
		}
	}
}
