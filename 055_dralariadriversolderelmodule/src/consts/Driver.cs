/*
 * Holds the driver's fixed identity strings, its logging event id and the key names of its
 * connection parameters.
 */
using dralaria.commons.drivers.enums;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.solderel.module.consts;
internal static class Driver
{
	/// <summary>
	/// nameof gives the enum member's name, so this stays a compile-time constant.
	/// </summary>
	internal const string BRAND = $"{nameof(AR_ExternalSystemCode.SoldeRel)}";
	internal const string MODEL = "Access360";
	internal const string VERSION = "1.0.0";
	internal const string ASM = "dralaria.driver.solderel";
	internal const string INTERNAL_TYPE = "DRALARIA_SOLDEREL";
	/// <summary>
	/// Each read builds a new EventId, number 115, named by BRAND.
	/// </summary>
	internal static EventId LogId { get => new(115, Driver.BRAND); }

	/// <summary>
	/// Key names, one for each ConnectionSettings field.
	/// </summary>
	internal class Params
	{
		internal const string IP_ADDRESS = "ip_address";
		internal const string PORT = "port";
		internal const string LOGIN = "login";
		internal const string PASSWORD = "password";
	}
}
