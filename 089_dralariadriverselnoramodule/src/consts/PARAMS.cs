/*
 * Names the settings keys that the unit constructors look up through ISettings.Get, plus an
 * internal logger identifier; the keys are static fields rather than constants.
 */
namespace dralaria.driver.selnora.module.consts;

public class PARAMS {

	internal const int LoggerID = 146;

	public static string URL			= "url";
	public static string LOGIN			= "login";
	public static string PASSWORD		= "password";
	public static string ODYSSEY_ID		= "odyssey_id";
	public static string ODYSSEY_NAME	= "odyssey_name";
	public static string ODYSSEY_MAC	= "odyssey_mac";
	public static string ODYSSEY_INSIDE_READER_ID	= "inside_reader";
	public static string ODYSSEY_OUTSIDE_READER_ID	= "outside_reader";
}
