/*
 * Arguments for identifiers_block: identifier ids held by the EntityIDs base, plus a reason.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Identifier.Commands
{
	[Name("identifiers_block")]
	public class IdentifiersBlockArguments : EntityIDs<string>
	{
		public IdentifiersBlockArguments() : base()
		{
		}

		public IdentifiersBlockArguments(string id)
			: base(id)
		{
		}

		public IdentifiersBlockArguments(IEnumerable<string> ids)
			: base(ids)
		{
		}

		/// <summary>
		/// Required.Always makes reading fail without reason and writing fail while it is null, and
		/// every constructor leaves it null.
		/// </summary>
		[JsonProperty(PropertyName = "reason", Required = Required.Always)]
		public string Reason { get; set; }
	}
}
