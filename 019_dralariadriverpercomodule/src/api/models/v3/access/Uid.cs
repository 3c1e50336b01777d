/*
 * JSON shapes for the uid command. UidMessage wraps a Uid, a user account paired with an
 * identifier value, under a set command, and UidResult pairs the device's uid answer with a Uid.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.api.models.v3.access;

public record struct Uid(
    [property: JsonPropertyName("user_acct")] string UserAcct,
    [property: JsonPropertyName("value")] string Value
    );

public record struct UidMessage(
    [property: JsonPropertyName("set")] string Set,
    [property: JsonPropertyName("uid")] Uid Uid
    );

public record struct UidAnswer(
    [property: JsonPropertyName("uid")] string Uid
    );

public record struct UidResult(
    [property: JsonPropertyName("answer")] UidAnswer Answer,
    [property: JsonPropertyName("uid")] Uid Uid
    );
