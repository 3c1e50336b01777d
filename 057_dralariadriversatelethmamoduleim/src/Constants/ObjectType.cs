/*
 * Six object type identifiers are held as string constants, each value identical to its constant
 * name and beginning with SATEL_ETHMA, so every type shares one prefix.
 */
namespace dralaria.driver.satel_ethma.module.impl.Constants;

internal static class ObjectType
{
	internal const string SATEL_ETHMA_CONNECTION_SERVICE = "SATEL_ETHMA_CONNECTION_SERVICE";
	internal const string SATEL_ETHMA = "SATEL_ETHMA";
	internal const string SATEL_ETHMA_INPUT = "SATEL_ETHMA_INPUT";
	internal const string SATEL_ETHMA_OUTPUT = "SATEL_ETHMA_OUTPUT";
	internal const string SATEL_ETHMA_ONE_WIRE = "SATEL_ETHMA_ONE_WIRE";
	internal const string SATEL_ETHMA_INPUT_AC = "SATEL_ETHMA_INPUT_AC";
}
