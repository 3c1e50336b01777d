/*
 * Fails an EntityName whose Name is null, empty or the default value of its type.
 */
using FluentValidation;

namespace Brivimex.Validation
{
  /// <summary>Validator for <see cref="EntityName"/>.</summary>
  public class EntityNameValidator : AbstractValidator<EntityName>
  {
    /// <summary>Constructor.</summary>
    public EntityNameValidator()
    {
      RuleFor(x => x.Name).NotEmpty();
    }
  }
}
