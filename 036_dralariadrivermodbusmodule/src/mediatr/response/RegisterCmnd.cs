/*
 * Runs read and write commands on Modbus registers that arrive as MediatR requests. One handler
 * serves bit registers (coils and discrete inputs) and one serves interpreted word registers
 * (holding and input). Each handler finds the device that owns the register in the unit tree and
 * takes control of the Modbus API for the whole operation. It then dispatches on the action id and
 * the register's concrete type. A read turns the returned value into one localized system-info
 * event, and a write sends the value and then reads the register back to collect events. An
 * unsupported action or register pairing throws a CoreException.
 */
using dralaria.driver.modbus.module.api.impl;
using dralaria.driver.modbus.module.api.interfaces;
using dralaria.driver.modbus.module.api.models;
using dralaria.driver.modbus.module.consts;
using dralaria.driver.modbus.module.extensions;
using dralaria.driver.modbus.module.interfaces.units;
using dralaria.driver.modbus.module.mediatr.request;
using dralaria.primitives;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.server.exceptions;
using MediatR;
using System.Globalization;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using static dralaria.driver.modbus.module.consts.Reacts;

namespace dralaria.driver.modbus.module.mediatr.response;
/// <summary>
/// Handles two request shapes that differ only in the register interface inside the payload tuple.
/// Both return an ApiResult that wraps the produced models.
/// </summary>
internal class RegisterCmnd(IStringLocalizer<RegisterCmnd> localizer, ILogger<RegisterCmnd> logger) :
    IRequestHandler<Generic<(IUnit, IModbusApi, IBitRegisterUnit, IAction), ApiResult<IEnumerable<IIxrarenModel>>>, ApiResult<IEnumerable<IIxrarenModel>>>,
    IRequestHandler<Generic<(IUnit, IModbusApi, IInterpretationRegisterUnit, IAction), ApiResult<IEnumerable<IIxrarenModel>>>, ApiResult<IEnumerable<IIxrarenModel>>>
{
    /// <summary>
    /// Messages for the three failure cases, each raised with
    /// CoreError.DRIVER_CONTROLLER_EXCEPTION.
    /// </summary>
    private const string UNKNOWN_UNIT_EX_MSG = "Unknown unit type";
    private const string UNKNOWN_COMMAND_EX_MSG = "Unknown command";
    private const string DEVICE_NOT_FOUND_EX_MSG = "Device of the register is not found";
    public async Task<ApiResult<IEnumerable<IIxrarenModel>>> Handle(Generic<(IUnit, IModbusApi, IBitRegisterUnit, IAction), ApiResult<IEnumerable<IIxrarenModel>>> request, CancellationToken token)
    {
        (IUnit root, IModbusApi api, IBitRegisterUnit register, IAction action) = request.Data;

        // Searches from the root for the node whose GetChild finds the register's uid. Its device
        // address is the Modbus slave address used by every call below.
        IUnit? unit = root.GetNode((x) => x.GetChild(register.Uid) is not null);
        // Throws if no such node exists or if that node is not a device.
        if (unit is not IDeviceUnit device) throw new CoreException(DEVICE_NOT_FOUND_EX_MSG, CoreError.DRIVER_CONTROLLER_EXCEPTION);

        // The using declaration holds the control handle until the switch completes, including the
        // read-back after a write. It is disposed on return or on exception.
        using var l = await api.GetControl(true, token);
        // READ works on coils and discrete inputs; ENABLE and DISABLE work only on coils, and
        // ENABLE writes true. Every other pairing throws.
        return action.Id switch
        {
            READ => register switch
            {
                ICoilUnit coil => await readCoil(api, device, coil, localizer, token),
                IDiscreteInputUnit discreteInput => await readDiscreteInput(api, device, discreteInput, localizer, token),
                _ => throw new CoreException(UNKNOWN_UNIT_EX_MSG, CoreError.DRIVER_CONTROLLER_EXCEPTION),
            },
            ENABLE or DISABLE => register switch
            {
                ICoilUnit coil => await writeCoil(api, device, coil, action.Id == ENABLE, localizer, token),
                _ => throw new CoreException(UNKNOWN_UNIT_EX_MSG, CoreError.DRIVER_CONTROLLER_EXCEPTION),
            },
            _ => throw new CoreException(UNKNOWN_COMMAND_EX_MSG, CoreError.DRIVER_CONTROLLER_EXCEPTION)
        };
    }

    /// <summary>
    /// Follows the same flow as the bit-register handler, except that READ covers holding and input
    /// registers and WRITE is allowed only on holding registers.
    /// </summary>
    public async Task<ApiResult<IEnumerable<IIxrarenModel>>> Handle(Generic<(IUnit, IModbusApi, IInterpretationRegisterUnit, IAction), ApiResult<IEnumerable<IIxrarenModel>>> request, CancellationToken token)
    {
        (IUnit root, IModbusApi api, IInterpretationRegisterUnit register, IAction action) = request.Data;

        IUnit? unit = root.GetNode((x) => x.GetChild(register.Uid) is not null);
        if (unit is not IDeviceUnit device) throw new CoreException(DEVICE_NOT_FOUND_EX_MSG, CoreError.DRIVER_CONTROLLER_EXCEPTION);

        using var l = await api.GetControl(true, token);
        return action.Id switch
        {
            READ => register switch
            {
                IHoldingUnit holding => await readHolding(api, device, holding, localizer, token),
                IInputUnit input => await readInput(api, device, input, localizer, token),
                _ => throw new CoreException(UNKNOWN_UNIT_EX_MSG, CoreError.DRIVER_CONTROLLER_EXCEPTION),
            },
            WRITE => register switch
            {
                IHoldingUnit holding => await writeHolding(api, device, holding, action, localizer, logger, token),
                _ => throw new CoreException(UNKNOWN_UNIT_EX_MSG, CoreError.DRIVER_CONTROLLER_EXCEPTION),
            },
            _ => throw new CoreException(UNKNOWN_COMMAND_EX_MSG, CoreError.DRIVER_CONTROLLER_EXCEPTION)
        };
    }

    /// <summary>
    /// Reads exactly one coil at the register address on the owning device.
    /// </summary>
    private static async Task<ApiResult<IEnumerable<IIxrarenModel>>> readCoil(IModbusApi commandApi, IDeviceUnit device, ICoilUnit register, IStringLocalizer localizer, CancellationToken token)
    {
        var result = await commandApi.ReadCoilRegisters(device.Address, register.Address, 1, token);
        // A failed call or empty data gives ApiResult(false) with an empty model list and no error
        // text or code.
        if (result.Success && result.Data.Any())
        {
            // Only the first returned bit is inserted into the "fmt_value" template and wrapped as
            // a single system-info event.
            IEvent evt = register.CreateSysInfoEvent(localizer, localizer["fmt_value", result.Data.First().ToString()]);
            return new ApiResult<IEnumerable<IIxrarenModel>>(true, [evt]);
        }
        else return new ApiResult<IEnumerable<IIxrarenModel>>(false, []);
    }

    private static async Task<ApiResult<IEnumerable<IIxrarenModel>>> readHolding(IModbusApi commandApi, IDeviceUnit device, IHoldingUnit register, IStringLocalizer localizer, CancellationToken token)
    {
        // GetInterpretationSize gives the register count to read. The whole returned block is
        // passed to ValueToString to build the displayed value.
        var result = await commandApi.ReadHoldingRegisters(device.Address, register.Address, register.GetInterpretationSize(), token);
        if (result.Success && result.Data.Any())
        {
            IEvent evt = register.CreateSysInfoEvent(localizer, localizer["fmt_value", register.ValueToString(result.Data)]);
            return new ApiResult<IEnumerable<IIxrarenModel>>(true, [evt]);
        }
        else return new ApiResult<IEnumerable<IIxrarenModel>>(false, []);
    }

    /// <summary>
    /// Works like readHolding but issues an input-register read. Modbus input registers are
    /// read-only, so this class has no write path for them.
    /// </summary>
    private static async Task<ApiResult<IEnumerable<IIxrarenModel>>> readInput(IModbusApi commandApi, IDeviceUnit device, IInputUnit register, IStringLocalizer localizer, CancellationToken token)
    {
        var result = await commandApi.ReadInputRegisters(device.Address, register.Address, register.GetInterpretationSize(), token);
        if (result.Success && result.Data.Any())
        {
            IEvent evt = register.CreateSysInfoEvent(localizer, localizer["fmt_value", register.ValueToString(result.Data)]);
            return new ApiResult<IEnumerable<IIxrarenModel>>(true, [evt]);
        }
        else return new ApiResult<IEnumerable<IIxrarenModel>>(false, []);
    }

    /// <summary>
    /// Mirrors readCoil for discrete inputs, which Modbus defines as read-only single bits.
    /// </summary>
    private static async Task<ApiResult<IEnumerable<IIxrarenModel>>> readDiscreteInput(IModbusApi commandApi, IDeviceUnit device, IDiscreteInputUnit register, IStringLocalizer localizer, CancellationToken token)
    {
        var result = await commandApi.ReadDiscreteInputRegisters(device.Address, register.Address, 1, token);
        if (result.Success && result.Data.Any())
        {
            IEvent evt = register.CreateSysInfoEvent(localizer, localizer["fmt_value", result.Data.First().ToString()]);
            return new ApiResult<IEnumerable<IIxrarenModel>>(true, [evt]);
        }
        else return new ApiResult<IEnumerable<IIxrarenModel>>(false, []);
    }

    private static async Task<ApiResult<IEnumerable<IIxrarenModel>>> writeCoil(IModbusApi modbusApi, IDeviceUnit device, ICoilUnit register, bool enabled, IStringLocalizer localizer, CancellationToken token)
    {
        // Sends a one-element bool array, so exactly one coil is written: true for ENABLE, false
        // for DISABLE.
        var result = await modbusApi.WriteCoilRegisters(device.Address, register.Address, [enabled], token);

        IEnumerable<IIxrarenModel> models = [];
        if (result.Success)
        {
            // After a successful write, BitRegisterHandler reads the coil back, so the returned
            // events come from the device rather than from the requested value.
            BitRegisterHandler handler = new(new ReadCoilHandler(modbusApi, device, register.Address), register, localizer);
            // The event stream is fully drained here, before the caller's control handle is
            // released.
            await foreach (var evt in handler.Handle(token)) models = models.Append(evt);
        }

        // Success, error and error code come from the write call, so a failed write returns an
        // empty model list.
        return new ApiResult<IEnumerable<IIxrarenModel>>(result.Success, models, result.Error, result.ErrorCode);
    }

    private static async Task<ApiResult<IEnumerable<IIxrarenModel>>> writeHolding(IModbusApi modbusApi, IDeviceUnit device, IHoldingUnit register, IAction action, IStringLocalizer localizer, ILogger logger, CancellationToken token)
    {
        // The value arrives as text in the action settings, with "0" passed as the fallback value
        // for "register_value".
        var registerValue = action.Settings.Get("register_value", "0");

        // Parses the text with the numeric type that matches the interpretation, then encodes it
        // into raw register words. Integer parsing uses the current culture and throws on
        // non-numeric or out-of-range text; for example, "70000" overflows short for Int2. For
        // Float, "3,5" becomes "3.5" and is parsed with the invariant culture.
        var rawData = register.InterpretationType == InterpretationType.Int2 ? short.Parse(registerValue).ToRawData(register) :
                      register.InterpretationType == InterpretationType.UInt2 ? ushort.Parse(registerValue).ToRawData(register) :
                      register.InterpretationType == InterpretationType.Int4 ? int.Parse(registerValue).ToRawData(register) :
                      register.InterpretationType == InterpretationType.UInt4 ? uint.Parse(registerValue).ToRawData(register) :
                      register.InterpretationType == InterpretationType.Float ? float.Parse(registerValue.Replace(',', '.'), CultureInfo.InvariantCulture).ToRawData(register) :
                      throw new CoreException($"Unknown interpretation type. Type: {register.InterpretationType}", CoreError.DRIVER_CONTROLLER_EXCEPTION);

        // Writes all raw words in one call, starting at the register address.
        var result = await modbusApi.WriteHoldingRegisters(device.Address, register.Address, rawData, token);

        IEnumerable<IIxrarenModel> models = [];
        if (result.Success)
        {
            // A successful write is followed by a read-back through WordRegisterHandler, whose
            // streamed events become the result models.
            WordRegisterHandler handler = new(new ReadHoldingHandler(modbusApi, device, register), register, localizer, logger);
            await foreach (var evt in handler.Handle(token)) models = models.Append(evt);
        }

        return new ApiResult<IEnumerable<IIxrarenModel>>(result.Success, models, result.Error, result.ErrorCode);
    }
}
