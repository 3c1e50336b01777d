/*
 * Wraps any payload as a MediatR stream request yielding a sequence of TResponse.
 */
using MediatR;

namespace dralaria.driver.peridect_plus.module.mediatr.request;

public class StreamGeneric<TData, TResponse> : IStreamRequest<TResponse>
{
    public TData Data { get; init; }

    public StreamGeneric(TData data)
    {
        Data = data;
    }
}
