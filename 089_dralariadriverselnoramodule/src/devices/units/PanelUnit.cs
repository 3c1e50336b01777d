/*
 * Defines a controller-type unit with a single UNKNOWN, ONLINE or OFFLINE state group, with
 * OFFLINE also passed as a separate list. Its constructor reads the ID, name and MAC address from
 * the settings.
 */
namespace dralaria.driver.selnora.module.devices.units;

using dralaria.lib.driver.states;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using MediatR;
using static dralaria.driver.selnora.module.consts.PARAMS;

public class PanelUnit : IxrarenUnit
{
	public PanelUnit(
		string uid,
		string name,
		ISettings @params)
    : base(
		uid,
		dralaria.driver.selnora.module.consts.Objects.ODYSSEY_PANEL,
		name,
		UnitType.CONTROLLER,
		@params,
		new StatesContainer(uid,
		[
			["UNKNOWN", "ONLINE", "OFFLINE"]
		],
		["OFFLINE"])) {

		this.OdysseyID			= @params.Get<int>(ODYSSEY_ID, -1);
		this.OdysseyName		= @params.Get<string>(ODYSSEY_NAME, "Odyssey door");
		// PadLeft only lengthens short values: "1A2B3C" becomes "0000001A2B3C", while a MAC of 12
		// or more characters is kept unchanged.
		this.OdysseyMacAddress	= @params.Get<string>(ODYSSEY_MAC, "FFFFFFFFFFFF").PadLeft(12, '0');
	}

	public int		OdysseyID			{ get; set; }
	public string	OdysseyName			{ get; set; }
	public string	OdysseyMacAddress	{ get; set; }
	public string	StatusID			{ get; set; }
}
