/*
 * Positional record structs that pack one, two, three or five values into a MediatR request whose
 * handler returns TResp.
 */
using MediatR;

namespace dralaria.driver.adapter.abstractions;

public record struct GenericRequest<T1, TResp>(T1 item1) : IRequest<TResp>;
public record struct GenericRequest<T1, T2, TResp>(T1 item1, T2 item2) : IRequest<TResp>;
public record struct GenericRequest<T1, T2, T3, TResp>(T1 item1, T2 item2, T3 item3) : IRequest<TResp>;
public record struct GenericRequest<T1, T2, T3, T4, T5, TResp>(T1 item1, T2 item2, T3 item3, T4 item4, T5 item5) : IRequest<TResp>;
