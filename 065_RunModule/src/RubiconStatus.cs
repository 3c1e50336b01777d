/*
 * Decodes a fixed 16-byte status record into area and source SNIDs plus status and code words.
 */
using System;
using System.Collections.Generic;

namespace RunModule
{
	class RubiconStatus
	{
		internal SNID Area { get; private set; }
		internal SNID Source { get; private set; }
		internal ushort Status { get; private set; }
		internal ushort Code { get; private set; }

		internal static readonly int STRUCT_SIZE = 16;

		internal RubiconStatus(List<byte> source)
		{
			// Any other length throws ArgumentException. Layout: area at 0 and 4, source at 6 and
			// 10, status at 12, code at 14.
			if (source == null || source.Count != STRUCT_SIZE)
				throw new ArgumentException("Status data has invalid raw length");
	
			var data = source.ToArray();
			
			Area = SNID.Create(BitConverter.ToUInt32(data, 0), BitConverter.ToUInt16(data, 4));
			Source = SNID.Create(BitConverter.ToUInt32(data, 6), BitConverter.ToUInt16(data, 10));
			
			Status = BitConverter.ToUInt16(data, 12);
			Code = BitConverter.ToUInt16(data, 14);
		}

		public override string ToString()
		{
			return String.Format("Status: Area: {0}, Source: {1}. {2:X4}, code: {3:X4}", Area, Source, Status, Code);
		}
	}
}
