/*
 * Rejects infos whose Name or Locale is null, empty or whitespace-only.
 */
using FluentValidation;

namespace Brivimex.Service.Informer.Validation
{
	public class CatalogEntryInfoValidator : AbstractValidator<CatalogEntryInfo>
	{
		public CatalogEntryInfoValidator()
		{
			this.RuleFor(x => x.Name).NotEmpty();
			this.RuleFor(x => x.Locale).NotEmpty();
		}
	}
}
