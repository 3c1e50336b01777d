/*
 * Event name strings as constants. LINK_OK, LINK_LOST and MULTI_CONNECT hold the same text as the
 * state constants of those names, so a bare string cannot tell an event from a state.
 */
namespace RunModule
{
	static class RubiconEvents
	{
		internal const string SYSTEM_MESSAGE = "SYSTEM_MESSAGE";
		internal const string UNKNOWN_MESSAGE = "UNKNOWN_MESSAGE";
		internal const string LINK_OK = "LINK_OK";
		internal const string LINK_LOST = "LINK_LOST";
		internal const string CHECK_INITS = "CHECK_INITS";
		internal const string CARD_READED = "CARD_READED";
		internal const string STATUS_CHANGED = "STATUS_CHANGED";
		internal const string BIND_INFO = "BIND_INFO";
		internal const string MULTI_CONNECT = "MULTI_CONNECT";
	}
}
