/*
 * Holds control name strings shared by IO points: the IO identifier and icon inversion.
 */
namespace dralaria.driver.satel_ethma.module.impl.Constants;

internal static class EthmaIOControlParams
{
    internal const string ID_CONTROL = "_id_ethma_io";
    internal const string REVERSE_ICON_CONTROL = "_invert_icon";
}
