/*
 * Requires a non-empty Query, while Pagination is optional.
 */
using FluentValidation;

namespace Brivimex.Validation
{
  /// <summary>Validator for <see cref="EntityQueryByString"/>.</summary>
  public class EntityQueryByStringValidator : AbstractValidator<EntityQueryByString>
  {
    /// <summary>Constructor.</summary>
    public EntityQueryByStringValidator()
    {
      RuleFor(x => x.Query).NotEmpty();
      // Pagination is checked by PaginationValidator only when present, so a null Pagination
      // passes with no paging rules applied.
      When(x => x.Pagination.IsNotNull(), () =>
      {
        RuleFor(x => x.Pagination).SetValidator(new PaginationValidator());
      });
    }
  }
}
