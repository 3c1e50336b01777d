/*
 * Implements the same ICommandApi operations as CommandApi, but builds messages from the v2_5
 * command models, where OpenTime is numeric rather than a string. Each supported method builds its
 * command and sends it through PushMessage with the command's Control value. It maps an "ok"
 * status field to success, and anything else to a failed result with error code -1. Address is
 * shifted to a zero-based Number as in CommandApi. The two alarm methods throw
 * NotSupportedException instead of sending anything.
 */
using Microsoft.Extensions.Logging;
using dralaria.driver.perco.module.services.api.interfaces;
using dralaria.driver.perco.module.services.api.models;
using dralaria.driver.perco.module.services.transports;
using dralaria.driver.perco.module.services.transports.models.v2_5.commands;
using System.Text.Json;
using Exdev = dralaria.driver.perco.module.services.transports.models.v2_5.commands.Exdev;
using Pad = dralaria.driver.perco.module.services.transports.models.v2_5.commands.Pad;

namespace dralaria.driver.perco.module.services.api.api_v3;

internal class CommandApiv2_5(ILogger logger, PercoTransport transport) : BaseApi(logger, transport), ICommandApi
{
    /// <summary>
    /// Activate and Normalize build the same pad message and differ only in the Activate flag. Time
    /// is forwarded as given.
    /// </summary>
    public async Task<ApiResult> Activate(CommandIOParameters parameters, CancellationToken token)
    {
        var message = new InputCommand
        {
            Pad = new Pad
            {
                Activate = true,
                Number = parameters.Address - 1, // PERCO так работает
                Time = parameters.Time
            }
        };


        var result = await this.PushMessage<InputResult>(message.Control, message, token);

        if (result.Result.Pad == "ok")
        {
            return new ApiResult(true);
        }

        return new ApiResult(false, errCode: -1);
    }

    public async Task<ApiResult> Normalize(CommandIOParameters parameters, CancellationToken token)
    {
        var message = new InputCommand
        {
            Pad = new Pad
            {
                Activate = false,
                Number = parameters.Address - 1, // PERCO так работает
                Time = parameters.Time
            }
        };


        var result = await this.PushMessage<InputResult>(message.Control, message, token);

        if (result.Result.Pad == "ok")
        {
            return new ApiResult(true);
        }

        return new ApiResult(false, errCode: -1);
    }

    /// <summary>
    /// Open does not read the type argument or the caller's Time. Every request carries OpenTime
    /// 5000 and OpenType "open once".
    /// </summary>
    public async Task<ApiResult> Open(CommandReaderParameters parameters, string type,
        CancellationToken token = default)
    {
        var message = new OpenCommand
        {
            Exdev = new Exdev
            {
                Action = "open",
                Direction = parameters.Direction,
                Number = parameters.Address - 1, // PERCO так работает
                OpenTime = 5000,
                OpenType = "open once"
            }
        };
        
        // The message is serialized with System.Text.Json only to feed the trace log. PushMessage
        // receives the object, not this string.
        var rez = JsonSerializer.Serialize(message);
        Logger.LogTrace("Perco v 2_5 Open command: {0}",rez);
        
        var result = await this.PushMessage<OpenResult>(message.Control, message, token);

        if (result.Result.Exdev == "ok")
        {
            return new ApiResult(true);
        }

        return new ApiResult(false, errCode: -1);
    }

    /// <summary>
    /// ChangeMode mirrors the CommandApi version: Address minus one, and the enum member name
    /// lowercased as AccessMode.
    /// </summary>
    public async Task<ApiResult> ChangeMode(CommandReaderParameters parameters, AccessMode newMode,
        CancellationToken token = default)
    {
        var message = new ModeCommand
        {
            Acm = new Acm
            {
                Number = parameters.Address - 1,
                Direction = parameters.Direction,
                AccessMode = newMode.ToString().ToLower()
            }
        };

        var result = await this.PushMessage<ModeResult>(message.Control, message, token);

        if (result.Result.Acm == "ok")
        {
            return new ApiResult(true);
        }

        return new ApiResult(false, errCode: -1);
    }

    /// <summary>
    /// Close sends the open command with Action "close", OpenTime 0 and an empty OpenType.
    /// </summary>
    public async Task<ApiResult> Close(CommandReaderParameters parameters, CancellationToken token)
    {
        var message = new OpenCommand
        {
            Exdev = new Exdev
            {
                Action = "close",
                Direction = parameters.Direction,
                Number = parameters.Address - 1, // PERCO так работает
                OpenTime = 0,
                OpenType = ""
            }
        };

        var result = await this.PushMessage<OpenResult>(message.Control, message, token);

        // Exdev in the reply carries the status for both open and close requests.
        if (result.Result.Exdev == "ok")
        {
            return new ApiResult(true);
        }

        return new ApiResult(false, errCode: -1);
    }

    /// <summary>
    /// Because the method is not async, it throws at call time instead of returning a faulted task,
    /// so callers see the exception before any await.
    /// </summary>
    public Task<ApiResult> HandleAlarm(CommandExecParameters parameters, CancellationToken token)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// RaiseAlarm behaves the same way: it sends no message and throws synchronously.
    /// </summary>
    public Task<ApiResult> RaiseAlarm(CommandExecParameters parameters, CancellationToken token)
    {
        throw new NotSupportedException();
    }
}
