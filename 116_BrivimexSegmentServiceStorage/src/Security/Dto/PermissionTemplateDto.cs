/*
 * Full permission template as JSON: id, title and its UserPermissions, with all three keys
 * required and non-null on deserialization.
 */
using Newtonsoft.Json;
using Brivimex.Authorization;

namespace Brivimex.Segment.Service.Storage.Security.Dto
{
	public class PermissionTemplateDto
	{
		[JsonProperty(PropertyName = "id"), JsonRequired] public string Id { get; set; }
		[JsonProperty(PropertyName = "title"), JsonRequired] public string Title { get; set; }
		[JsonProperty(PropertyName = "permissions"), JsonRequired] public UserPermissions Permissions { get; set; }
	}
}
