/*
 * Wraps a UserRightPlanTemplate under a same-named JSON key; required, so it must always be set.
 */
using System.Text.Json.Serialization;

namespace HikSDKWrapper.isapi.models;

public class UserRightPlanTemplateWrapper
{
    [JsonPropertyName("UserRightPlanTemplate")]
    public required UserRightPlanTemplate UserRightPlanTemplate { get; set; }
}
