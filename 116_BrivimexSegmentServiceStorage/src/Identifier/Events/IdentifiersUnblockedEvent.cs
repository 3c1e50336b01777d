/*
 * Event named identifiers_unblocked: the unblocked identifiers as IdentifierDto items plus a
 * reason. Here the reason is optional in JSON, while IdentifiersUnblockArguments requires it.
 */
using Newtonsoft.Json;
using Brivimex.AccessControl;
using Brivimex.Segment.Service.Storage.Identifier.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Identifier.Events
{
	[Name("identifiers_unblocked")]
	public class IdentifiersUnblockedEvent : EntityItems<IdentifierDto>
	{
		public IdentifiersUnblockedEvent() : base()
		{
		}

		/// <summary>
		/// Sets only the reason; the items stay as the base's parameterless constructor leaves
		/// them.
		/// </summary>
		public IdentifiersUnblockedEvent(string reason) : base()
		{
			Reason = reason;
		}

		public IdentifiersUnblockedEvent(
			IdentifierDto item, string reason)
			: base(item)
		{
			Reason = reason;
		}

		public IdentifiersUnblockedEvent(IEnumerable<IdentifierDto> items, string reason)
			: base(items)
		{
			Reason = reason;
		}
		[JsonProperty(PropertyName = "reason")]
		public string Reason { get; set; }
	}
}
