/*
 * Record mapping a Uid to an EventId and AlarmId; both integers default to zero.
 */
namespace dralaria.driver.axis.module.models;

public record AxisDBEvent
{
    public string Uid { get; set; } = "";
    public int EventId { get; set; }
    public int AlarmId { get; set; }
}
