/*
 * Extends RequestWithToken with a TTimeWindow that object initializers must set.
 */
using MediatR;

namespace dralaria.driver.bolid.module.api.models
{
	public record CreateTimeWindowRequest : RequestWithToken
	{
		public required TTimeWindow TimeWindow { get; set; }
	}
}
