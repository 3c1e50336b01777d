/*
 * Lower-case string keys for reaction parameters; SRC_SENDER alone carries a double-underscore
 * prefix, which keeps it distinct from SENDER.
 */
namespace dralaria.driver.satel_ethma.module.impl.Constants;

internal static class ReactParams
{
	internal const string USER_ID = "user_id";
	internal const string USER_NAME = "user_name";
	internal const string NAME = "name";
	internal const string SENDER = "sender";
	internal const string SRC_SENDER = "__src_sender";
	internal const string EVENT_ID = "event_id";
}
