/*
 * Synchronous request handlers, with or without a possibly null response.
 */
namespace dralaria.primitives.service.interfaces;

public interface IHandler<TRequest>
{
    public void Handle(TRequest request);
}

public interface IHandler<TRequest, TResponse>
{
    public TResponse? Handle(TRequest request);
}
