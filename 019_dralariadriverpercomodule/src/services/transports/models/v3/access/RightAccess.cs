/*
 * Declares the JSON shapes used for access rights on a device. RightAccess holds the rights record
 * and is nested under the "right_exdev" key in both the outgoing message and the result. Every
 * JSON key is fixed by its JsonPropertyName attribute, so renaming a C# property leaves the wire
 * format unchanged.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

/// <summary>
/// A positional record struct, so a default instance has null strings and zero numbers.
/// ConfirmGroupeNumber is still sent and read as "confirm_group_number", because its attribute sets
/// the key.
/// </summary>
public record struct RightAccess(
    [property: JsonPropertyName("user_acct")] string UserAcct,
    [property: JsonPropertyName("exdev")] int Exdev,
    [property: JsonPropertyName("dir")] int Dir,
    [property: JsonPropertyName("access_identify")] string AccessIdentify,
    [property: JsonPropertyName("guard_identify")] string GuardIdentify,
    [property: JsonPropertyName("confirm_identify")] string ConfirmIdentify,
    [property: JsonPropertyName("guard_rights")] string GuardRights,
    [property: JsonPropertyName("time_criteria")] string TimeCriteria,
    [property: JsonPropertyName("time_criteria_number")] int TimeCriteriaNumber,
    [property: JsonPropertyName("confirm_group_number")] int ConfirmGroupeNumber,
    [property: JsonPropertyName("confirm_1")] int Confirm1,
    [property: JsonPropertyName("confirm_2")] int Confirm2,
    [property: JsonPropertyName("confirm_type")] string ConfirmType,
    [property: JsonPropertyName("antipass")] string Antipass,
    [property: JsonPropertyName("verify_soft")] string VerifySoft,
    [property: JsonPropertyName("verify_extdev")] string VerifyExtdev,
    [property: JsonPropertyName("verify_rc")] string VerifyRc,
    [property: JsonPropertyName("verify_alcobaryer")] string VerifyAlcobaryer,
    [property: JsonPropertyName("verify_soft_time_criteria_number")] int VerifySoftTimeCriteriaNumber,
    [property: JsonPropertyName("lock")] string Lock
);
/// <summary>
/// The "set" string travels next to the rights record in one object.
/// </summary>
public record struct RightAccessMessage(
    [property: JsonPropertyName("set")] string Set,
    [property: JsonPropertyName("right_exdev")] RightAccess RightExdev
);
/// <summary>
/// Here "right_exdev" holds a string, while RightAccessResult reads the same key as a full
/// RightAccess object.
/// </summary>
public record struct RightAccessAnswer(
    [property: JsonPropertyName("right_exdev")] string RightExdev
);
/// <summary>
/// Reads the nested answer object and the rights record from the same reply.
/// </summary>
public record struct RightAccessResult(
    [property: JsonPropertyName("answer")] RightAccessAnswer Answer,
    [property: JsonPropertyName("right_exdev")] RightAccess RightExdev
);
