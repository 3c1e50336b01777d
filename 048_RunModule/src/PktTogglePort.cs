/*
 * Asynchronous command that switches one output of an access point on or off. It is serialized as
 * three ints: the access point id, the output number, then 1 for on or 0 for off.
 */
namespace RunModule
{
	using System.Collections.Generic;

	using RunModule.BitUtils;
	using RunModule.DeviceProtocol;

	/// <summary>
	/// Packet NTF v3.7.47 ( and higher )
	/// is used for turning external device on or off.
	/// </summary>
	internal sealed class PktTogglePort : ISerializable<IEnumerable<byte>>
	{
		internal const byte CMND = 0x77;
		private const int ENABLED = 1;
		private const int DISABLED = 0;

		private int _apId;
		private int _output;
		private bool _isOn;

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
			// Three ProtocolUtils.SIZE_INT fields, one for each int Serialize writes.
			get { return ProtocolUtils.SIZE_INT /* ap */ +
						 ProtocolUtils.SIZE_INT /* output*/ +
						 ProtocolUtils.SIZE_INT /* on toggle*/; }
		}

		/// <summary>
		/// Creates on/off open device packet
		/// </summary>
		internal PktTogglePort(int ap, int output, bool isOn)
		{
			this._apId = ap;
			this._output = output;
			this._isOn = isOn;
		}

		public IEnumerable<byte> Serialize()
		{
			var list = new List<byte>(ProtocolUtils.ToByteArray(_apId));
			list.AddRange(ProtocolUtils.ToByteArray(_output));
			// The on/off flag is sent as a full int rather than a single byte.
			list.AddRange(ProtocolUtils.ToByteArray(_isOn ? ENABLED : DISABLED));

			return list;
		}
	}
}
