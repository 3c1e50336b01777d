/*
 * Holds two key strings for descriptions of state changes and value changes.
 */
namespace dralaria.driver.opc.da.module.consts;

internal static class Localization
{
	internal const string STATE_CHANGED_DESC = "state_changed_desc";
	internal const string VALUE_CHANGED_DESC = "value_changed_desc";
}
