/*
 * Value-type MediatR requests carrying one to three payload values, where the last type parameter
 * always sets the response type.
 */
using MediatR;

namespace dralaria.driver.zarya.module.service.mediatr;

internal record struct GenericRequest<T, Tout>(
    T Data0)
    : IRequest<Tout>;

internal record struct GenericRequest<T, T1, Tout>(
    T Data0,
    T1 Data1)
    : IRequest<Tout>;

internal record struct GenericRequest<T, T1, T2, Tout>(
    T Data0,
    T1 Data1,
    T2 Data2)
    : IRequest<Tout>;
