/*
 * Sends time, door, alarm-input and output commands to a Hikvision access-control device through
 * the HikSDK wrapper, using the session user id held in the shared connection context. Each public
 * command first honours the cancellation token, then checks its argument range, then makes one SDK
 * call. When the SDK reports failure, the command reads the SDK's last error, logs it, and returns
 * CommandResult.Failure instead of throwing. Reader commands map a reader number to a door number
 * and then reuse the door commands. Inputs and outputs go through their own private helpers.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using dralaria.driver.hikvision.acs.module.api.interfaces;
using dralaria.driver.hikvision.acs.module.api.models;
using dralaria.driver.hikvision.acs.module.consts;
using dralaria.lib.driver.utility;
using HikSDKWrapper;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.hikvision.acs.module.api;

internal class CommandApi : BaseApi, ICommandApi
{
    /// <summary>
    /// Passed as the command code to NET_DVR_GetDVRConfig in GetTime. SET_TIME_CONFIG is the
    /// matching code for NET_DVR_SetDVRConfig in SetTime.
    /// </summary>
    private const uint GET_TIME_CONFIG = 118u;
    private const uint SET_TIME_CONFIG = 119u;
    /// <summary>
    /// Sets the length of the alarm-input association array built in controlInput. Valid input
    /// numbers are therefore 0 to 511.
    /// </summary>
    private const int MAX_ALARM_INPUTS = 512;

    public CommandApi(IConnectionContext context, IStringLocalizer localizer, ILogger logger)
        : base(context, localizer, logger)
    { }

    public CommandResult GetTime(CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        // The unmanaged buffer is sized to exactly one NET_DVR_TIME, and the same size is passed
        // to the SDK as the buffer length.
        var timePointer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NET_DVR_TIME)));
        // Disposing the deferred action at scope exit frees the buffer on every path out of the
        // method, including the failure return.
        using var defer = Defer.Make(() =>
        {
            Marshal.FreeHGlobal(timePointer);
        });

        uint returned = 0;
        // The SDK call returns false on failure. The count written to returned is not used after
        // the call.
        if (!HikSDK.NET_DVR_GetDVRConfig(_context.UserId, GET_TIME_CONFIG, -1, timePointer, (uint)Marshal.SizeOf(typeof(NET_DVR_TIME)), ref returned))
        {
            var error = HikSDK.NET_DVR_GetLastError();
            _logger.LogError(DriverConsts.LogId, "[{0}] {1} command failed. SDK error: {error}", nameof(CommandApi), nameof(GetTime), error.ToString());
            return CommandResult.Failure();
        }

        // The structure is copied out of unmanaged memory here, before the deferred free runs at
        // method exit.
        var time = MarshalUtils.GetStructure<NET_DVR_TIME>(timePointer);
        // The device time's text is passed as the argument to the localized "time_fmt" message.
        return CommandResult.Success(_localizer["time_fmt", time.ToString()]);
    }

    public CommandResult SetTime(DateTime time, CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        var dvrTime = new NET_DVR_TIME(time, false);
        // The pointer holding the marshalled structure is released with FreeHGlobal when the
        // method exits, whether the SDK call succeeds or not.
        var timePointer = MarshalUtils.GetStructurePtr(ref dvrTime);
        using var defer = Defer.Make(() =>
        {
            Marshal.FreeHGlobal(timePointer);
        });

        if (!HikSDK.NET_DVR_SetDVRConfig(_context.UserId, SET_TIME_CONFIG, -1, timePointer, (uint)Marshal.SizeOf(typeof(NET_DVR_TIME))))
        {
            var error = HikSDK.NET_DVR_GetLastError();
            _logger.LogError(DriverConsts.LogId, "[{0}] {1} command failed. SDK error: {error}", nameof(CommandApi), nameof(SetTime), error.ToString());
            return CommandResult.Failure();
        }

        return CommandResult.Success();
    }

    public CommandResult DoorClose(int doorNumber, CancellationToken token)
    {
        return controlGateway(SDKGatewayCtrlCmdEnum.CLOSE, doorNumber, token);
    }

    public CommandResult DoorOpen(int doorNumber, CancellationToken token)
    {
        return controlGateway(SDKGatewayCtrlCmdEnum.OPEN, doorNumber, token);
    }

    public CommandResult DoorRemainClose(int doorNumber, CancellationToken token)
    {
        return controlGateway(SDKGatewayCtrlCmdEnum.REMAIN_CLOSE, doorNumber, token);
    }

    public CommandResult DoorRemainOpen(int doorNumber, CancellationToken token)
    {
        return controlGateway(SDKGatewayCtrlCmdEnum.REMAIN_OPEN, doorNumber, token);
    }

    public CommandResult ReaderDoorClose(int readerNumber, CancellationToken token)
    {
        // For example, with two readers per door, readers 1 and 2 map to door 1 and reader 3 maps
        // to door 2. A result outside 1–4 is rejected by controlGateway.
        var doorNumber = getReaderDoorNumber(readerNumber);
        return DoorClose(doorNumber, token);
    }

    public CommandResult ReaderDoorOpen(int readerNumber, CancellationToken token)
    {
        var doorNumber = getReaderDoorNumber(readerNumber);
        return DoorOpen(doorNumber, token);
    }

    public CommandResult ReaderDoorRemainClose(int readerNumber, CancellationToken token)
    {
        var doorNumber = getReaderDoorNumber(readerNumber);
        return DoorRemainClose(doorNumber, token);
    }

    public CommandResult ReaderDoorRemainOpen(int readerNumber, CancellationToken token)
    {
        var doorNumber = getReaderDoorNumber(readerNumber);
        return DoorRemainOpen(doorNumber, token);
    }

    private CommandResult controlGateway(SDKGatewayCtrlCmdEnum command, int number, CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        // Only gateways 1 to 4 are accepted. The number is then cast directly to
        // SDKGatewayNumberEnum.
        if (number < 1 || number > 4)
        {
            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to control gateway. Invalid gateway number: {num}", nameof(CommandApi), number);
            return CommandResult.Failure();
        }

        var gateway = (SDKGatewayNumberEnum)number;
        // Unlike the config calls above, this SDK call signals failure with a return value of 0.
        if (HikSDK.NET_DVR_ControlGateway(_context.UserId, gateway, command) == 0)
        {
            var error = HikSDK.NET_DVR_GetLastError();
            _logger.LogError(DriverConsts.LogId, "[{0}] Gateway {1} command failed. SDK error: {error}", nameof(CommandApi), command.ToString(), error.ToString());
            return CommandResult.Failure();
        }

        return CommandResult.Success();
    }

    private int getReaderDoorNumber(int readerNum)
    {
        // Divides in floating point and rounds up. For example, reader 5 with 2 readers per door
        // gives ceil(2.5) = 3. Reader 0 gives 0, which is outside the accepted door range.
        return (int)Math.Ceiling((double)readerNum / (double)_context.DeviceAbilities.ReadersPerDoor);
    }

    public CommandResult InputArm(int inputNumber, CancellationToken token)
    {
        return controlInput(ByteToArmDisarm.ARMED, inputNumber, token);
    }

    public CommandResult InputDisarm(int inputNumber, CancellationToken token)
    {
        return controlInput(ByteToArmDisarm.DISARMED, inputNumber, token);
    }

    private CommandResult controlInput(ByteToArmDisarm stateToSet, int number, CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        // The bound matches the array length below, so number is always a valid index into
        // byAssiciateAlarmIn.
        if (number < 0 || number >= MAX_ALARM_INPUTS)
        {
            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to control input. Invalid input number: {num}", nameof(CommandApi), number);
            return CommandResult.Failure();
        }

        var inputSetup = new NET_DVR_ALARMIN_SETUP
        {
            byAssiciateAlarmIn = new ByteToBoolEnum[MAX_ALARM_INPUTS],
            byRes = new byte[100]
        };
        // Only the selected input's entry is set to YES. Every other entry keeps the enum's
        // default value, so a single call affects one input.
        inputSetup.byAssiciateAlarmIn[number] = ByteToBoolEnum.YES;

        // Arming and disarming use separate SDK calls that receive the same single-input setup
        // structure.
        var result = stateToSet == ByteToArmDisarm.ARMED ?
            HikSDK.NET_DVR_AlarmHostSetupAlarmChan(_context.UserId, ref inputSetup) :
            HikSDK.NET_DVR_AlarmHostCloseAlarmChan(_context.UserId, ref inputSetup);

        if (result == 0)
        {
            var error = HikSDK.NET_DVR_GetLastError();
            _logger.LogError(DriverConsts.LogId, "[{0}] Input set {1} command failed. SDK error: {error}", nameof(CommandApi), stateToSet, error.ToString());
            return CommandResult.Failure();
        }

        return CommandResult.Success();
    }

    public CommandResult OutputOn(int outputNumber, CancellationToken token)
    {
        return controlOutput(OutputControlState.ON, outputNumber, token);
    }

    public CommandResult OutputOff(int outputNumber, CancellationToken token)
    {
        return controlOutput(OutputControlState.OFF, outputNumber, token);
    }

    private CommandResult controlOutput(OutputControlState stateToSet, int number, CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        // Accepts 0 to 512 inclusive, which is 513 values. The number goes to the SDK unchanged.
        if (number < 0 || number > 512)
        {
            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to control output. Invalid output number: {num}", nameof(CommandApi), number);
            return CommandResult.Failure();
        }

        // A return value of 0 means the SDK call failed. The error is then read and logged with
        // the requested state.
        if (HikSDK.NET_DVR_SetAlarmHostOut(_context.UserId, number, stateToSet) == 0)
        {
            var error = HikSDK.NET_DVR_GetLastError();
            _logger.LogError(DriverConsts.LogId, "[{0}] Output {1} command failed. SDK error: {error}", nameof(CommandApi), stateToSet, error.ToString());
            return CommandResult.Failure();
        }

        return CommandResult.Success();
    }
}
