/*
 * Sends control commands to the device through the inherited PushMessage, one request per method:
 * pad activate and normalize, exdev open and close, alarm raise and clear, and access mode change.
 * Each method builds a typed command object and passes that object's Control value together with
 * the object to PushMessage. It then reads the single status field of the reply that matches the
 * command type. Every method returns a successful ApiResult when that field equals "ok", and a
 * failed one with error code -1 otherwise. In every command the caller's Address is reduced by one
 * before it goes into Number.
 */
using Microsoft.Extensions.Logging;
using dralaria.driver.perco.module.services.api.interfaces;
using dralaria.driver.perco.module.services.api.models;
using dralaria.driver.perco.module.services.transports;
using dralaria.driver.perco.module.services.transports.models.v3.command;
using Exdev = dralaria.driver.perco.module.services.transports.models.v3.command.Exdev;
using Pad = dralaria.driver.perco.module.services.transports.models.v3.command.Pad;
using Alarm = dralaria.driver.perco.module.services.transports.models.v3.command.Alarm;

namespace dralaria.driver.perco.module.services.api.api_v3;

internal class CommandApi(ILogger logger, PercoTransport transport) : BaseApi(logger, transport), ICommandApi
{
    /// <summary>
    /// Activate and Normalize differ only in the Activate flag. Both forward the caller's Time
    /// unchanged.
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


        // Control is read from the command object itself, so the request name passed to
        // PushMessage comes from the message type rather than a literal.
        var result = await this.PushMessage<InputResult>(message.Control, message, token);

        // The comparison is exact and case-sensitive, so a status such as "OK" or a null Pad
        // counts as failure.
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
    /// Close reuses the open command with Action "close" and empty strings for OpenTime and
    /// OpenType.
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
                OpenTime = "",
                OpenType = ""
            }
        };

        var result = await this.PushMessage<OpenResult>(message.Control, message, token);

        if (result.Result.Exdev == "ok")
        {
            return new ApiResult(true);
        }

        return new ApiResult(false, errCode: -1);
    }

    /// <summary>
    /// Clearing an alarm sends the alarm command with Activate false. RaiseAlarm sends the same
    /// command with Activate true.
    /// </summary>
    public async Task<ApiResult> HandleAlarm(CommandExecParameters parameters, CancellationToken token = default)
    {
        var message = new AlarmCommand
        {
            Alarm = new Alarm
            {
                Activate = false,
                Number = parameters.Address - 1, // PERCO так работает
            }
        };

        // Success is judged from the Alarm status field of the reply, not from the Pad or Exdev
        // fields used by the other commands.
        var result = await this.PushMessage<AlarmResult>(message.Control, message, token);

        if (result.Result.Alarm == "ok")
        {
            return new ApiResult(true);
        }

        return new ApiResult(false, errCode: -1);
    }

    public async Task<ApiResult> Open(CommandReaderParameters parameters, string type,
        CancellationToken token)
    {
        // Time is multiplied by 1000 and sent as a string, so 3 becomes "3000". The type argument
        // is passed through as OpenType unchanged.
        var message = new OpenCommand
        {
            Exdev = new Exdev
            {
                Action = "open",
                Direction = parameters.Direction,
                Number = parameters.Address - 1, // PERCO так работает
                OpenTime = (parameters.Time * 1000).ToString(),
                OpenType = type
            }
        };

        var result = await this.PushMessage<OpenResult>(message.Control, message,token);

        if (result.Result.Exdev == "ok")
        {
            return new ApiResult(true);
        }

        return new ApiResult(false, errCode: -1);
    }

    public async Task<ApiResult> RaiseAlarm(CommandExecParameters parameters, CancellationToken token = default)
    {
        var message = new AlarmCommand
        {
            Alarm = new Alarm
            {
                Activate = true,
                Number = parameters.Address - 1, // PERCO так работает
            }
        };

        var result = await this.PushMessage<AlarmResult>(message.Control, message,token);

        if (result.Result.Alarm == "ok")
        {
            return new ApiResult(true);
        }

        return new ApiResult(false, errCode: -1);
    }

    /// <summary>
    /// The enum member name is lowercased for the wire, so a member named Free would be sent as
    /// "free". This command's Number also uses Address - 1, like the others.
    /// </summary>
    public async Task<ApiResult> ChangeMode(CommandReaderParameters parameters, AccessMode newMode, CancellationToken token = default)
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

        // Acm is the status field for mode changes. Any value other than "ok" gives errCode -1.
        if (result.Result.Acm == "ok")
        {
            return new ApiResult(true);
        }

        return new ApiResult(false, errCode: -1);
    }
}
