/*
 * Requires a non-null Info that passes the info rules, plus a non-null Data payload.
 */
using FluentValidation;

namespace Brivimex.Service.Informer.Validation
{
	public class CatalogEntryValidator : AbstractValidator<CatalogEntry>
	{
		public CatalogEntryValidator()
		{
			this.RuleFor(x => x.Info).NotNull().SetValidator(new CatalogEntryInfoValidator());
			this.RuleFor(x => x.Data).NotNull();
		}
	}
}
