/*
 * Holds the type code strings of the driver's object kinds as internal constants, one per
 * controller model and child object kind.
 */
namespace dralaria.driver.biosmart2.module.consts;

internal static class DriverTypes
{
	/// <summary>
	/// Every other value in the class starts with this one, so a StartsWith test against ROOT
	/// matches all types.
	/// </summary>
	internal const string ROOT = "AX_BIOSMART";
	internal const string BIOSMART_MINI = "AX_BIOSMART_MINI";
	/// <summary>
	/// Spellings vary: AX_BIOSMART_4 and AX_BIOSMART_4_READER have an underscore before 4, but
	/// AX_BIOSMART4_IO_OUTPUT does not.
	/// </summary>
	internal const string BIOSMART_4 = "AX_BIOSMART_4";
	internal const string BIOSMART4_IO_OUTPUT = "AX_BIOSMART4_IO_OUTPUT";
	internal const string BIOSMART_4_READER = "AX_BIOSMART_4_READER";
	internal const string BIOSMART_PROXE = "AX_BIOSMART_PROXE";
	internal const string BIOSMART_PROXE_INPUT = "AX_BIOSMART_PROXE_INPUT";
	internal const string BIOSMART_PROXE_RELAY = "AX_BIOSMART_PROXE_RELAY";
	internal const string BIOSMART_PROXE_READER = "AX_BIOSMART_PROXE_READER";
	internal const string BIOSMART_PROXE_IO_OUTPUT = "AX_BIOSMART_PROXE_IO_OUTPUT";
	internal const string BIOSMART_UNIPASS2 = "AX_BIOSMART_UNIPASS2";
	internal const string BIOSMART_UNIPASS2_INPUT = "AX_BIOSMART_UNIPASS2_INPUT";
	/// <summary>
	/// The name drops the 2 that its value AX_BIOSMART_UNIPASS2_IO_OUTPUT keeps.
	/// </summary>
	internal const string BIOSMART_UNIPASS_IO_OUTPUT = "AX_BIOSMART_UNIPASS2_IO_OUTPUT";
	internal const string BIOSMART_UNIPASS2_PVWM = "AX_BIOSMART_UNIPASS2_PVWM";
}
