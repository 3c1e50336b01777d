/*
 * Parses a PPK network response. It is a slave-start frame with extra framing bytes and a
 * transaction number. Its payload holds a state word, the answered command, a two-byte return code
 * and then data.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using dralaria.driver.rubicon;

namespace RunModule
{
	class PPKNetworkResponse : PPKResponse
	{
		internal ushort TransactionNumber { get; private set; }

		PPKNetworkResponse(ushort address, Protocol.StateWord stateWord, Protocol.Commands baseCommand, Protocol.ReturnCodes returnCode, IEnumerable<byte> data, ushort transactionNumber)
			: base(address, stateWord, baseCommand, returnCode, data)
		{
			TransactionNumber = transactionNumber;
		}

		internal static bool TryParse(List<byte> source, out PPKNetworkResponse result)
		{
			var _logger = RubiconModule.RLogger;
			
			result = null;

			BasicResponceData x;
			// A payload shorter than four bytes cannot hold the fixed fields, so it fails like a
			// bad frame.
			if (!tryParse(source, Protocol.NetDevTypes.PPK, SLAVE_FIRST_START_BYTE, SLAVE_SECOND_START_BYTE, true, true, true, out x) || x.Data.Count < 4) 
			{
				_logger.LogWarning("data is not parsed");
				return false;
			}

				// Take(Count - 2) asks for more than Skip(4) leaves, so all bytes past the fourth
				// are kept.
				result = new PPKNetworkResponse(x.Serial, (Protocol.StateWord)x.Data[0],
					(Protocol.Commands)x.Data[1],
					(Protocol.ReturnCodes)BitConverter.ToUInt16(x.Data.GetRange(2, 2).ToArray(), 0),
					x.Data.Skip(4).Take(x.Data.Count - 2),
					x.TransactionNumber.Value);
				return true;
		}
	}
}
