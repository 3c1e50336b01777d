/*
 * Database synchronization request with no payload; it sends command 0x88, and REPLY holds command
 * 0x89.
 */
namespace RunModule
{
	using System.Collections.Generic;

	using RunModule.BitUtils;
	using RunModule.DeviceProtocol;

	internal struct PktSyncDb : ISphinxRequestData
	{
		internal const byte CMND = 0x88;
		internal const byte REPLY = 0x89;

		public PacketType Type { get { return PacketType.Request; } }
		public byte Command { get { return CMND; } }
		public int Lenght { get { return 0; } }

		public IEnumerable<byte> Serialize()
		{
			return null;
		}

		/// <summary>
		/// Outcome codes of a synchronization: Ok is 0, SyncFail 1, SyncPartly 2.
		/// </summary>
		internal enum Result
		{
			Ok = 0,
			SyncFail,
			SyncPartly
		}
	}
}
