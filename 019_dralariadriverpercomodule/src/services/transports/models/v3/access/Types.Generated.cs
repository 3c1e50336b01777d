/*
 * Positional record structs map snake_case JSON members to PascalCase properties for
 * System.Text.Json through JsonPropertyName on each generated property. RightUser is the shared
 * payload; RightUserMessage and RightUserResult each embed it under "right_user", beside a "set"
 * string or an answer object.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

/// <summary>
/// JSON members left out of the input get default values, so strings end up null and ints 0. Types
/// must match the JSON tokens: time_criteria_number is a string while the other *_number fields are
/// ints, so by default a numeric token for it, or a string for an int field, makes deserialization
/// throw.
/// </summary>
public record struct RightUser(
    [property: JsonPropertyName("user_acct")] string UserAcct,
    [property: JsonPropertyName("access_identify")] string AccessIdentify,
    [property: JsonPropertyName("antipass")] string Antipass,
    [property: JsonPropertyName("confirm_1")] int Confirm1,
    [property: JsonPropertyName("confirm_2")] int Confirm2,
    [property: JsonPropertyName("confirm_group_number")] int ConfirmGroupNumber,
    [property: JsonPropertyName("confirm_identify")] string ConfirmIdentify,
    [property: JsonPropertyName("confirm_type")] string ConfirmType,
    [property: JsonPropertyName("date_begin")] string DateBegin,
    [property: JsonPropertyName("date_end")] string DateEnd,
    [property: JsonPropertyName("guard_identify")] string GuardIdentify,
    [property: JsonPropertyName("guard_rights")] string GuardRights,
    [property: JsonPropertyName("lock")] string Lock,
    [property: JsonPropertyName("master")] string Master,
    [property: JsonPropertyName("time_criteria")] string TimeCriteria,
    [property: JsonPropertyName("time_criteria_number")] string TimeCriteriaNumber,
    [property: JsonPropertyName("type")] string Type,
    [property: JsonPropertyName("verify_extdev")] string VerifyExtdev,
    [property: JsonPropertyName("verify_extdev_time_criteria_number")] int VerifyExtdevTimeCriteriaNumber,
    [property: JsonPropertyName("verify_rc")] string VerifyRc,
    [property: JsonPropertyName("verify_rc_time_criteria_number")] int VerifyRcTimeCriteriaNumber,
    [property: JsonPropertyName("verify_soft")] string VerifySoft,
    [property: JsonPropertyName("verify_soft_time_criteria_number")] int VerifySoftTimeCriteriaNumber,
    [property: JsonPropertyName("verify_alcobaryer")] string VerifyAlcobaryer,
    [property: JsonPropertyName("verify_alcobaryer_time_criteria_number")] int VerifyAlcobaryerTimeCriteriaNumber
);

/// <summary>
/// Serializes as {"set": ..., "right_user": {...}}, with the full RightUser nested as an object.
/// </summary>
public record struct RightUserMessage(
    [property: JsonPropertyName("set")] string Set,
    [property: JsonPropertyName("right_user")] RightUser RightUser
);

/// <summary>
/// Here "right_user" holds a plain string, not a RightUser object as in the other records.
/// </summary>
public record struct RightUserAnswer(
    [property: JsonPropertyName("right_user")] string RightUser
);

/// <summary>
/// Nests both the answer and a full RightUser, so the same JSON key "right_user" appears at two
/// levels with different types.
/// </summary>
public record struct RightUserResult(
    [property: JsonPropertyName("answer")] RightUserAnswer Answer,
    [property: JsonPropertyName("right_user")] RightUser RightUser
);
