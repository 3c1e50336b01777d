/*
 * Asynchronous command that forces an access point to reset; its only payload is the access point
 * id as a four-byte int.
 */
namespace RunModule
{
	using System.Collections.Generic;

	using RunModule.BitUtils;
	using RunModule.DeviceProtocol;

	/// <summary>
	/// Packet is used for force resetting device.
	/// </summary>
	class PktResetDevice : ISerializable<IEnumerable<byte>>
	{
		internal const byte CMND = 0x14;	// 20
		private int _apId;

		public byte Command
		{
			get { return CMND; }
		}
		public int Lenght
		{
			get { return 4 /* int */; }
		}

		public PacketType Type
		{
			get { return PacketType.Async; }
		}

		internal PktResetDevice(int apId)
		{
			this._apId = apId;
		}

		public IEnumerable<byte> Serialize()
		{
			// The payload must stay four bytes long to agree with Lenght.
			return _apId.ToByteArray();
		}
	}
}
