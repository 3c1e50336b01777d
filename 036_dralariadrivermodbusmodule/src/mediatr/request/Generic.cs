/*
 * Wraps any payload as a MediatR request or stream request whose response type is a generic
 * parameter. MediatR then selects the handler by the payload type and the response type together.
 */
using dralaria.driver.modbus.module.api.models;
using dralaria.driver.modbus.module.interfaces.units;
using dralaria.driver.modbus.module.consts;
using dralaria.primitives.poco.interfaces;
using MediatR;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.driver.modbus.module.api.interfaces;
using dralaria.driver.modbus.module.api.impl;

namespace dralaria.driver.modbus.module.mediatr.request;

public class Generic<TData, TResponse>(TData data) : IRequest<TResponse>
{
    public TData Data { get; init; } = data;
}

public class StreamGeneric<TData, TResponse>(TData data) : IStreamRequest<TResponse>
{
    public TData Data { get; init; } = data;
}
