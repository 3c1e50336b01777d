/*
 * Checks that a Pagination has a PageIndex of zero or more and a PageSize of at least 1.
 */
using FluentValidation;

namespace Brivimex.Validation
{
  /// <summary>Validator for <see cref="Pagination"/>.</summary>
  public class PaginationValidator : AbstractValidator<Pagination>
  {
    /// <summary>Constructor.</summary>
    public PaginationValidator()
    {
      // Both rules run only for a non-null instance.
      When(x => x != null, () =>
      {
        RuleFor(x => x.PageIndex).GreaterThanOrEqualTo(0);
        RuleFor(x => x.PageSize).GreaterThan(0);
      });
    }
  }
}
