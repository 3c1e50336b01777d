/*
 * Arguments for identifiers_code_generate, carrying identifier types in the EntityTypes base;
 * constructors accept no type, one type or a sequence. The reply is
 * IdentifiersCodeGenerateResponse.
 */
using Brivimex.AccessControl;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Identifier.Commands
{
	[Name("identifiers_code_generate")]
	public class IdentifiersCodeGenerateArguments : EntityTypes<IdentifierType>
	{
		public IdentifiersCodeGenerateArguments() : base()
		{
		}

		public IdentifiersCodeGenerateArguments(IdentifierType item)
			: base(item)
		{
		}

		public IdentifiersCodeGenerateArguments(IEnumerable<IdentifierType> items)
			: base(items)
		{
		}
	}
}
