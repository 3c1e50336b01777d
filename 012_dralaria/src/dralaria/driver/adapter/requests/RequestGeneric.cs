/*
 * MediatR request carrying one payload value, with the result type given as a separate generic
 * argument.
 */
using MediatR;

namespace dralaria.driver.adapter.requests;


public class RequestGeneric<TPoco, TResult> : IRequest<TResult>
{
    public TPoco     Poco {      get; set; }
}
