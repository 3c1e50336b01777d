/*
 * Fails an EntityCorrelationData only when CorrelationData is null; an empty but non-null value
 * passes this rule.
 */
using FluentValidation;

namespace Brivimex.Validation
{
  /// <summary>Validator for <see cref="EntityCorrelationData"/>.</summary>
  public class EntityCorrelationDataValidator : AbstractValidator<EntityCorrelationData>
  {
    /// <summary>Constructor.</summary>
    public EntityCorrelationDataValidator()
    {
      RuleFor(x => x.CorrelationData).NotNull();
    }
  }
}
