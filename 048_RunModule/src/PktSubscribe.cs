/*
 * Two asynchronous subscription requests. PktSubscribe sends a full 8192-byte mask of 0xff bytes
 * followed by a mode int, 8196 bytes in all. PktSubscribe2 sends only the last event id already
 * seen and the mode int. Both constructors set the mode int to 1.
 */
namespace RunModule
{
	using System.Collections.Generic;
	using System.Linq;
	using RunModule.BitUtils;

	/// <summary>
	/// Request to controller for translate all event since 2nd one.
	/// Never got response.
	/// This packet is depricated by PktSubscribe2.
	/// </summary>
	internal struct PktSubscribe : ISerializable<IEnumerable<byte>>
	{
		internal const byte CMND = 0x58;
		/// <summary>
		/// A default struct instance leaves this at 0, unlike the constructor.
		/// </summary>
		private int _modeParam;
		
		public byte Command
		{
			get { return CMND; }
		}

		public int Lenght
		{
			// 2 + 2 + 8192 = 8196, the same as the 8192 mask bytes plus the four-byte mode int
			// that Serialize writes.
			get { return 2 /*shorts*/ + 2 /*shorts*/ + 8192 /* array bytes */; }
		}

		public PacketType Type { get { return PacketType.Async; } }

		internal PktSubscribe(WorkMode mode)
		{
			this._modeParam = 1;
		}

		public IEnumerable<byte> Serialize()
		{
			var payload = new List<byte>(Enumerable.Repeat((byte)0xff, 0x2000));
			payload.AddRange(this._modeParam.ToByteArray());
			return payload;
		}
	}

	/// <summary>
	/// Request to controller for translate all event after lastEventID.
	/// Never got response.
	/// </summary>
	internal sealed class PktSubscribe2 : ISerializable<IEnumerable<byte>>
	{
		internal const byte CMND = 0xe1;
		private int _lastEventId;
		private int _modeParam;

		public byte Command
		{
			get { return CMND; }
		}

		public int Lenght
		{
			get { return 4 /*int*/ + 4 /*int*/; }
		}

		public PacketType Type { get { return PacketType.Async; } }

		internal PktSubscribe2(int lastEventId, WorkMode mode)
		{
			this._lastEventId = lastEventId;
			this._modeParam = 1;
		}

		public IEnumerable<byte> Serialize()
		{
			// The last event id must come before the mode int.
			var payload = new List<byte>(_lastEventId.ToByteArray());
			payload.AddRange(this._modeParam.ToByteArray());
			return payload;
		}
	}
}
