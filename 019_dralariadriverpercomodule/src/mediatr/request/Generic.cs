/*
 * Generic MediatR request wrappers that carry a single Data payload typed by TData. Handlers
 * receive tuples through them and return TResponse.
 */
using MediatR;

namespace dralaria.driver.perco.module.mediatr.request
{
    public class Generic<TData, TResponse> : IRequest<TResponse>
    {
        public TData Data { get; init; }
        public Generic(TData data)
            : base()
        {
            Data = data;
        }
    }

    public class StreamGeneric<TData, TResponse> : IStreamRequest<TResponse>
    {
        public TData Data { get; init; }
        public StreamGeneric(TData data) : base()
        {
            Data = data;
        }
    }
}
