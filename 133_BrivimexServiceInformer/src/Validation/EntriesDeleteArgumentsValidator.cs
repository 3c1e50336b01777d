/*
 * Requires at least one key in Items and every listed key to be non-null.
 */
using FluentValidation;

namespace Brivimex.Service.Informer.Validation
{
	public class EntriesDeleteArgumentsValidator : AbstractValidator<Commands.EntriesDeleteArguments>
	{
		public EntriesDeleteArgumentsValidator()
		{
			this.RuleFor(x => x.Items).NotEmpty();
			this.RuleForEach(x => x.Items).NotEmpty();
		}
	}
}
