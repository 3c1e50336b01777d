/*
 * Wraps register actions into MediatR requests. Each overload packs the root unit, API, register
 * and action into a named tuple inside a Generic request and sends it with the caller's token. The
 * handler is selected by the tuple's types, so bit registers and interpretation registers reach
 * separate handlers. The handler's ApiResult is awaited and returned.
 */
using dralaria.driver.modbus.module.api.interfaces;
using dralaria.driver.modbus.module.api.models;
using dralaria.driver.modbus.module.consts;
using dralaria.driver.modbus.module.interfaces.units;
using dralaria.driver.modbus.module.mediatr.request;
using Microsoft.Extensions.Logging;
using NModbus;
using System.Net.Sockets;
using System.Numerics;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.consts;

namespace dralaria.driver.modbus.module.extensions;

internal static class MediatorExtensions
{
    internal static async Task<ApiResult<IEnumerable<IIxrarenModel>>> DoAction(
        this MediatR.IMediator mediator,
        IUnit root,
        IModbusApi api,
        IBitRegisterUnit register,
        IAction action,
        CancellationToken token) =>

        await mediator.Send(new Generic<
            (
                IUnit Unit,
                IModbusApi API,
                IBitRegisterUnit BitRegister,
                IAction Action
            ),
            ApiResult<IEnumerable<IIxrarenModel>>
        >((root, api, register, action)), token);

    /// <summary>
    /// Chosen at compile time over the bit-register overload when the register's static type is
    /// IInterpretationRegisterUnit.
    /// </summary>
    internal static async Task<ApiResult<IEnumerable<IIxrarenModel>>> DoAction(
        this MediatR.IMediator mediator,
        IUnit root,
        IModbusApi api,
        IInterpretationRegisterUnit register,
        IAction action,
        CancellationToken token) =>

        await mediator.Send(new Generic<
            (
                IUnit Unit,
                IModbusApi API,
                IInterpretationRegisterUnit InterpretationRegisterUnit,
                IAction Action
            ),
            ApiResult<IEnumerable<IIxrarenModel>>
        >((root, api, register, action)), token);
}
