/*
 * Event named identifiers_pins_generated. It carries IdentifierGeneratedPinDto items, each an
 * identifier key plus a pin, in the EntityItems base, the same item type as the
 * identifiers_pins_generate reply.
 */
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.Identifier.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Identifier.Events
{
	[Name("identifiers_pins_generated")]
	public class IdentifiersPinsGeneratedEvent : EntityItems<IdentifierGeneratedPinDto>
	{
		public IdentifiersPinsGeneratedEvent() : base()
		{
		}
		public IdentifiersPinsGeneratedEvent(
			IdentifierGeneratedPinDto item)
			: base(item)
		{
		}
		public IdentifiersPinsGeneratedEvent(IEnumerable<IdentifierGeneratedPinDto> items)
			: base(items)
		{
		}
	}
}
