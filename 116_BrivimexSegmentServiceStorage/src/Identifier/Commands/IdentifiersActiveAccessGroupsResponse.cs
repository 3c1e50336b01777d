/*
 * Reply to identifiers_active_access_groups_get, wrapping active access group DTOs in the
 * EntityItems base; it can be built empty, from one DTO or from a sequence.
 */
using Brivimex.Segment.Service.Storage.AccessGroup.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Identifier.Commands
{
	/// <summary>
	/// Carries the same name as the arguments type, which pairs request and reply.
	/// </summary>
	[Name("identifiers_active_access_groups_get")]
	public class IdentifiersActiveAccessGroupsResponse : EntityItems<ActiveAccessGroupsDto>
	{
		public IdentifiersActiveAccessGroupsResponse() : base()
		{
		}

		public IdentifiersActiveAccessGroupsResponse(ActiveAccessGroupsDto dto)
			: base(dto)
		{
		}

		public IdentifiersActiveAccessGroupsResponse(IEnumerable<ActiveAccessGroupsDto> dtos)
			: base(dtos)
		{
		}
	}
}
