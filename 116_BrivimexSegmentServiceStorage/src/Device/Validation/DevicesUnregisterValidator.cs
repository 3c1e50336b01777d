/*
 * Rejects DevicesUnregisterArguments whose IDs is null or empty, using FluentValidation's NotEmpty
 * rule; no other field is checked.
 */
using FluentValidation;

using Brivimex.Segment.Service.Storage.Device.Commands;

namespace Brivimex.Segment.Service.Storage.Device.Validation
{
    public class DevicesUnregisterValidator : AbstractValidator<DevicesUnregisterArguments>
    {
        public DevicesUnregisterValidator()
        {
            RuleFor(dto => dto.IDs).NotEmpty();
        }
    }
}
