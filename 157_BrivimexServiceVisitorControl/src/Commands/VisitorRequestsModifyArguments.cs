/*
 * Arguments for "visitor_requests_modify": one or more mutation DTOs, each naming a request by ID
 * and carrying only the fields to change.
 */
using System.Collections.Generic;
using Brivimex.Service.VisitorControl.Dto;

namespace Brivimex.Service.VisitorControl.Commands
{
	[Name("visitor_requests_modify")]
	public class VisitorRequestsModifyArguments : EntityItems<VisitorRequestMutationDto>
	{
		public VisitorRequestsModifyArguments() : base()
		{
		}

		public VisitorRequestsModifyArguments(VisitorRequestMutationDto item) : base(item)
		{
		}

		public VisitorRequestsModifyArguments(IEnumerable<VisitorRequestMutationDto> items) : base(items)
		{
		}
	}

}
