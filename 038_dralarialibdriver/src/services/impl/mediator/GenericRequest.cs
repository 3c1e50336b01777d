/*
 * Positional record-struct MediatR requests carrying three, four or five values, with the
 * handler's response type as the last type argument.
 */
using MediatR;

namespace dralaria.lib.driver.services.impl.mediator;

public record struct GenericRequest<T1, T2, T3, TResp>(T1 item1, T2 item2, T3 item3) : IRequest<TResp>;

public record struct GenericRequest<T1, T2, T3, T4, TResp>(T1 item1, T2 item2, T3 item3, T4 item4) : IRequest<TResp>;

public record struct GenericRequest<T1, T2, T3, T4, T5, TResp>(T1 item1, T2 item2, T3 item3, T4 item4, T5 item5) : IRequest<TResp>;
