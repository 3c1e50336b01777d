/*
 * Payload-free request using the same command byte 0x88 as PktSyncDb; Serialize returns null and
 * Lenght is 0.
 */
namespace RunModule
{
	using System.Collections.Generic;

	internal class PktSyncRequest : ISphinxRequestData
	{
		internal const byte CMND = 0x88;

		public PacketType Type
		{
			get { return PacketType.Request; }
		}
		public byte Command
		{
			get { return CMND; }
		}
		public int Lenght
		{
			get { return 0; }
		}

		public IEnumerable<byte> Serialize()
		{
			return null;
		}
	}
}
