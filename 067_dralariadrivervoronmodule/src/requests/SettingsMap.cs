using dralaria.driver.voron.module.consts;

namespace dralaria.driver.voron.module.requests;

/// <summary>
/// Setting names of the units: the root's address and port of the controller, and each unit's
/// address with the rubezh that holds it.
/// </summary>
internal static class SettingsMap
{
    internal const string Address = Constants.PARAM_ADDRESS;
    internal const string Port = "port";
    internal const string RubezhId = Constants.PARAM_RUBEZH_ID;
}
