/*
 * Wraps any payload as a MediatR request whose handler returns TResponse.
 */
using MediatR;

namespace dralaria.driver.peridect_plus.module.mediatr.request;

public class Generic<TData, TResponse> : IRequest<TResponse>
{
    public TData Data { get; init; }

    public Generic(TData data)
    {
        Data = data;
    }
}
