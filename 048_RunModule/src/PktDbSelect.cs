/*
 * Request for reading rows from the device database. The request type is always sent, and every
 * type except the count request (1) adds a first and a last row number.
 */
namespace RunModule
{
	using System;
	using System.Collections.Generic;

	using RunModule.BitUtils;

	class PktDbSelect : ISphinxRequestData
	{
		private int _reqtype;
		internal const int GET_DEV = 6;
		internal const int GET_USER_COUNT = 1;
		internal const int GET_USER = 2;
		internal const int GET_MODS = 3;
		private int _firstRow, _endRow;
		internal const byte CMND = 0x74;
		internal const byte REPLY = 0x75;

		public byte Command { get { return CMND; } }
		public int Lenght
		{
			get
			{
				// Must match Serialize: 4 bytes for the count request, otherwise 12 for the type
				// plus two row bounds.
				switch (_reqtype)
				{
					case 1:
						return 4;


					default:
						return 12;
				}
			}
		}
		public PacketType Type
		{
			get { return PacketType.Request; }
		}

		/// <summary>
		/// By default the range runs from row 0 to 0x00ffffff.
		/// </summary>
		internal PktDbSelect(int reqtype, int firstRow = 0, int endRow = 0x00ffffff)
		{
			_reqtype = reqtype;
			_firstRow = firstRow;
			_endRow = endRow;
		}

		public IEnumerable<byte> Serialize()
		{
			var list = new List<byte>(ProtocolUtils.ToByteArray(_reqtype));
			if (_reqtype == 1)
				return list;
			list.AddRange(ProtocolUtils.ToByteArray(_firstRow));
			list.AddRange(ProtocolUtils.ToByteArray(_endRow));
			return list;
		}
	}
}
