/*
 * Describes one alcobaryer entry as System.Text.Json maps it, with the snake_case JSON names bound
 * onto the record's generated properties. ExAlcobaryerMessage and ExAlcobaryerResult both nest it
 * under the "exdev_dir" key.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

/// <summary>
/// Dir and Number are bytes, so JSON numbers outside 0 to 255 fail deserialization. Verify reads a
/// JSON array of string arrays.
/// </summary>
public record struct ExAlcobaryer (
    [property: JsonPropertyName("dir")]
    byte Dir,

    [property: JsonPropertyName("number")]
    byte Number,

    [property: JsonPropertyName("alcobaryer_address")]
    string IpAddress,

    [property: JsonPropertyName("alcobaryer_name")]
    string Name,

    [property: JsonPropertyName("alcobaryer_protocol")]
    string Protocol,

    [property: JsonPropertyName("wait_verify_alcobaryer_time")]
    int WaitVerifyTime,

    [property: JsonPropertyName("verify_alcobaryer_random")]
    int VerifyRandom,

    [property: JsonPropertyName("verify_alcobaryer_pass_visitor")]
    string VerifyPassVisitor,

    [property: JsonPropertyName("verify_alcobaryer_pass_staff")]
    string VerifyPassStaff,

    [property: JsonPropertyName("verify_alcobaryer_visitor_start")]
    string VerifyVisitorStart,

    [property: JsonPropertyName("verify_alcobaryer_no_response")]
    string VerifyNoResponse,

    [property: JsonPropertyName("verify")]
    string[][] Verify);
