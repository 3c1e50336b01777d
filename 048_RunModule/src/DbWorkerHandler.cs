/*
 * Signature for async database work on a transport, cancellable by token.
 */
using System.Threading;
using System.Threading.Tasks;
using RunModule.Connection;

namespace RunModule
{
    delegate Task DbWorkerHandler<in T>(Transport tranpsport, T args, CancellationToken token);
}
