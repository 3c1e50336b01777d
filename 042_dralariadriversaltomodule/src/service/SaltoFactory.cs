/*
 * Creates unit objects for the AX_SALTO service owner by mapping an internal type string to a
 * concrete unit class.
 */
using dralaria.driver.salto.module.consts;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.salto.module.service;

internal class SaltoFactory(
	ILogger<SaltoFactory> logger,
	IStringLocalizer<SaltoFactory> stringLocalizer
	) : UnitFactory<SaltoFactory>(logger, stringLocalizer)
{
	public override string Brand => "SALTO";

	public override string Model => "SHIP Client";

	public override string Version => "1.0.0";

	public override string ServiceOwner => "AX_SALTO";

	/// <summary>
	/// Four known types map to Server, Door, Zone and Encoder. Any other type, e.g.
	/// "AX_SALTO_READER", still yields a generic IxrarenUnit with UnitType.Undefined instead of
	/// failing, and keeps the given type string.
	/// </summary>
	public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
	{
		return internalType switch
		{
			"AX_SALTO" => new units.Server(uid, name, settings),
			"AX_SALTO_DOOR" => new units.Door(uid, name, settings),
			"AX_SALTO_ZONE" => new units.Zone(uid, name, settings),
			"AX_SALTO_ENCODER" => new units.Encoder(uid, name, settings),
			_ => new IxrarenUnit(uid, internalType, name, UnitType.Undefined, settings)
		};
	}
}
