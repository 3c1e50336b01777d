/*
 * Rejects a modify request whose Items is null or has no elements, through FluentValidation's
 * NotEmpty rule.
 */
using FluentValidation;
using Brivimex.Segment.Service.Storage.AccessPoint.Commands;

namespace Brivimex.Segment.Service.Storage.AccessPoint.Validation
{
    public class AccessPointsModifyValidator : AbstractValidator<AccessPointsModifyArguments>
    {
        public AccessPointsModifyValidator()
        {
            RuleFor(dto => dto.Items).NotEmpty();
        }
    }
}
