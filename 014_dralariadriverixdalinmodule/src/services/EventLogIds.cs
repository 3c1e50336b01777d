using dralaria.driver.ixdalin.module.consts;

namespace dralaria.driver.ixdalin.module.services;

/// <summary>
/// Event ids of the driver's and the data consumer's log lines: the driver's log id.
/// </summary>
internal static class EventLogIds
{
    internal const int PostInitialize = PARAMS.LoggerID;
}

internal static class IxdalinEventIds
{
    internal const int Ixraren = PARAMS.LoggerID;
}
