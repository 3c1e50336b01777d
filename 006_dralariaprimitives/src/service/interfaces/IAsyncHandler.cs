/*
 * Asynchronous request handlers, with or without a response; the response may be null.
 */
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.primitives.service.interfaces;

public interface IAsyncHandler<TRequest>
{
    public ValueTask Handle(TRequest request, CancellationToken token);
}

public interface IAsyncHandler<TRequest, TResponse>
{
    public ValueTask<TResponse?> Handle(TRequest request, CancellationToken token);
}
