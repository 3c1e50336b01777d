/*
 * Holds string constants: brand and model labels, the assembly name, and the type identifiers that
 * each unit class passes to its base constructor.
 */
namespace dralaria.driver.selnora.module.consts;

public class Objects {
    public const string BRAND			= "Cyvonix";
    public const string MODEL		= "Odyssey";

	public const string ASM_NAME	= "dralaria.driver.selnora";

	public const string ODYSSEY_SYSTEM	= "AX_ODYSSEY_SYSTEM";
	public const string ODYSSEY_PANEL	= "AX_ODYSSEY_PANEL";
	public const string ODYSSEY_DOOR	= "AX_ODYSSEY_DOOR";
	public const string ODYSSEY_READER	= "AX_ODYSSEY_READER";
}
