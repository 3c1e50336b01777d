/*
 * Request body for a region command, serialized with projectId and parameters as JSON names, the
 * parameters carrying the target regionId.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_r3_nt.module.api.models
{
    public record RegionRequest(string action, [property: JsonPropertyName("projectId")] string projectUid, [property: JsonPropertyName("parameters")] RegionParametrs Parameters);
    public record RegionParametrs(string regionId);
}
