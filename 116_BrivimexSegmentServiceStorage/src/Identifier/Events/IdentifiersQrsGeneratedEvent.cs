/*
 * Event named identifiers_qrs_generated. It carries IdentifierGeneratedQRDto items, each a key
 * plus a qr string, in the EntityItems base, matching the item type of the
 * identifiers_qrs_generate reply.
 */
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.Identifier.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Identifier.Events
{
	[Name("identifiers_qrs_generated")]
	public class IdentifiersQrsGeneratedEvent : EntityItems<IdentifierGeneratedQRDto>
	{
		public IdentifiersQrsGeneratedEvent() : base()
		{
		}
		public IdentifiersQrsGeneratedEvent(
			IdentifierGeneratedQRDto item)
			: base(item)
		{
		}
		public IdentifiersQrsGeneratedEvent(IEnumerable<IdentifierGeneratedQRDto> items)
			: base(items)
		{
		}
	}
}
