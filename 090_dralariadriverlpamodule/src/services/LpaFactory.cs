using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using dralaria.primitives.consts;


namespace dralaria.driver.lpa.module.services;

public class LpaFactory(
	ILogger<LpaFactory> logger,
	IStringLocalizer<LpaFactory> stringLocalizer) : UnitFactory<LpaFactory>(logger, stringLocalizer)
{
	/// <summary>
	/// Every device kind gets an IxrarenUnit; only the unit type varies, taken from the internal type
	/// string.
	/// </summary>
	public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
	{
		var unitType = getUnitType(internalType);

		return new IxrarenUnit(uid, internalType, name, unitType, settings);
	}
	private static UnitType getUnitType(string internalType)
	{
		// Matching is exact and case-sensitive; any unlisted internal type, including an empty
		// one, maps to UnitType.Undefined.
		return internalType switch
		{
			"AX_LPA" => UnitType.Root,
			"AX_LPA_SERVER" => UnitType.Controller,
			"AX_LPA_TERMINAL" => UnitType.IpDevice,
			"AX_LPA_PANEL" => UnitType.VIDEO,
			"AX_LPA_ZONE" => UnitType.Zone,
			_ => UnitType.Undefined
		};
	}
	public override string Brand => "LUIS";
	public override string Model => "LPA";
	public override string Version => "1.0.0";
	public override string ServiceOwner => "AX_LPA";
}
