/*
 * Builds the body for changing existing schedules. UpdateSchedule holds UpdateScheduleData items
 * from its factories. Content wraps them in an UpdateScheduleRoot under the same
 * "axsch:SetSchedule" key and "Schedule" array that the add request uses. Each item carries a
 * lowercase "token" field, which the add data lacks.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.ScheduleService;

public record UpdateSchedule : ScheduleRequest
{
    /// <summary>
    /// Private so that instances exist only through Create.
    /// </summary>
    private UpdateSchedule()
    {
    }

    /// <summary>
    /// The given list is stored rather than copied, so edits to it reach later Content reads.
    /// </summary>
    public static UpdateSchedule Create(List<UpdateScheduleData> schedules)
    {
        var scheduleRequest = new UpdateSchedule()
        {
            _schedules = schedules
        };
        return scheduleRequest;
    }

    public static UpdateSchedule Create(UpdateScheduleData schedule)
    {
        var scheduleRequest = new UpdateSchedule()
        {
            _schedules = new List<UpdateScheduleData>
            {
                schedule
            }
        };
        return scheduleRequest;
    }

    /// <summary>
    /// A fresh UpdateScheduleRoot is built on each read, and an empty _schedules gives an empty
    /// "Schedule" array.
    /// </summary>
    public override object? Content => new UpdateScheduleRoot(_schedules);
    private List<UpdateScheduleData> _schedules = new();
}

public class UpdateScheduleRoot
{
    [JsonPropertyName("axsch:SetSchedule")]
    public AxschUpdateSchedule axschSetSchedule { get; set; } = new();

    public UpdateScheduleRoot()
    {
    }

    public UpdateScheduleRoot(List<UpdateScheduleData> schedules)
    {
        axschSetSchedule = new AxschUpdateSchedule(schedules);
    }

    public UpdateScheduleRoot(UpdateScheduleData schedule)
    {
        axschSetSchedule = new AxschUpdateSchedule(new List<
            UpdateScheduleData>
        {
            schedule
        });
    }
}

public class AxschUpdateSchedule
{
    [JsonPropertyName("Schedule")]
    public List<UpdateScheduleData> Schedules { get; set; } =
        new();

    public AxschUpdateSchedule()
    {
    }

    public AxschUpdateSchedule(List<UpdateScheduleData> schedule)
    {
        Schedules = schedule;
    }
}

public class UpdateScheduleData
{
    /// <summary>
    /// Fills token, name, description and definition. Attribute stays an empty list and
    /// ExceptionScheduleDefinition stays an empty string in the built item, so callers must set
    /// them afterwards if they need values.
    /// </summary>
    public static UpdateScheduleData Create(string token, string name,
                                            string description,
                                            string scheduleDefinition)
    {
        var scheduleData = new UpdateScheduleData
        {
            token = token,
            Name = name,
            Description = description,
            ScheduleDefinition = scheduleDefinition
        };

        return scheduleData;
    }

    /// <summary>
    /// Serialized with a lowercase key, unlike the capitalized keys around it.
    /// </summary>
    [JsonPropertyName("token")]
    public string token { get; set; } = string.Empty;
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
