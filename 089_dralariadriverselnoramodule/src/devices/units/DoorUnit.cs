/*
 * Defines a lock-type unit whose states fall into four groups: door position, lock state, override
 * mode and access mode. The held-open and forced-open positions are passed again as a separate
 * list. The constructor then copies the Odyssey ID, the name and the inside and outside reader IDs
 * from the settings onto properties.
 */
namespace dralaria.driver.selnora.module.devices.units;

using dralaria.lib.driver.states;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using MediatR;
using static dralaria.driver.selnora.module.consts.PARAMS;

public class DoorUnit : IxrarenUnit
{
	public DoorUnit(
		string uid,
		string name,
		ISettings @params)
    : base(
		uid,
		dralaria.driver.selnora.module.consts.Objects.ODYSSEY_DOOR,
		name,
		UnitType.Lock,
		@params,
		new StatesContainer(uid,
		[
			["UNKNOWN", "POSITION_CLOSED", "POSITION_OPEN", "POSITION_HELD_OPEN", "POSITION_FORCED_OPEN"],
			["LOCK_LOCKED", "LOCK_UNLOCKED"],
			["NOOVERRIDE", "OVERRIDDENUNTILRESUME", "OVERRIDDENUNTILNEXTSCHEDULE", "OVERRIDDENUNTILTIMEDURATION"],
			["LOCKDOWN", "UNLOCK", "PIN", "CARD", "CARDORPIN", "CARDANDPIN", "DUALCARD", "UNLOCKWITHFIRSTCARDIN"]
		],
		["POSITION_HELD_OPEN", "POSITION_FORCED_OPEN"])) {
        
		// A missing numeric setting gives -1, so -1 means no ID is configured. StatusID is not set
		// here and stays null.
		this.OdysseyID = @params.Get<int>(ODYSSEY_ID, -1);
		this.OdysseyName = @params.Get<string>(ODYSSEY_NAME, "Odyssey door");
		this.InsideReaderID = @params.Get<int>(ODYSSEY_INSIDE_READER_ID, -1);
		this.OutsideReaderID = @params.Get<int>(ODYSSEY_OUTSIDE_READER_ID, -1);
	}

	public int OdysseyID { get; set; }
    public string OdysseyName { get; set; }
	public string StatusID { get; set; }
	public int InsideReaderID { get; set; }
	public int OutsideReaderID { get; set; }
}
