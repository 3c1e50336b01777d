using System.Text.Json.Serialization;

namespace dralaria.driver.diss.module.models.repsonses;

/// <summary>
///     Response containing alarm point states from DISS API.
/// </summary>
public record AlarmStateResponse(
    [property: JsonPropertyName("access_id")] int AccessId,
    [property: JsonPropertyName("result")] int Result,
    [property: JsonPropertyName("error_msg")] string ErrorMsg,
    [property: JsonPropertyName("alarm_list_status")] IReadOnlyList<AlarmListStatus> AlarmListStatus);

/// <summary>
///     Status of an individual alarm unit.
/// </summary>
public record AlarmListStatus(
    [property: JsonPropertyName("alarm_unit")] string AlarmUnit,
    [property: JsonPropertyName("controller_name")] string ControllerName,
    [property: JsonPropertyName("door_name")] string DoorName,
    [property: JsonPropertyName("status")] int Status);
