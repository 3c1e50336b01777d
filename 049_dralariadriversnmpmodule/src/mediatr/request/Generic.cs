/*
 * MediatR request carrying one payload of type TData and answered with a TResponse.
 */
using MediatR;

namespace dralaria.driver.snmp.module.mediatr.request;
internal class Generic<TData, TResponse>: IRequest<TResponse>
{
    public TData Data { get; init; }

    public Generic(TData data)
    {
        Data = data;
    }
}
