/*
 * Reply carrying access events. Each Event records one card use with its time, card number, unit,
 * reader and outcome. EventResponse wraps these events with the access id, result code and error
 * text.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.diss.module.models.repsonses;

public record Event(
    [property: JsonPropertyName("access_time")] string AccessTime,
    [property: JsonPropertyName("card_no")] long CardNo,
    [property: JsonPropertyName("access_unit")] string AccessUnit,
    [property: JsonPropertyName("access_reader")] string AccessReader,
    [property: JsonPropertyName("access_result")] string AccessResult);

public record EventResponse(
    [property: JsonPropertyName("access_id")] int AccessId,
    [property: JsonPropertyName("result")] int Result,
    [property: JsonPropertyName("error_msg")] string ErrorMsg,
    [property: JsonPropertyName("events")] IReadOnlyList<Event> Events);
