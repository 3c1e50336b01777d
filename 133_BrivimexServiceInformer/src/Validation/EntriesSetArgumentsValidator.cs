/*
 * Requires at least one entry and runs CatalogEntryValidator on each one, checking its name,
 * locale and data.
 */
using FluentValidation;

namespace Brivimex.Service.Informer.Validation
{
	public class EntriesSetArgumentsValidator : AbstractValidator<Commands.EntriesSetArguments>
	{
		public EntriesSetArgumentsValidator()
		{
			this.RuleFor(x => x.Items).NotEmpty();
			this.RuleForEach(x => x.Items).SetValidator(new CatalogEntryValidator());
		}
	}
}
