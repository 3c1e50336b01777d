/*
 * Carries a permission template's id and title as JSON; both keys must be present and non-null
 * when deserialized.
 */
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Security.Dto
{
	public class PermissionTemplateDigestDto
	{
		[JsonProperty(PropertyName = "id"), JsonRequired] public string Id { get; set; }
		[JsonProperty(PropertyName = "title"), JsonRequired] public string Title { get; set; }
	}
}
