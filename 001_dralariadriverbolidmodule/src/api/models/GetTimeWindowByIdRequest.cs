/*
 * Extends RequestWithToken with only an integer Id, which is zero if never set.
 */
using MediatR;

namespace dralaria.driver.bolid.module.api.models
{
	public record GetTimeWindowByIdRequest : RequestWithToken
	{
		public int Id { get; set; }
	}
}
