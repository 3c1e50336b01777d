/*
 * Common base for this driver's units. It adds the remote API id and name, read from each unit's
 * settings, and makes every subclass name its default state. Subclasses build their states
 * container through createStatesContainer, passing their state groups and alarm names.
 */
using dralaria.driver.solderel.module.interfaces;
using dralaria.lib.driver.states;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.consts;

namespace dralaria.driver.solderel.module.units;

public abstract class BaseUnit : IxrarenUnit, IBaseUnit
{
	internal const string API_ID = "api_id";
	internal const string API_NAME = "api_name";
	internal const string IP_ADDRESS = "ip_address";

	public abstract string GetDefaultState();

	/// <summary>
	/// -1 is passed as the fallback value, and ApiName uses an empty string in the same way.
	/// </summary>
	public int ApiId => Settings.Get<int>(API_ID, -1);

	public string ApiName => Settings.Get<string>(API_NAME, string.Empty);

	internal BaseUnit(string uid, string unitType, string name, UnitType uType, ISettings settings, IStates states) :
		base(uid, unitType, name, uType, settings, states)
	{
	}

	protected static IStates createStatesContainer(string uid, string[][] bindsState, string[] alarms) =>
		new StatesContainer(uid, bindsState, alarms);
}
