/*
 * Parses a serial answer of the expected device type: slave start bytes, no extra framing bytes,
 * no transaction number. The first payload byte is the command and the rest is data; an empty
 * payload makes Data[0] throw.
 */
using System.Collections.Generic;
using System.Linq;

namespace RunModule
{
	sealed class SUSerialResponse : BaseResponse
	{		
		SUSerialResponse(Protocol.NetDevTypes netDevType, ushort serial, Protocol.Commands baseCommand, IEnumerable<byte> data)
			: base(netDevType, serial, baseCommand, data)
		{ }

		internal static bool TryParse(List<byte> source, Protocol.NetDevTypes expectedNetDevType, out SUSerialResponse result)
		{
			result = null;

			BasicResponceData x;
			if (!tryParse(source, expectedNetDevType, SLAVE_FIRST_START_BYTE, SLAVE_SECOND_START_BYTE, false, false, true, out x)) 
				return false;

			result = new SUSerialResponse(x.NetDevType, x.Serial, (Protocol.Commands)x.Data[0], x.Data.Skip(1));
			return true;
		}
	}
}
