/*
 * Wraps any payload as a MediatR request whose handler returns TResponse, with the payload
 * readable through Data.
 */
using dralaria.driver.opc.da.module.api.models;
using MediatR;

namespace dralaria.driver.opc.da.module.mediatr.request
{
    internal sealed class Generic<TData, TResponse> : IRequest<TResponse>
    {
        public TData Data { get; init; }

        public Generic(TData data)
        {
            Data = data;
        }
    }
}
