/*
 * Exposes a transport's work task and a flag telling whether it is ready.
 */
using System.Threading.Tasks;

namespace RunModule
{
	interface ITransport
	{
		Task WorkTask { get; }
		bool IsReady { get; }
	}
}
