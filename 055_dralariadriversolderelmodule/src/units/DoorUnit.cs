/*
 * Door unit that is also an access point under a branch. It reads its branch id, branch name and
 * MAC from settings and exposes the reader units beneath it.
 */
using System.Collections.Generic;
using System.Linq;
using dralaria.driver.solderel.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.solderel.module.units;

public class DoorUnit : BaseUnit, IBranchUnit, IAccessPoint
{
	internal const string INTERNAL_TYPE = "DRALARIA_SOLDEREL_DOOR";

	internal const string BRANCH_ID = "branch_id";
	internal const string BRANCH_NAME = "branch_name";
	internal const string MAC = "mac";

	public int BranchId => Settings.Get<int>(BRANCH_ID, -1);

	public string BranchName => Settings.Get<string>(BRANCH_NAME, string.Empty);

	public string Mac => Settings.Get<string>(MAC, string.Empty);

	public DoorUnit(string uid, string unitType, string name, ISettings settings) :
		base(uid, unitType, name, UnitType.DEVICE, settings, createStatesContainer(uid, BindsState, Alarms))
	{
	}

	/// <summary>
	/// Two separate state groups, door position and lock mode. NodeExtension.GetDoorNode supplies
	/// one entry for each group.
	/// </summary>
	private static string[][] BindsState => new[] {
		new[] { "UNKNOWN", "OPEN", "CLOSED", "HELD", "FORCED" },
		new[] { "LOCKED", "NORMAL", "UNLOCKED" }
	};

	/// <summary>
	/// UNKNOWN is also the default state, so a door reset to its default is in alarm.
	/// </summary>
	private static string[] Alarms => new[] {
		"UNKNOWN", "HELD", "FORCED"
	};

	/// <summary>
	/// The match is by uid lookup only, so any node GetNode finds makes this true, whether it is a
	/// reader or not.
	/// </summary>
	public bool HasReader(string uid) => GetNode(uid) is not null;

	public IEnumerable<IReader> GetReaders() => GetChildren().Where(x => x is IReader).Cast<IReader>();

	public override string GetDefaultState() => "UNKNOWN";
}
