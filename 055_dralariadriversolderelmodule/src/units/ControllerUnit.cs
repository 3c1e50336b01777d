/*
 * Controller unit that exposes its company id and MAC from settings and has a single state group
 * of CONNECTED and DISCONNECTED.
 */
using dralaria.driver.solderel.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.solderel.module.units;

public class ControllerUnit : BaseUnit, IController
{
	internal const string INTERNAL_TYPE = "DRALARIA_SOLDEREL_CONTROLLER";

	internal const string COMPANY_ID = "company_id";
	internal const string MAC = "mac";

	public int CompanyId => Settings.Get<int>(COMPANY_ID, -1);

	public string Mac => Settings.Get<string>(MAC, string.Empty);

	public ControllerUnit(string uid, string unitType, string name, ISettings settings) :
		base(uid, unitType, name, UnitType.CONTROLLER, settings, createStatesContainer(uid, BindsState, Alarms))
	{
	}

	private static string[][] BindsState => new[] {
		new[] {
            "CONNECTED",
			"DISCONNECTED"
		}
	};

	/// <summary>
	/// DISCONNECTED is an alarm here and in StateExtension.GetAlarmLevel, so a controller in its
	/// default state is in alarm.
	/// </summary>
	private static string[] Alarms => new[]
	{
		"DISCONNECTED"
	};

	public override string GetDefaultState() => "DISCONNECTED";
}
