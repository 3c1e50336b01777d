/*
 * A packet received from the link, kept as parsed header values plus its payload bytes.
 * Deserelialize reads four header ints (length, type, transaction id, command), then copies up to
 * length payload bytes. Serialize returns those bytes unchanged.
 */
namespace RunModule
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using RunModule.BitUtils;
	using RunModule.Connection;

	class RawData : ISerializable<IEnumerable<byte>>
	{
		private PacketType _type;
		private int _lenght;
		private int _cmnd;
		private int _trid;

		public byte Command
		{
			get { return (byte)_cmnd; }
		}

		public int Lenght
		{
			get { return _lenght; }
		}

		internal List<byte> Data { get; private set; }

		public PacketType Type
		{
			get { return _type; }
		}

		internal int TransactionID { get { return _trid; } }

		private RawData(int cmnd, int lenght, int trid, PacketType type, IEnumerable<byte> data)
		{
			Data = new List<byte>(data);
			this._type = type;
			this._cmnd = cmnd;
			this._lenght = lenght;
			this._trid = trid;
		}

		#region ISerializable

		public IEnumerable<byte> Serialize()
		{
			return this.Data;
		}

		#endregion

		public static RawData Deserelialize(IList<byte> data)
		{
			try
			{
				var olg = ProtocolUtils.ToInt(data, 0);
				var pt = (PacketType)ProtocolUtils.ToInt(data, ProtocolUtils.SIZE_INT);
				var id = ProtocolUtils.ToInt(data, ProtocolUtils.SIZE_INT * 2);
				var cmd = ProtocolUtils.ToInt(data, ProtocolUtils.SIZE_INT * 3);
				// Take stops early if fewer bytes remain, so Lenght may exceed Data.Count. The
				// lazy sequence is copied in the constructor, which still runs inside the try.
				var raw = data.Skip(ProtocolUtils.SIZE_INT * 4).Take(olg);

				return new RawData(cmd, olg, id, pt, raw);
			}
			catch (Exception e)
			{
				// Any failure while parsing is rethrown as ReceivedException carrying the raw
				// input bytes.
				throw new ReceivedException(e.Source, data);
			}
		}

		/// <summary>
		/// Data must hold at least 3 bytes, otherwise RemoveRange throws.
		/// </summary>
		internal void ToStandartEvent()
		{
			// remove magic byte & type
			Data.RemoveRange(0, 3);
		}
	}
}
