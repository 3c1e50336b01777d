/*
 * Single-field request whose whole payload is the request type, such as REQ_CAPS or REQ_DBVER,
 * which is why Lenght is fixed at 4.
 */
namespace RunModule
{
	using System.Collections.Generic;
	using RunModule.BitUtils;
	using RunModule.DeviceProtocol;

	/// <summary>
	/// Request to controller for obtain info about protocol support about features 
	/// and verified version database
	/// </summary>
	internal sealed class PktHello : ISphinxRequestData
	{
		internal const byte CMND = 0x69;
		internal const int REQ_CAPS = 0;
		internal const int REQ_DBVER = 3;

		private int _reqType;

		public byte Command
		{
			get { return CMND; }
		}
		public int Lenght
		{
			get { return 4; }
		}
		public PacketType Type
		{
			get { return PacketType.Request; }
		}

		internal PktHello(int reqType)
		{
			_reqType = reqType;
		}

		public IEnumerable<byte> Serialize()
		{
			// Any int is accepted here; nothing checks it against the listed request types.
			return _reqType.ToByteArray();
		}
	}
}
