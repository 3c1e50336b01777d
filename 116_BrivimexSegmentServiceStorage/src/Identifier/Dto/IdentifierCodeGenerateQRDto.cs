/*
 * Carries one identifier code for a QR generation request; the code is optional in JSON.
 */
using Brivimex.AccessControl;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Identifier.Dto
{
	public class IdentifierCodeGenerateQRDto
	{
		[JsonProperty(PropertyName = "code")]
		public IdentifierCode Code { get; set; }
	}
}
