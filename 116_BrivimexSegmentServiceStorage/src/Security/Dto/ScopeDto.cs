/*
 * Shapes scopes for JSON: ScopeAddDto carries only the title for creating one, while ScopeDto adds
 * the long Index that ScopesModifiedEvent matches on.
 */
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Security.Dto
{
	public class ScopeAddDto
	{
		[JsonProperty(PropertyName = "title"), JsonRequired] public string Title { get; set; }
	}
	public class ScopeDto
	{
		[JsonProperty(PropertyName = "index"), JsonRequired] public long Index { get; set; }
		[JsonProperty(PropertyName = "title"), JsonRequired] public string Title { get; set; }
	}
}
