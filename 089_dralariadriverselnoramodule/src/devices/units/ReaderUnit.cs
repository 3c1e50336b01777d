/*
 * Defines a reader-type unit with one state group, UNKNOWN or NORM, and an empty second list. Its
 * constructor body is empty, so it adds no properties beyond those of the base unit.
 */
namespace dralaria.driver.selnora.module.devices.units;

using dralaria.lib.driver.states;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using MediatR;
using static dralaria.driver.selnora.module.consts.PARAMS;

public class ReaderUnit : IxrarenUnit
{
	public ReaderUnit(
		string uid,
		string name,
		ISettings @params)
    : base(
		uid,
		dralaria.driver.selnora.module.consts.Objects.ODYSSEY_READER,
		name,
		UnitType.READER,
		@params,
		new StatesContainer(uid,
		[
			["UNKNOWN", "NORM"],
		],
		[])) {
	}
}
