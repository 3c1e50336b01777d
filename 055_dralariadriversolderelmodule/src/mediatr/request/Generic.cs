/*
 * Wraps one value of any type as a MediatR request answered with TResponse.
 */
using MediatR;

namespace dralaria.driver.solderel.module.mediatr.request;

public class Generic<TData, TResponse>(TData data) : IRequest<TResponse>
{
    public TData Data { get; } = data;
}
