/*
 * Small asynchronous control packets: a payload-free request for all states, a work-mode change
 * aimed at one access point through a bitmap, and a delegation-ticket switch sent as a 1 or 0 int.
 */
namespace RunModule
{
	using System.Linq;

	using RunModule.BitUtils;
	using RunModule.DeviceProtocol;

	internal struct PktAllStateRequest : ISerializable<System.Collections.Generic.IEnumerable<byte>>
	{
		internal const byte CMND = 0x05;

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
			get { return 0; }
		}
		public System.Collections.Generic.IEnumerable<byte> Serialize()
		{
			return null;
		}
	}
	/// <summary>
	/// Packet changes work mode: enable/disable control of port and switches
	/// </summary>
	internal sealed class PktChangeMode : ISerializable<System.Collections.Generic.IEnumerable<byte>>
	{
		internal const byte CMND = 0x57;
		private int _mode;
		private ushort _apId;

		public PacketType Type { get { return PacketType.Async; } }
		public byte Command { get { return CMND; } }
		public int Lenght { get { return 2 + 2 + 8192; } }

		internal PktChangeMode(int mode, ushort apId)
		{
			this._mode = mode;
			this._apId = apId;
		}

		public System.Collections.Generic.IEnumerable<byte> Serialize()
		{
			// BitConverter gives host byte order; reversing it puts the high byte first on
			// little-endian hosts.
			var list = new System.Collections.Generic.List<byte>(System.BitConverter.GetBytes(_mode).Reverse());
			list.AddRange(new byte[8192]);
			// Sets one bit in the bitmap that follows the 4 mode bytes: apId 10 lands in byte 4 +
			// 1 = 5 with mask 1 << 2 = 0x04. Because apId is a ushort, the highest index is 4 +
			// 8191 = 8195, which stays inside the 8196-byte list.
			list[4 + (_apId >> 3)] |= (byte)(1 << (_apId % 8));
			return list;
		}
	}
	/// <summary>
	/// Packet with instruction to device manage delegation tickets: 'delegation' allows delegate rule to another employees
	/// </summary>
	internal sealed class PktDelegation : ISerializable<System.Collections.Generic.IEnumerable<byte>>
	{
		private const int ENABLED = 1;
		private const int DISABLED = 0;
		internal const byte CMND = 0x98;

		private bool _isEnabled;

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
			get { return ProtocolUtils.SIZE_INT; }
		}

		internal PktDelegation(bool isEnabled)
		{
			this._isEnabled = isEnabled;
		}

		public System.Collections.Generic.IEnumerable<byte> Serialize()
		{
			return ProtocolUtils.ToByteArray(_isEnabled ? ENABLED : DISABLED);
		}
	}

}
