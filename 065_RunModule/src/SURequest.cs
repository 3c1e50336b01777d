/*
 * Request to a net device of any type: each constructor forwards the given type, serial, command
 * and optional payload to BaseRequest, which assembles, stuffs and frames the bytes.
 */
using System.Collections.Generic;

namespace RunModule
{
	sealed class SURequest : BaseRequest
	{
		internal SURequest(Protocol.NetDevTypes netDevType, ushort serial, Protocol.Commands command)
			: base(netDevType, serial, command)
		{ }

		internal SURequest(Protocol.NetDevTypes netDevType, ushort serial, Protocol.Commands command, params byte[] data)
			: base(netDevType, serial, command, data)
		{ }

		internal SURequest(Protocol.NetDevTypes netDevType, ushort serial, Protocol.Commands command, IEnumerable<byte> data)
			: base(netDevType, serial, command, data)
		{ }
	}
}
