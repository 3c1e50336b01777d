/*
 * String constants for message parameters: four upper-case values, each equal to its own name, and
 * two lower-case parent keys.
 */
namespace dralaria.driver.satel_ethma.module.impl.Constants;

internal static class MessageParams
{
	internal const string CORE = "CORE";
	internal const string UPDATE_OBJECT = "UPDATE_OBJECT";
	internal const string DELETE = "DELETE";
	internal const string EMPTY = "EMPTY";
	internal const string PARENT_ID = "parent_id";
	internal const string PARENT_TYPE = "parent_type";
}
