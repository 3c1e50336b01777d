/*
 * Builds command parameter objects from Perco units and maps string action ids to calls on the
 * command, config and grubber APIs. Callers first turn an Executor, Reader or Pad into parameters,
 * then hand those parameters and an action id to the matching PerformAction overload. An
 * unrecognised id returns a failed ApiResult and makes no API call.
 */
using dralaria.driver.perco.module.interfaces.resource;
using dralaria.driver.perco.module.services.api.interfaces;
using dralaria.driver.perco.module.services.api.models;
using dralaria.driver.perco.module.unit.child;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.perco.module.services.extensions;

internal static class CommandExtensions
{
    /// <summary>
    /// Commands aimed at the executor itself need only its address.
    /// </summary>
    internal static CommandExecParameters GetCommandParams(this Executor executor)
    {
       return new CommandExecParameters
       {
           Address = executor.Address
       };
    }

    /// <summary>
    /// The address comes from the executor, not the reader; only the direction is taken from the
    /// reader. The "time" setting is read with (byte)5 as its second argument, which types Time as
    /// a byte.
    /// </summary>
    internal static CommandReaderParameters GetCommandParams(this Executor executor, Reader direction, ISettings settings)
    {
        return new CommandReaderParameters
        {
            Address = executor.Address,
            Direction = direction.Direction,
            Time = settings.Get("time", (byte)5)
        };
    }

    /// <summary>
    /// This matches the executor overload, except that the address is the reader's own.
    /// </summary>
    internal static CommandReaderParameters GetCommandParams(this Reader direction, ISettings settings)
    {
        return new CommandReaderParameters
        {
            Address = direction.Address,
            Direction = direction.Direction,
            Time = settings.Get("time", (byte)5)
        };
    }

    internal static CommandIOParameters GetCommandParams(this Pad pad)
    {
        return new CommandIOParameters
        {
            Address = pad.Address
        };
    }

    internal static async ValueTask<ApiResult> PerformAction(this ICommandApi api,
        CommandExecParameters execParameters,
        string actionId,
        CancellationToken token)
    {
        // An unknown id returns a failure with an empty message and error code -1, without calling
        // the API.
        return actionId switch
        {
            "HANDLE_ALARM" => await api.HandleAlarm(execParameters, token),
            "RAISE_ALARM" => await api.RaiseAlarm(execParameters, token),
            _ => new ApiResult(false, string.Empty, -1)
        };
    }

    internal static async ValueTask<ApiResult> PerformAction(this ICommandApi api,
        CommandReaderParameters readerParameters,
        string actionId,
        CancellationToken token)
    {
        // The three open variants share one call, and the id is lower-cased and passed on, so
        // "OPEN_ONCEALWAYS" becomes "open_oncealways". The mode ids each map to one AccessMode
        // value.
        return actionId switch
        {
            "OPEN_ONCE" or "OPEN_ONCEALWAYS" or "OPEN_ALWAYS" => await api.Open(readerParameters, actionId.ToLower(),
                token),
            "CLOSE" => await api.Close(readerParameters, token),
            "TO_OPEN_MODE" => await api.ChangeMode(readerParameters, AccessMode.Open, token),
            "TO_CLOSED_MODE" => await api.ChangeMode(readerParameters, AccessMode.Close, token),
            "TO_CONTROL_MODE" => await api.ChangeMode(readerParameters, AccessMode.Control, token),
            _ => new ApiResult(false, string.Empty, -1)
        };
    }

    internal static async ValueTask<ApiResult> PerformAction(this ICommandApi api,
        CommandIOParameters ioParameters,
        string actionId,
        CancellationToken token)
    {
        return actionId switch
        {
            "ACTIVATE" => await api.Activate(ioParameters, token),
            "NORMALIZE" => await api.Normalize(ioParameters, token),
            _ => new ApiResult(false, string.Empty, -1)
        };
    }

    internal static async ValueTask<ApiResult> PerformAction(this IConfigApi api,
        string actionId,
        CancellationToken token)
    {
        // Unknown ids here return error code -2 rather than the -1 used by the command overloads.
        return actionId switch
        {
            "SYNCHRO_TIME" => await api.SetTime(DateTime.Now, token),
            _ => new ApiResult(false, string.Empty, -2),
        };
    }

    internal static async ValueTask<ApiResult<int>> PerformAction(this IGrubberApi api,
        string actionId,
        CancellationToken token)
    {
        // The failure result carries 0 as its value.
        return actionId switch
        {
            "GET_USER_COUNT" => await api.GetUserCount(token),
            _ => new ApiResult<int>(false, string.Empty, -2, 0),
        };
    }
}
