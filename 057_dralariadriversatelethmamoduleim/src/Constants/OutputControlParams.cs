/*
 * Holds one string constant, the underscore-prefixed key for output logic.
 */
namespace dralaria.driver.satel_ethma.module.impl.Constants;

internal static class OutputControlParams
{
	internal const string LOGIC_CONTROL = "_output_logic";
}
