/*
 * Holds an alarm's zone id, alarm id and name; Create stores the raw data text as Name.
 */
namespace dralaria.driver.voron.module.api.models
{
	public record struct ResponseAlarmConfig(int ZoneId, int AlarmId, string Name)
	{
		public static ResponseAlarmConfig Create(int zoneId, int alarmId, string data)
			=> new(zoneId, alarmId, data);
	}
}
