/*
 * One row per zone: its uid key plus comma-separated handled alarm numbers.
 */
namespace dralaria.driver.voron.module.repository.models;

public record HandledZoneAlarm(string ZoneUid)
{
    public string HandledStates { get; set; } = string.Empty;
}
