/*
 * Validates personalization arguments by delegating PACS and Holder to their own validators and
 * limiting Issuer to 48 characters after CyrillicToLatin conversion.
 */
using FluentValidation;
using Brivimex.LogicalDevice.Commands;

namespace Brivimex.Service.DtrHost.Validation;

public class InputReaderIdentifierPersonalizeArgumentsValidator : AbstractValidator<InputReaderIdentifierPersonalizeArguments>
{
    public InputReaderIdentifierPersonalizeArgumentsValidator()
    {
        // The When guards skip nested validation for a null PACS or Holder, so either may be
        // omitted.
        RuleFor(x => x.PACS).SetValidator(new IdentifierPACSValidator()).When(x => x.PACS is not null);
        RuleFor(x => x.Holder).SetValidator(new IdentifierHolderValidator()).When(x => x.Holder is not null);

        RuleFor(x => System.Text.CyrillicToLatin.Convert(x.Issuer)).Length(0, 48).WithMessage("Length {TotalLength} of Issuer invalid").When(x => x.Issuer.IsNotNullOrEmpty());
    }
}
