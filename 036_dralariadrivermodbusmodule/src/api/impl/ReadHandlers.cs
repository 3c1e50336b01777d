/*
 * Adapts IModbusApi reads to IAsyncHandler, with one class per register kind. The single-point
 * coil and discrete handlers request exactly one point and reduce the array to one bool. The
 * plural handlers pass a fixed device address, start and count straight through. The input and
 * holding handlers take their count from the register unit's GetInterpretationSize. None of them
 * takes the GetControl lock, and failures arrive as ApiResult values from ModbusApi.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using System.Collections.Concurrent;
using System.IO.Ports;
using Microsoft.Extensions.Logging;
using NModbus;
using dralaria.driver.modbus.module.interfaces.units;
using dralaria.driver.modbus.module.interfaces;
using dralaria.driver.modbus.module.consts;
using dralaria.driver.modbus.module.extensions;
using dralaria.driver.modbus.module.api.models;

namespace dralaria.driver.modbus.module.api.impl;

/// <summary>Performs the communication with the physical modbus device.</summary>

internal sealed class ReadCoilHandler : IAsyncHandler<ApiResult<bool>>
{
    private api.interfaces.IModbusApi _modbusApi;
    /// <summary>
    /// The device unit is kept rather than its address, so its Address is read again on every
    /// Handle call.
    /// </summary>
    private IDeviceUnit _device;
    private ushort _address;

    public ReadCoilHandler(api.interfaces.IModbusApi modbusApi, IDeviceUnit device, ushort address)
    {
        _modbusApi = modbusApi;
        _device = device;
        _address = address;
    }

    public async Task<ApiResult<bool>> Handle(CancellationToken token)
    {
        var result = await _modbusApi
            .ReadCoilRegisters(_device.Address, _address, 1, token);
        // A success with at least one value yields that first value. Anything else, including a
        // cancelled or failed read, yields failure with false and a fixed message that replaces
        // the API's own. For example, a read returning [true] gives (true, true, empty text, 0).
        return result.Success && result.Data.Any() ? new(true, result.Data.First(), string.Empty, 0) : new(false, false, "Reading result has no any coils", 0);        
    }
}

/// <summary>Performs the communication with the physical modbus device.</summary>

internal sealed class ReadCoilsHandler : IAsyncHandler<ApiResult<bool[]>>
{
    private api.interfaces.IModbusApi _modbusApi;
    /// <summary>
    /// Fixed at construction, unlike the single-point handlers, which read the address from the
    /// device unit on each call.
    /// </summary>
    private byte _deviceAddress;
    private ushort _address;
    private ushort _count;

    public ReadCoilsHandler(api.interfaces.IModbusApi modbusApi, byte deviceAddress, ushort address, ushort count)
    {
        _modbusApi = modbusApi;
        _deviceAddress = deviceAddress;
        _address = address;
        _count = count;
    }

    /// <summary>
    /// Passes the API result through unchanged, so on failure the array is empty rather than having
    /// count entries.
    /// </summary>
    public Task<ApiResult<bool[]>> Handle(CancellationToken token) => _modbusApi.ReadCoilRegisters(_deviceAddress, _address, _count, token);
}

/// <summary>Performs the communication with the physical modbus device.</summary>

internal sealed class ReadDiscreteHandler : IAsyncHandler<ApiResult<bool>>
{
    private api.interfaces.IModbusApi _modbusApi;
    private IDeviceUnit _device;
    private ushort _address;

    public ReadDiscreteHandler(api.interfaces.IModbusApi modbusApi, IDeviceUnit device, ushort address)
    {
        _modbusApi = modbusApi;
        _device = device;
        _address = address;
    }

    public async Task<ApiResult<bool>> Handle(CancellationToken token)
    {
        var result = await _modbusApi
            .ReadDiscreteInputRegisters(_device.Address, _address, 1, token);
        // Same reduction as ReadCoilHandler, applied to one discrete input.
        return result.Success && result.Data.Any() ? new(true, result.Data.First(), string.Empty, 0) : new(false, false, "Reading result has no any discrete inputs", 0);
    }
}

/// <summary>Performs the communication with the physical modbus device.</summary>

internal sealed class ReadDiscretesHandler : IAsyncHandler<ApiResult<bool[]>>
{
    private api.interfaces.IModbusApi _modbusApi;
    private byte _deviceAddress;
    private ushort _address;
    private ushort _count;

    public ReadDiscretesHandler(api.interfaces.IModbusApi modbusApi, byte deviceAddress, ushort address, ushort count)
    {
        _modbusApi = modbusApi;
        _deviceAddress = deviceAddress;
        _address = address;
        _count = count;
    }

    public Task<ApiResult<bool[]>> Handle(CancellationToken token) => _modbusApi.ReadDiscreteInputRegisters(_deviceAddress, _address, _count, token);
}

/// <summary>Performs the communication with the physical modbus device.</summary>

internal sealed class ReadInputHandler : IAsyncHandler<ApiResult<ushort[]>>
{
    private api.interfaces.IModbusApi _modbusApi;
    private IDeviceUnit _device;
    private IInputUnit _register;

    public ReadInputHandler(api.interfaces.IModbusApi modbusApi, IDeviceUnit device, IInputUnit register)
    {
        _modbusApi = modbusApi;
        _device = device;
        _register = register;
    }

    /// <summary>
    /// The raw register words are returned as read; with an interpretation size of 2 and register
    /// address 100, this asks for registers 100 and 101.
    /// </summary>
    public Task<ApiResult<ushort[]>> Handle(CancellationToken token) => _modbusApi.ReadInputRegisters(_device.Address, _register.Address, _register.GetInterpretationSize(), token);
}

/// <summary>Performs the communication with the physical modbus device.</summary>

internal sealed class ReadHoldingHandler : IAsyncHandler<ApiResult<ushort[]>>
{
    private api.interfaces.IModbusApi _modbusApi;
    private IDeviceUnit _device;
    private IHoldingUnit _register;

    public ReadHoldingHandler(api.interfaces.IModbusApi modbusApi, IDeviceUnit device, IHoldingUnit register)
    {
        _modbusApi = modbusApi;
        _device = device;
        _register = register;
    }

    /// <summary>
    /// Same as ReadInputHandler, but against holding registers.
    /// </summary>
    public Task<ApiResult<ushort[]>> Handle(CancellationToken token) => _modbusApi.ReadHoldingRegisters(_device.Address, _register.Address, _register.GetInterpretationSize(), token);
}
