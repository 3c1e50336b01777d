/*
 * MediatR request records carrying one or two values, answered with TResp.
 */
using MediatR;

namespace dralaria.lib.driver.services.impl.mediator;

public record struct GenericRequest<T1,TResp>(T1 item1) : IRequest<TResp> { }
public record struct GenericRequest<T1,T2,TResp>(T1 item1, T2 item2) : IRequest<TResp> { }
