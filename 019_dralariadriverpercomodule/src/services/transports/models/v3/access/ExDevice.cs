namespace dralaria.driver.perco.module.services.transports.models.v3.access;

using System.Text.Json;
using System.Text.Json.Serialization;

/// <summary>
/// Доступ, параметры внешнего устройства.
/// </summary>
public record struct ExDevice(
    [property: JsonPropertyName("dir")] byte Dir, 
    [property: JsonPropertyName("number")] byte Number,
    [property: JsonPropertyName("wait_verify_ext_dev_time")] int WaitVerifyTime,
    [property: JsonPropertyName("verify_ext_dev_random")] int VerifyRandom,
    [property: JsonPropertyName("verify_ext_dev_time_violation_visitor")] string VerifyTimeViolationVisitor,
    [property: JsonPropertyName("verify_ext_dev_place_violation_visitor")] string VerifyPlaceViolationVisitor,
    [property: JsonPropertyName("verify_ext_dev_time_violation_staff")] string VerifyTimeViolationStaff,
    [property: JsonPropertyName("verify_ext_dev_place_violation_staff")] string VerifyPlaceViolationStaff,
    [property: JsonPropertyName("verify_ext_dev_pass_visitor")] string VerifyPassVisitor,
    [property: JsonPropertyName("verify_ext_dev_pass_staff")] string VerifyPassStaff,
    [property: JsonPropertyName("verify_ext_dev_visitor_start")] string VerifyVisitorStart,
    [property: JsonPropertyName("verify_ext_dev_no_response")] string VerifyNoResponse,
    [property: JsonPropertyName("verify")] string[][] Verify);

/// <summary>
/// Доступ, запрос.
/// </summary>
public record struct ExDeviceMessage(
    [property: JsonPropertyName("set")] string Set, 
    [property: JsonPropertyName("exdev_dir")] ExDevice Device
);
