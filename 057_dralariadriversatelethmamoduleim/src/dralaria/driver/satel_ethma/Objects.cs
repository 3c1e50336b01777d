/*
 * Names the internal object types: the root connection service and the SATEL_ETHMA device node.
 */
namespace dralaria.driver.satel_ethma;

internal static class Objects
{
    internal const string ROOT = "SATEL_ETHMA_CONNECTION_SERVICE";
    internal const string SATEL_ETHMA = "SATEL_ETHMA";
}
