/*
 * Request for one alarm's configuration within a zone, rendered as
 * GET_F_ALARM_CFG,address,zone,alarmId; its Pattern matches any non-empty line.
 */
namespace dralaria.driver.voron.module.api.models
{
	public record struct RequestZoneAlarmCfg(int Address, int Zone, int AlarmId) : IVoronCommand
	{
		public static string Pattern
			=> @"^.+$";

		public string GetCommand()
			=> $"GET_F_ALARM_CFG,{Address},{Zone},{AlarmId}";

		public static RequestZoneAlarmCfg Create(int address, int zone, int alId)
			=> new(address, zone, alId);
	}
}
