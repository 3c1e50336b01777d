/*
 * Builds a unit's TcoId from its serial and Rubezh id. It also reads hid_link from the common
 * settings, with an empty string as the default.
 */
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.extensions;

internal static class TcoPropertyExtensions
{
    internal static TcoId GetTcoId(this ITcoUnit unit)
    {
        return new TcoId(unit.GetSerial(), unit.GetRubezhId());
    }

    internal static string GetHidLink(this ITcoUnit unit)
    {
        return unit.GetCommonSettings().Get("hid_link", "");
    }
}
