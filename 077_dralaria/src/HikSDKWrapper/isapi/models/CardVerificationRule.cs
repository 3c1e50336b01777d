/*
 * Root-wrapped rule holding one required card-number length mode. Its JSON form depends on how the
 * serializer handles the CardNoLength enum.
 */
using System.Text.Json.Serialization;

namespace HikSDKWrapper.isapi.models;

public class CardVerificationRuleWrapper
{
    [JsonPropertyName("CardVerificationRule")]
    public required CardVerificationRule CardVerificationRule { get; set; }
}

public class CardVerificationRule
{
    [JsonPropertyName("cardNoLenMode")]
    public required CardNoLength CardNoLenMode { get; set; }
}
