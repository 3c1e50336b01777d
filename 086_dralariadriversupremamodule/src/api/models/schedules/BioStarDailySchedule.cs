/*
 * One day of a schedule, identified by day_index, that holds time segments whose start and end
 * times are kept as unparsed strings.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using dralaria.driver.suprema.module.api.client;

namespace dralaria.driver.suprema.module.api.models.schedules;

public class BioStarDailySchedule
{
    [JsonPropertyName("day_index")]
    public string? Day_index { get; set; }

    /// <summary>
    /// A malformed segment is skipped, so a day can load with fewer segments than were sent.
    /// </summary>
    [JsonPropertyName("time_segments")]
    [JsonConverter(typeof(SkipCorruptedArrayJsonConverter<BioStarTimeSegment>))]
    public ICollection<BioStarTimeSegment>? Time_segments { get; set; }
}

public class BioStarTimeSegment
{
    [JsonPropertyName("start_time")]
    public string? Start_time { get; set; }

    [JsonPropertyName("end_time")]
    public string? End_time { get; set; }
}
