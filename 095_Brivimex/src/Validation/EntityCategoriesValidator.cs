/*
 * Fails an EntityCategories whose Categories collection is null or has no entries, and fails each
 * entry that is null, empty or default.
 */
using FluentValidation;

namespace Brivimex.Validation
{
  /// <summary>Validator for <see cref="EntityCategories"/>.</summary>
  public class EntityCategoriesValidator : AbstractValidator<EntityCategories>
  {
    /// <summary>Constructor.</summary>
    public EntityCategoriesValidator()
    {
      RuleFor(x => x.Categories).NotEmpty();
      RuleForEach(x => x.Categories).NotEmpty();
    }
  }
}
