/*
 * Builds the RootSettings that PeridectPlusApiFactory.GetPeridectPlusApi takes. It copies the IP
 * address and RTU key from the root unit's settings through GetValidated, which is given the
 * localizer.
 */
using dralaria.driver.peridect_plus.module.api.models;
using dralaria.driver.peridect_plus.module.consts;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.peridect_plus.module.utils;

internal static class UnitExtension
{
    internal static RootSettings GetRootSettigs(this IUnit root, IStringLocalizer localizer) =>
        new()
        {
            IpAddress = root.Settings.GetValidated<string>(Params.IP_ADDRESS, localizer),
            RtuKey = root.Settings.GetValidated<string>(Params.RTU_KEY, localizer)
        };
}
