/*
 * Sends v2.5 control commands for pads, executor open and close, and access mode changes through
 * the BaseApi message channel. Each supported method builds a command object and awaits
 * PushMessage, keyed by the command's Control value. The reply's status field must equal "ok"
 * exactly to give a success result with code 0. Anything else gives a failure with code -1.
 * Executor addresses are converted from the caller's 1-based numbering to the device's 0-based
 * numbering. Arming, disarming, alarm handling and raising, and reader mode changes throw
 * NotSupportedException instead of returning a failed result.
 */
using dralaria.driver.perco.module.interfaces.resource;
using dralaria.driver.perco.module.api.api_result;
using dralaria.driver.perco.module.api.impl.api_v3;
using dralaria.driver.perco.module.api.impl.data;
using dralaria.driver.perco.module.api.interfaces;
using dralaria.driver.perco.module.api.model.v3;
using dralaria.driver.perco.module.api.models;
using dralaria.driver.perco.module.api.models.v2_5.commands;

using Microsoft.Extensions.Logging;

using System;
using System.Text.Json;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;

namespace dralaria.driver.perco.module.api.impl.api_v3;
public class CommandApiv2_5 : BaseApi, ICommandApi
{
    public CommandApiv2_5(ILogger logger, ChannelWriter<DataContainer<object>> writer, ChannelReader<RawJson> reader) : base(logger, writer, reader)
    {
    }

    #region Pad

    /// <summary>
    /// The pad number is sent as the address exactly as given, with no 1-based conversion, and time
    /// is forwarded unchanged. A null or any other reply value counts as failure.
    /// </summary>
    public async Task<ApiResult> Activate(byte address, int time, CancellationToken token)
    {
        var cmd = new InputCommand
        {
            Pad = new models.v2_5.commands.Pad
            {
                Activate = true,
                Number = address,
                Time = time
            }
        };
        var result = await PushMessage<InputResult>(cmd.Control, cmd, token);

        if (result.Result.Pad == "ok")
            return new ApiResult(true, "", 0);

        return new ApiResult(false, "", -1);
    }

    /// <summary>
    /// Sends the same pad command as Activate but with Activate set to false. The time is still
    /// sent.
    /// </summary>
    public async Task<ApiResult> Normalize(byte address, int time, CancellationToken token)
    {
        var cmd = new InputCommand
        {
            Pad = new models.v2_5.commands.Pad
            {
                Activate = false,
                Number = address,
                Time = time
            }
        };
        var result = await PushMessage<InputResult>(cmd.Control, cmd, token);

        if (result.Result.Pad == "ok")
            return new ApiResult(true, "", 0);

        return new ApiResult(false, "", -1);
    }
    #endregion

    #region Executor
    /// <summary>
    /// Callers of the unsupported operations in this region get an exception rather than an
    /// ApiResult, so they must catch NotSupportedException.
    /// </summary>
    public Task<ApiResult> Arm(IZone zone, CancellationToken token)
    {
        throw new NotSupportedException();
    }

    public Task<ApiResult> ChangeMode(IReader reader, byte newMode, CancellationToken token)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// Example: address 2 with direction 1 gives device number 2, and address 2 with direction 0
    /// gives number 1. The Direction field itself is always sent as 0.
    /// </summary>
    public async Task<ApiResult> Close(int address, int direction, CancellationToken token)
    {
        ///<notes>
        /// while address represent number on dev as 1... increments we need to process it as 0... increment
        /// Direction 0 we calculate in address that why we just incremnt it with directions
        ///</notes>
        
        var cmd = new OpenCommand()
        {
            Exdev = new Exdev()
            {
                Action = "close",
                Direction = 0,
                Number = address + direction - 1,
                OpenTime = 0,
                OpenType = ""
            }
        };

        var result = await PushMessage<OpenResult>(cmd.Control, cmd, token);

        // Only the exdev status of the reply decides the outcome.
        if (result.Result.Exdev == "ok")
            return new ApiResult(true, "", 0);

        return new ApiResult(false, "", -1);
    }

    public Task<ApiResult> Disarm(IZone zone, CancellationToken token = default)
    {
        throw new NotSupportedException();
    }


    /// <summary>
    /// к сожалению PERCO-S20 не имеет функции сброса тревоги с помощью команд
    /// с сайта PERCO:
    /// <see href="https://wiki.perco.ru/index.php/PERCO-S20_:%D0%9E%D0%BF%D0%B8%D1%81%D0%B0%D0%BD%D0%B8%D0%B5_API#.D0.A1.D0.B1.D1.80.D0.BE.D1.81_.D1.82.D1.80.D0.B5.D0.B2.D0.BE.D0.B3.D0.B8"/>
    /// </summary>
    /// <exception cref="NotSupportedException"></exception>
    public Task<ApiResult> HandleAlarm(IExecutorConfig executor, CancellationToken token = default)
    {
        throw new NotSupportedException();
    }

    public Task<ApiResult> HandleAlarm(IZone executor, CancellationToken token = default)
    {
        throw new NotSupportedException();
    }

    public Task<ApiResult> RaiseAlarm(IExecutorConfig executor, CancellationToken token = default)
    {
        throw new NotSupportedException();
    }

    public async Task<ApiResult> Open(int address, int direction, byte time, string type, CancellationToken token = default)
    {
        // Unlike Close, the direction goes in its own field and the number is just address minus
        // 1. Address 1 with direction 1 is sent as number 0, direction 1.
        var cmd = new OpenCommand()
        {
            Exdev = new Exdev()
            {
                Action = "open",
                Direction = direction,
                Number = address - 1,
                OpenTime = 5000,
                OpenType = "open once"
            }
        };
        // The JSON text is used only for the trace log. PushMessage is given the command object.
        var cmdJson = JsonSerializer.Serialize(cmd);

        Logger.LogTrace("Perco v 2_5 Open command: {0}", cmdJson);

        var result = await PushMessage<OpenResult>(cmd.Control, cmd, token);

        if (result.Result.Exdev == "ok")
            return new ApiResult(true, "", 0);

        return new ApiResult(false, "", -1);
    }

    public async Task<ApiResult> ChangeMode(IExecutorConfig executor, int direction, AccessMode newMode, CancellationToken token = default)
    {
        // The executor's 1-based Address becomes the device's 0-based number. The mode is sent as
        // the enum member's name in lower case, so enum names must match the device's mode
        // strings.
        var cmd = new ModeCommand()
        {
            Acm = new Acm()
            {
                Number = executor.Address - 1,
                Direction = direction,
                AccessMode = newMode.ToString().ToLower()
            }
        };

        var result = await PushMessage<ModeResult>(cmd.Control, cmd, token);

        // Success depends only on the acm status field being exactly "ok".
        if (result.Result.Acm == "ok")
            return new ApiResult(true, "", 0);

        return new ApiResult(false, "", -1);
    }
    #endregion
}
