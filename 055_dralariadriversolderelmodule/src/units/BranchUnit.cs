/*
 * Branch unit whose settings carry the owning company's id and name, and whose access points are
 * picked out from its children.
 */
using System.Collections.Generic;
using System.Linq;
using dralaria.driver.solderel.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.solderel.module.units;

public class BranchUnit : BaseUnit, IBranch
{
	internal const string INTERNAL_TYPE = "DRALARIA_SOLDEREL_BRANCH";

	internal const string COMPANY_ID = "company_id";
	internal const string COMPANY_NAME = "company_name";

	public int CompanyId => Settings.Get<int>(COMPANY_ID, -1);

	public string CompanyName => Settings.Get<string>(COMPANY_NAME, string.Empty);

	/// <summary>
	/// Children are filtered by interface, not by class, so any child type that implements
	/// IAccessPoint is included, not only doors.
	/// </summary>
	public IEnumerable<IAccessPoint> GetAccessPoints =>
		GetChildren().Where(x => x is IAccessPoint).Cast<IAccessPoint>();

	public BranchUnit(string uid, string unitType, string name, ISettings settings) :
		base(uid, unitType, name, UnitType.DEFAULT, settings, createStatesContainer(uid, BindsState, Alarms))
	{}

	/// <summary>
	/// One state group holding only IDLE, and no alarms, so a branch has no state other than its
	/// default.
	/// </summary>
	private static string[][] BindsState => new[] {
		new[] { "IDLE"}
	};

	private static string[] Alarms => new string[] {
	};

	public override string GetDefaultState() => "IDLE";
}
