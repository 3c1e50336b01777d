/*
 * Arguments for identifiers_unblock: identifier ids in the EntityIDs base plus a reason, laid out
 * the same way as IdentifiersBlockArguments.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Identifier.Commands
{
	[Name("identifiers_unblock")]
	public class IdentifiersUnblockArguments : EntityIDs<string>
	{
		public IdentifiersUnblockArguments() : base()
		{
		}

		public IdentifiersUnblockArguments(string id)
			: base(id)
		{
		}

		public IdentifiersUnblockArguments(IEnumerable<string> ids)
			: base(ids)
		{
		}

		/// <summary>
		/// Required: reading fails without reason, and writing fails while it is null, as every
		/// constructor leaves it.
		/// </summary>
		[JsonProperty(PropertyName = "reason", Required = Required.Always)]
		public string Reason { get; set; }
	}
}
