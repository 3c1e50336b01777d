using dralaria.driver.heart.module.consts;
using dralaria.driver.heart.module.models;
using dralaria.driver.heart.module.models.third;
using dralaria.driver.heart.module.services.repository.models;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.heart.module.extensions;

using StructModuleType = dralaria.driver.heart.module.models.third.StructModuleType;

/// <summary>
/// Extension methods for converting models
/// </summary>
internal static class ConverterExtensions
{
    /// <summary>
    /// Convert StructModuleType response to InternalDevice
    /// </summary>
    internal static InternalDevice? ToInternalDevice(
        this StructModuleType source,
        ILogger logger,
        int moduleNumber)
    {
        var responseStr = source.ModuleName;
        logger.LogTrace(
            DriverConst.LOG_ID,
            "Model type response for terminal {moduleNumber}: {response}",
            moduleNumber,
            responseStr);

        // If response contains error indication, return null
        if (IsErrorResponse(responseStr))
        {
            // Callers get null instead of a device, so an error reply never produces a terminal
            // record.
            return null;
        }

        // The module name becomes the device name and the module number its address.
        return new InternalDevice(responseStr, moduleNumber);
    }

    /// <summary>
    /// Convert StructModuleType response to InternalState
    /// </summary>
    internal static InternalState ToInternalState(
        this StructModuleType source,
        ILogger logger,
        int terminalId)
    {
        var responseStr = source.ModuleName;
        logger.LogTrace(
            DriverConst.LOG_ID,
            "State response for terminal {terminalId}: {response}",
            terminalId,
            responseStr);

        // The same error test decides connection, so an empty reply marks the terminal
        // disconnected.
        var isConnected = !IsErrorResponse(responseStr);

        return new InternalState(terminalId, isConnected);
    }

    /// <summary>
    /// Check if response indicates an error
    /// </summary>
    private static bool IsErrorResponse(string responseStr)
    {
        if (string.IsNullOrEmpty(responseStr))
            return true;

        // Replies ending in "ERROR" or starting with "Recv", in any case, count as errors; null or
        // empty replies count as errors too.
        return responseStr.EndsWith("ERROR", StringComparison.OrdinalIgnoreCase) ||
               responseStr.StartsWith("Recv", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Convert InternalDevice to HeartTerminal DB model
    /// </summary>
    internal static HeartTerminal ToDbModel(this InternalDevice source)
    {
        // Cards starts empty rather than null; card records are built separately with this
        // terminal number.
        return new HeartTerminal
        {
            TerminalNumber = source.Address,
            Cards = []
        };
    }

    /// <summary>
    /// Convert structAccessCard to HeartCard DB model
    /// </summary>
    internal static HeartCard ToDbModel(
        this structAccessCard source,
        int terminalNumber)
    {
        // The terminal number comes from the caller; the card struct carries none.
        return new HeartCard
        {
            TerminalNumber = terminalNumber,
            Card = source.AccessCardNo
        };
    }
}
