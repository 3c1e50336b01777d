/*
 * Requires Names to hold at least one entry, and each entry to be non-null and non-empty.
 */
using FluentValidation;

namespace Brivimex.Validation
{
  /// <summary>Validator for <see cref="EntityNames"/>.</summary>
  public class EntityNamesValidator : AbstractValidator<EntityNames>
  {
    /// <summary>Constructor.</summary>
    public EntityNamesValidator()
    {
      RuleFor(x => x.Names).NotEmpty();
      RuleForEach(x => x.Names).NotEmpty();
    }
  }
}
