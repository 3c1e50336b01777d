/*
 * PPKResponse adds the state word and return code shared by PPK answers. PPKSerialResponse parses
 * one from a serial-link frame that has master start bytes, no extra framing bytes and no
 * transaction number.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RunModule
{
	abstract class PPKResponse : BaseResponse
	{		
		internal readonly Protocol.StateWord State;
		internal readonly Protocol.ReturnCodes ReturnCode;
	
		protected PPKResponse(ushort serial, Protocol.StateWord stateWord, Protocol.Commands baseCommand, Protocol.ReturnCodes returnCode, IEnumerable<byte> data)
			: base(Protocol.NetDevTypes.PPK, serial, baseCommand, data)
		{
			State = stateWord;
			ReturnCode = returnCode;
		}
	}

	class PPKSerialResponse : PPKResponse
	{
		PPKSerialResponse(ushort serial, Protocol.StateWord stateWord, Protocol.Commands baseCommand, Protocol.ReturnCodes returnCode, IEnumerable<byte> data)
			: base(serial, stateWord, baseCommand, returnCode, data) 
		{ }

		internal static bool TryParse(List<byte> source, out PPKSerialResponse result)
		{
			result = null;

			BasicResponceData x;
			// Only 0xB6 is unstuffed here. At least four payload bytes are needed: the state word,
			// the command, then a two-byte return code read in BitConverter's platform order. The
			// rest becomes Data.
			if (!tryParse(source, Protocol.NetDevTypes.PPK, MASTER_FIRST_START_BYTE, MASTER_SECOND_START_BYTE, false, false, false, out x) || x.Data.Count < 4)
				return false;

			result = new PPKSerialResponse(x.Serial, (Protocol.StateWord)x.Data[0],
				(Protocol.Commands)x.Data[1],
				(Protocol.ReturnCodes)BitConverter.ToUInt16(x.Data.GetRange(2, 2).ToArray(), 0),
				x.Data.Skip(4));

			return true;
		}
	}
}
