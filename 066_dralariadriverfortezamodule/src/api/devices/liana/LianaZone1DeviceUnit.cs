/*
 * Defines the first zone channel of a Liana device as an intrusion alarm channel unit. Its single
 * state group runs UNKNOWN, DISARMED, ARMED, ALARM and WAS_ALARM, and ALARM is also given in a
 * second list. LineAddress comes from the "line_address" setting.
 */
namespace dralaria.driver.forteza.module.api.devices.liana;

using consts;
using interfaces;
using lib.driver.states;
using Microsoft.Extensions.Logging;
using primitives.consts;
using primitives.poco;
using primitives.poco.interfaces;

public class LianaZone1DeviceUnit : IxrarenUnit, IFortezaLianaZone
{
	#region Конструкторы

	public LianaZone1DeviceUnit(string uid, string name, ISettings @params, ILogger logger)
		: base(uid, "AX_FORTEZA_LIANA_ZONE_1", name, UnitType.INTRUSION_ALARM_CHANNEL, @params, new StatesContainer(uid, new[]
																							 {
																								 new[]
																								 {
																									 States.UNKNOWN,
																									 States.DISARMED,
																									 States.ARMED,
																									 States.ALARM,
																									 States.WAS_ALARM,
																								 }
																							 },
																  new[]
																  {
																	  States.ALARM,
																  }))
	{
		// Passes 1 as the fallback, so the four zone classes differ only by this number and their
		// type code.
		LineAddress = @params.Get<int>("line_address", 1);
	}

	#endregion

	public int LineAddress { get; set; }
}
