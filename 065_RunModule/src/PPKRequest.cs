/*
 * PPK request: each constructor fixes the device type to PPK and forwards the serial, command and
 * optional payload to BaseRequest, which builds the frame.
 */
using System.Collections.Generic;

namespace RunModule
{
	sealed class PPKRequest : BaseRequest
	{		
		internal PPKRequest(ushort serial, Protocol.Commands command)
			: base(Protocol.NetDevTypes.PPK, serial, command)
		{ }

		internal PPKRequest(ushort serial, Protocol.Commands command, params byte[] data)
			: base(Protocol.NetDevTypes.PPK, serial, command, data)
		{ }

		internal PPKRequest(ushort serial, Protocol.Commands command, IEnumerable<byte> data)
			: base(Protocol.NetDevTypes.PPK, serial, command, data)
		{ }
	}
}
