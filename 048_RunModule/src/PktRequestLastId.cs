/*
 * Request made of a command byte only: Lenght is 0 and Serialize returns null rather than an empty
 * sequence.
 */
namespace RunModule
{
	using System.Collections.Generic;

	class PktRequestLastId : ISphinxRequestData
	{
		internal const byte CMND = 0xE3;

		public byte Command { get { return CMND; } }
		public int Lenght { get { return 0; } }
		public PacketType Type { get { return PacketType.Request; } }

		public IEnumerable<byte> Serialize()
		{
			return null;
		}
	}
}
