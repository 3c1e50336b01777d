/*
 * FluentValidation rule requiring Prefix; NotEmpty rejects null, an empty string and
 * whitespace-only text.
 */
namespace Brivimex.Segment.Service.Storage.Operator.Commands.Validation;

using FluentValidation;

public class OperatorCurrentSettingsKeysGetArgumentsValidator: AbstractValidator<OperatorCurrentSettingsKeysGetArguments>
{
    public OperatorCurrentSettingsKeysGetArgumentsValidator()
    {
        RuleFor(x => x.Prefix).NotEmpty();
    }
}
