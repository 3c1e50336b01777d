/*
 * MediatR stream request carrying one data value, answered by a stream of TResponse items.
 */
using MediatR;

namespace dralaria.driver.bolid.module.mediatr.request;

public class StreamGeneric<TData, TResponse> : IStreamRequest<TResponse>
{
    public StreamGeneric(TData data)
    {
        Data = data;
    }

    public TData Data { get; init; }
}
