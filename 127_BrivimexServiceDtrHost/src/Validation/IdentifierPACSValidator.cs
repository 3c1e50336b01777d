/*
 * Bounds each IdentifierPACS field by the decimal digit count its message states: 16 digits for
 * IdentifierCode, 8 for IdentifierCodeShort and Pin, 2 for IssueCode and 10 for TerritoryID.
 */
using FluentValidation;
using Brivimex.AccessControl;

namespace Brivimex.Service.DtrHost.Validation;

public class IdentifierPACSValidator : AbstractValidator<IdentifierPACS>
{
    public IdentifierPACSValidator() {
        // IdentifierCode must also be non-empty, and both codes are compared against
        // IdentifierCode values built from hex strings.
        RuleFor(x => x.IdentifierCode).NotEmpty().Must(x => x <= new IdentifierCode("2386F26FC0FFFF")).WithMessage(@"{PropertyName} more then 9999999999999999 (hex: 2386F26FC0FFFF)");
        RuleFor(x => x.IdentifierCodeShort).Must(x => x <= new IdentifierCode("5F5E0FF")).WithMessage("{PropertyName} more then 99999999 (hex: 5F5E0FF");

        RuleFor(x => x.IssueCode).LessThanOrEqualTo((byte)99).WithMessage("{PropertyName} more then 99");
        RuleFor(x => x.TerritoryID).LessThanOrEqualTo(9999999999ul).WithMessage("{PropertyName} more then 9999999999");
        RuleFor(x => x.Pin).LessThanOrEqualTo(99999999u).WithMessage("{PropertyName} more then 99999999");
    }
}
