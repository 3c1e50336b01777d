/*
 * Reaction names as string constants. Each value equals its constant's name with any CTRL_ prefix
 * removed; for example, CTRL_BYPASS_ALL holds "BYPASS_ALL".
 */
namespace RunModule
{
	static class RubiconReacts
	{
		internal const string INITS_PASSED = "INITS_PASSED";
		internal const string READ_CFG = "READ_CFG";
		internal const string WRITE_CFG = "WRITE_CFG";
		internal const string WRITE_ACS = "WRITE_ACS";
		internal const string GET_TIME = "GET_TIME";
		internal const string SET_TIME = "SET_TIME";
		/// <summary>
		/// Of these control strings, only RESET, BYPASS, DUTY, LOCK and UNLOCK equal a
		/// ControlDevice member name. Enum.Parse on the others, such as ENBL or ARM, finds no
		/// member.
		/// </summary>
		internal const string CTRL_RESET = "RESET";
		internal const string CTRL_ENBL = "ENBL";
		internal const string CTRL_DSBL = "DSBL";
		internal const string CTRL_BYPASS = "BYPASS";
		internal const string CTRL_DUTY = "DUTY";
		internal const string CTRL_OPEN = "OPEN";
		internal const string CTRL_LOCK = "LOCK";
		internal const string CTRL_UNLOCK = "UNLOCK";
		internal const string CTRL_ARM = "ARM";
		internal const string CTRL_DISARM = "DISARM";
		internal const string CTRL_BYPASS_NOT_DUTY = "BYPASS_NOT_DUTY";
		internal const string CTRL_DUTY_BYPASSED = "DUTY_BYPASSED";
		internal const string CTRL_BYPASS_ALL = "BYPASS_ALL";
		internal const string OP_GRANTED = "OP_GRANTED";
		internal const string OP_DENIED = "OP_DENIED";
		internal const string AD_FIND = "AD_FIND";
		/// <summary>
		/// These reverse the word order of the bind command enum's START_BIND and STOP_BIND, so
		/// their text differs from those member names.
		/// </summary>
		internal const string BIND_START = "BIND_START";
		internal const string BIND_STOP = "BIND_STOP";
		internal const string BIND_DELETE = "BIND_DELETE";
		internal const string START = "START";
		internal const string STOP = "STOP";
	}
}
