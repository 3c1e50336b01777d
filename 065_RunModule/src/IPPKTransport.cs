/*
 * Transport contract adding an awaitable request–response call and disposal to ITransport.
 */
using System;
using System.Threading.Tasks;
using static RunModule.Protocol;

namespace RunModule
{
	interface IPPKTransport : ITransport, IDisposable
	{
		Task<PPKResponse> DoCommandSync(PPKRequest request, bool extendedTimeout = false);
	}
}
