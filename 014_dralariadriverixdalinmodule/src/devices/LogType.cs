using dralaria.driver.ixdalin.module.consts;

namespace dralaria.driver.ixdalin.module.devices;

/// <summary>
/// Event ids of the controller logic's log lines.
/// </summary>
internal enum LogType
{
    PasDriverError = PARAMS.LoggerID
}
