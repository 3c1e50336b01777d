/*
 * Builds the body for adding schedules. AddSchedule stores AddScheduleData items from its
 * factories, and Content wraps them in an AddScheduleRoot, serialized as "axsch:SetSchedule" with
 * a "Schedule" array. AddScheduleData has no token field, which is what separates it from the
 * update types that use the same "axsch:SetSchedule" key.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.ScheduleService;

public record AddSchedule : ScheduleRequest
{
    private AddSchedule()
    {
    }

    /// <summary>
    /// Stores the caller's list by reference rather than copying it.
    /// </summary>
    public static AddSchedule Create(List<AddScheduleData> schedules)
    {
        var scheduleRequest = new AddSchedule
        {
            _schedules = schedules
        };
        return scheduleRequest;
    }

    /// <summary>
    /// Wraps one schedule in a one-item list so that Content sees the same shape as the list
    /// overload.
    /// </summary>
    public static AddSchedule Create(
        AddScheduleData schedule)
    {
        var scheduleRequest = new AddSchedule
        {
            _schedules = new List<AddScheduleData>
            {
                schedule
            }
        };
        return scheduleRequest;
    }

    /// <summary>
    /// Rebuilt on each read from the current _schedules, and that private field is set only by the
    /// factories.
    /// </summary>
    public override object? Content => new AddScheduleRoot(_schedules);
    private List<AddScheduleData> _schedules = new();
}

public class AddScheduleRoot
{
    [JsonPropertyName("axsch:SetSchedule")]
    public AxschAddSchedule axschSetSchedule { get; set; } = new();

    public AddScheduleRoot()
    {
    }

    public AddScheduleRoot(List<AddScheduleData> schedules)
    {
        axschSetSchedule = new AxschAddSchedule(schedules);
    }

    public AddScheduleRoot(AddScheduleData schedule)
    {
        axschSetSchedule = new AxschAddSchedule(new List<AddScheduleData>()
            { schedule });
    }
}

public class AxschAddSchedule
{
    [JsonPropertyName("Schedule")]
    public List<AddScheduleData> Schedules { get; set; } = new();

    public AxschAddSchedule()
    {
    }

    public AxschAddSchedule(List<AddScheduleData> schedules)
    {
        Schedules = schedules;
    }
}

public class AddScheduleData
{
    /// <summary>
    /// Sets only name, description and definition. Attribute stays an empty list and
    /// ExceptionScheduleDefinition stays an empty string in the built item.
    /// </summary>
    public static AddScheduleData Create(string name,
                                         string description,
                                         string scheduleDefinition)
    {
        var scheduleData = new AddScheduleData
        {
            Name = name,
            Description = description,
            ScheduleDefinition = scheduleDefinition
        };

        return scheduleData;
    }

    [JsonPropertyName("Name")]
    public string Name { get; set; } = string.Empty;
    [JsonPropertyName("Description")]
    public string Description { get; set; } = string.Empty;
    [JsonPropertyName("ScheduleDefinition")]
    public string ScheduleDefinition { get; set; } = string.Empty;

    [JsonPropertyName("Attribute")]
    public List<object> Attribute { get; set; } = new();
    [JsonPropertyName("ExceptionScheduleDefinition")]
    public string ExceptionScheduleDefinition { get; set; } = string.Empty;
}
