/*
 * Rejects an unregister request whose IDs is null or has no elements, through FluentValidation's
 * NotEmpty rule.
 */
using FluentValidation;
using Brivimex.Segment.Service.Storage.AccessPoint.Commands;

namespace Brivimex.Segment.Service.Storage.AccessPoint.Validation
{
    public class AccessPointsUnregisterValidator : AbstractValidator<AccessPointsUnregisterArguments>
    {
        public AccessPointsUnregisterValidator()
        {
            RuleFor(dto => dto.IDs).NotEmpty();
        }
    }
}
