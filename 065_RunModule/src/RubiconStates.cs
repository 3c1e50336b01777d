/*
 * State name strings as constants. AREA_TCO_LOST and LINK_LOST both hold "LINK_LOST", and
 * AREA_TCO_NORM holds "NORM" rather than its own name. As a result, a state string read back can
 * match more than one constant.
 */
namespace RunModule
{
	static class RubiconStates
	{
		internal const string LINK_OK = "LINK_OK";
		internal const string AW_NOT_READY = "AW_NOT_READY";
		internal const string AREA_TCO_NORM = "NORM";
		internal const string AREA_TCO_LOST = "LINK_LOST";
		internal const string OK = "OK";
		internal const string LINK_LOST = "LINK_LOST";
		internal const string BOOTLOADER = "BOOTLOADER";
		internal const string MULTI_CONNECT = "MULTI_CONNECT";
		internal const string FIRE1 = "FIRE1";
		internal const string FIRE2 = "FIRE2";
		internal const string INTRUSION = "INTRUSION";
		internal const string ALARM = "ALARM";
		internal const string ERROR = "ERROR";
		internal const string LOST = "LOST";
		internal const string CRACKED = "CRACKED";
		internal const string HELDED = "HELDED";
		internal const string FAILURE = "FAILURE";
		internal const string TAMPER = "TAMPER";
	}
}
