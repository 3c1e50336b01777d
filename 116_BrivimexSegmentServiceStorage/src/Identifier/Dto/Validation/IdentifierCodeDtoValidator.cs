/*
 * FluentValidation rule that requires each IdentifierCodeDto to have a non-null code.
 */
using FluentValidation;

namespace Brivimex.Segment.Service.Storage.Identifier.Dto.Validation
{
	public class IdentifierCodeDtoValidator : AbstractValidator<IdentifierCodeDto>
	{
		public IdentifierCodeDtoValidator()
		{
			RuleFor(x => x.Code).NotNull();
		}
	}
}
