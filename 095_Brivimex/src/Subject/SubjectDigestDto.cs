/*
 * Carries a subject's id, title and optional active flag as JSON; the id is required and cannot be
 * null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Schema;

namespace Brivimex.Subject;

public class SubjectDigestDto
{
    [JsonProperty(PropertyName = "id", Required = Required.Always)]
    public string Id { get; set; }

    [JsonProperty(PropertyName = "title")]
    public string Title { get; set; }

    [JsonProperty(PropertyName = "is_active")]
    public bool? IsActive { get; set; }
}
