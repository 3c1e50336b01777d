/*
 * JSON records for the verify_acl exchange. VerifyAclConfig serialises as a set command carrying
 * VerifyAcl entries, with "set" defaulting to "verify_acl". VerifyAclResult reads the reply: an
 * answer object holding a verify_acl status string, plus a verify_acl array. In each entry, exdev
 * and dir are nullable, and the violation flags travel as strings.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.verify;

#region VerifyAclConfig

public record struct VerifyAclConfig([property: JsonPropertyName("verify_acl")] VerifyAcl[] VerifyAcl, [property: JsonPropertyName("set")] string Set = "verify_acl");
public record struct VerifyAcl(
 [property: JsonPropertyName("exdev")] int? Exdev,
 [property: JsonPropertyName("dir")] int? Dir,
 [property: JsonPropertyName("acm")] string Acm,
 [property: JsonPropertyName("user_type")] string UserType,
 [property: JsonPropertyName("request")] string Request,
 [property: JsonPropertyName("time_violation")] string TimeViolation,
 [property: JsonPropertyName("place_violation")] string PlaceViolation);

#endregion VerifyAclConfig

#region VerifyAclResult

public record struct VerifyAclResult([property: JsonPropertyName("answer")] VerifyAclAnswer Answer, [property: JsonPropertyName("verify_acl")] VerifyAcl[] VerifyAcl);
public record struct VerifyAclAnswer([property: JsonPropertyName("verify_acl")] string VerifyAcl);

#endregion VerifyAclResult
