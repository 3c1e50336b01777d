/*
 * MediatR request carrying one data value, answered by a TResponse.
 */
using MediatR;

namespace dralaria.driver.bolid.module.mediatr.request;

public class Generic<TData, TResponse> : IRequest<TResponse>
{
    public Generic(TData data)
    {
        Data = data;
    }

    public TData Data { get; init; }
}
