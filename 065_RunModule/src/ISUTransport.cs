/*
 * Extends ITransport with a request call that returns its response directly, without a task.
 */
using static RunModule.Protocol;

namespace RunModule
{
	interface ISUTransport : ITransport
	{
		SUSerialResponse DoCommandSync(SURequest request, bool extendedTimeout = false);
	}
}
