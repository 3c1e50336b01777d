/*
 * Requires the IDs collection to hold at least one entry, and each ID to be non-null and not the
 * default of TID.
 */
using FluentValidation;

namespace Brivimex.Validation
{
  /// <summary>Validator for <see cref="EntityIDs"/>.</summary>
  public class EntityIDsValidator<TID> : AbstractValidator<EntityIDs<TID>>
  {
    /// <summary>Constructor.</summary>
    public EntityIDsValidator()
    {
      RuleFor(x => x.IDs).NotEmpty();
      RuleForEach(x => x.IDs).NotEmpty();
    }
  }
}
