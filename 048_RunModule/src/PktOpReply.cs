/*
 * Asynchronous notice that an operation on a device has finished: an 8-byte payload of the device
 * id followed by the result code, matching Lenght.
 */
namespace RunModule
{
	using System.Collections.Generic;
	using RunModule.BitUtils;
	using RunModule.DeviceProtocol;

	/// <summary>
	/// Packet with notification about manage device is done.
	/// </summary>
	internal sealed class PktOpReply : ISerializable<IEnumerable<byte>>
	{
		internal const byte CMND = 0x76;
		
		/// <summary>
		/// Id of the access point the result refers to; it is written first in the payload.
		/// </summary>
		private int _apId;
		private int _result;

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
			get { return 4/*int*/ + 4 /*int*/; }
		}

		internal PktOpReply(int apId, int result)
		{
			this._apId = apId;
			this._result = result;
		}

		public IEnumerable<byte> Serialize()
		{
			var list = new List<byte>(ProtocolUtils.ToByteArray(_apId));
			list.AddRange(ProtocolUtils.ToByteArray(_result));
			return list;
		}
	}
}
