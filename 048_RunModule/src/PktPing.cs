/*
 * Liveness probe sent as a request; its payload is fixed and never varies between calls.
 */
namespace RunModule
{
	using System.Collections.Generic;

	using RunModule.DeviceProtocol;
	using RunModule.norrinix_run.Properties;

	/// <summary>
	/// Request to controller for check it is alive
	/// </summary>
	internal struct PktPing : ISphinxRequestData
	{
		internal const byte CMND = 0x1D;	// 29

		public byte Command { get { return CMND; } }
		public int Lenght { get { return 4; } }
		public PacketType Type { get { return PacketType.Request; } }

		public IEnumerable<byte> Serialize()
		{
			// Exactly four bytes, matching Lenght.
			return new byte[] { 0x00, 0x0f, 0x42, 0x40 };
		}
	}
}
