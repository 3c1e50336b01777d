/*
 * Turns driver-level command requests into calls on the injected IRubezhApi and reports every
 * outcome as an ApiResult<string>. TCO and BCP commands are switched on their code: one code per
 * method goes to a dedicated helper, and any other code is packed into a byte payload and sent as
 * TCOCONTROL or OBJECTDOACTION. The time methods read their inputs from ISettings and delegate to
 * the API's time calls. A success carries an empty string, except GetTime, which returns the
 * formatted device time.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.services.api.interfaces;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Logging;
using TcoId = dralaria.driver.rubezh_08.module.transport.models.TcoId;
using BaseCommands = dralaria.driver.rubezh_08.module.transport.Protocol.BaseCommands;

namespace dralaria.driver.rubezh_08.module.services.api;

internal class CommandApi(ILogger logger, IRubezhApi rubezhApi) : ICommandApi
{
    /// <summary>
    /// Captured from the primary constructor and used only for error logging.
    /// </summary>
    private readonly ILogger _logger = logger;
    private readonly IRubezhApi _rubezhApi = rubezhApi;

    /// <summary>
    /// The result is either an empty-string success or a failure built from the transport response,
    /// so no packet data reaches the caller.
    /// </summary>
    public async ValueTask<ApiResult<string>> SendTcoCommand(TcoId id, ushort commandCode, CancellationToken token = default)
    {
        // Code 0x0002 is routed to SendAlarmRemoteTest before any payload is built, so it is never
        // sent as TCOCONTROL.
        switch (commandCode)
        {
            case 0x0002:
            {
                return await SendAlarmRemoteTest(id, token);
            }
            default:
            {
                var payload = new List<byte>();
                // BitConverter uses the platform's byte order, so on little-endian hosts code
                // 0x0105 is written as 05 01, followed by 0A 00 00 and then the raw id bytes.
                payload.AddRange(BitConverter.GetBytes(commandCode));
                payload.Add(0x0A);
                payload.Add(0);
                payload.Add(0);
                payload.AddRange(id.ToRaw());

                var data = payload.ToArray();
                
                var response = await _rubezhApi.SendCommand(data, BaseCommands.TCOCONTROL, token);

                if (!response.Success)
                {
                    _logger.LogError(Driver.LogId, "[{0}] Failed to send TCO command", nameof(CommandApi));
                    // The failure result is built from the transport response with a default
                    // string value, so callers see the response's failure rather than a new
                    // message.
                    return ApiResult<string>.CreateFrom<transport.models.RubezhResponsePacket>(default!, response);
                }

                return new ApiResult<string>(true, "", "");
            }
        }
    }

    public async ValueTask<ApiResult<string>> SendBcpCommand(ushort commandCode, CancellationToken token = default)
    {
        switch (commandCode)
        {
            // Code 0x008B is sent as BCPSOUNDOFF and skips the masking in the default branch.
            case 0x008B:
            {
                return await SendBcpSoundOff(token);
            }
            default:
            {
                // Only the low four bits survive, so codes 0x0083 and 0x0013 both become config 3
                // and give the frame { 100, 3, 0, 0, 0 }.
                var config = (byte)(commandCode & 0x0F);

                var data = new byte[] { 100, config, 0, 0, 0 };
                var response = await _rubezhApi.SendCommand(data, BaseCommands.OBJECTDOACTION, token);

                if (!response.Success)
                {
                    _logger.LogError(Driver.LogId, "[{0}] Failed to send BCP command", nameof(CommandApi));
                    return ApiResult<string>.CreateFrom<transport.models.RubezhResponsePacket>(default!, response);
                }

                return new ApiResult<string>(true, "", "");
            }
        }
    }

    private async ValueTask<ApiResult<string>> SendAlarmRemoteTest(TcoId id, CancellationToken token)
    {
        // The frame is 0x02, 0x02 and then the raw TCO id bytes. It is sent as OBJECTDOACTION, not
        // TCOCONTROL.
        byte[] payload = [0x02, 0x02, .. id.ToRaw()];
        ApiResult<transport.models.RubezhResponsePacket> response = await _rubezhApi.SendCommand(payload, BaseCommands.OBJECTDOACTION, token);

        return response.Success
            ? new ApiResult<string>(true, "", "")
            : ApiResult<string>.CreateFrom<transport.models.RubezhResponsePacket>(default!, response);
    }

    private async ValueTask<ApiResult<string>> SendBcpSoundOff(CancellationToken token)
    {
        // BCPSOUNDOFF is sent with an empty payload, and no error is logged on failure.
        var response = await _rubezhApi.SendCommand([], BaseCommands.BCPSOUNDOFF, token);

        return response.Success
            ? new ApiResult<string>(true, "", "")
            : ApiResult<string>.CreateFrom<transport.models.RubezhResponsePacket>(default!, response);
    }

    public async ValueTask<ApiResult<string>> GetTime(CancellationToken token = default)
    {
        var time = await _rubezhApi.GetTime(token);
        if (!time.Success)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to get time", nameof(CommandApi));
            return ApiResult<string>.CreateFrom<DateTime>(default!, time);
        }

        // The string uses a 24-hour clock with a two-digit day and month first.
        return new ApiResult<string>(true, time.Result.ToString("dd.MM.yyyy HH:mm:ss"), "");
    }

    public async ValueTask<ApiResult<string>> SetTime(ISettings settings, CancellationToken token = default)
    {
        // Each missing setting falls back to its default, which is the start of year 2000 at
        // midnight. Seconds are always zero.
        var year = settings.Get("year", 2000);
        var month = settings.Get("month", 1);
        var day = settings.Get("day", 1);
        var hours = settings.Get("hours", 0);
        var minutes = settings.Get("minutes", 0);

        DateTime time;
        try
        {
            // Out-of-range parts, such as month 13 or day 31 in April, throw here, and the method
            // returns "Invalid date" without contacting the device.
            time = new DateTime(year, month, day, hours, minutes, 0, DateTimeKind.Local);
        }
        catch (ArgumentOutOfRangeException e)
        {
            _logger.LogError(Driver.LogId, e, "[{0}] Failed to set time", nameof(CommandApi));
            return new ApiResult<string>(false, null!, "Invalid date");
        }

        var result = await _rubezhApi.SetTime(time, token);
        if (!result.Success)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to set time", nameof(CommandApi));
            return ApiResult<string>.CreateFrom(null, result);
        }

        return new ApiResult<string>(true, "", "");
    }

    public async ValueTask<ApiResult<string>> SyncTime(ISettings settings, CancellationToken token = default)
    {
        // Only the exact value 1 selects UTC, so 0, 2 or a missing key all sync in non-UTC mode.
        var isUtc = settings.Get("is_utc", 0) == 1;
        var result = await _rubezhApi.SyncTime(isUtc, token);

        if (!result.Success)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to sync time", nameof(CommandApi));
            return ApiResult<string>.CreateFrom(null, result);
        }

        return new ApiResult<string>(true, "", "");
    }
}
