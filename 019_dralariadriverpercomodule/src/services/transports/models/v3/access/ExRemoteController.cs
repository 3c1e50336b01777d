/*
 * An immutable value type that maps one external device direction's remote-controller settings to
 * snake_case JSON property names for System.Text.Json. ExRemoteControllerMessage sends it, and
 * ExRemoteControllerResult receives it, under the "exdev_dir" key.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;
/// <summary>
/// A default instance has Dir, Number and both ints at 0, and every string and Verify null. Verify
/// is a jagged array, so each row may differ in length.
/// </summary>
public record struct ExRemoteController
    (
    [property: JsonPropertyName("dir")] byte Dir,
    [property: JsonPropertyName("number")] byte Number,
    [property: JsonPropertyName("wait_verify_rc_time")] int WaitVerifyTime,
    [property: JsonPropertyName("verify_rc_random")] int VerifyRandom,
    [property: JsonPropertyName("verify_rc_time_violation_visitor")] string? VerifyTimeViolationVisitor,
    [property: JsonPropertyName("verify_rc_place_violation_visitor")] string? VerifyPlaceViolationVisitor,
    [property: JsonPropertyName("verify_rc_time_violation_staff")] string? VerifyTimeViolationStaff,
    [property: JsonPropertyName("verify_rc_place_violation_staff")] string? VerifyPlaceViolationStaff,
    [property: JsonPropertyName("verify_rc_pass_visitor")] string? VerifyPassVisitor,
    [property: JsonPropertyName("verify_rc_pass_staff")] string? VerifyPassStaff,
    [property: JsonPropertyName("verify_rc_visitor_start")] string? VerifyVisitorStart,
    [property: JsonPropertyName("verify")] string[][]? Verify
    );
