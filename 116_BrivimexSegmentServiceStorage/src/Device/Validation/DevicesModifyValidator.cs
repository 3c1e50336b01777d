/*
 * Rejects DevicesModifyArguments whose Items is null or empty, using FluentValidation's NotEmpty
 * rule; no other field is checked.
 */
using FluentValidation;

using Brivimex.Segment.Service.Storage.Device.Commands;

namespace Brivimex.Segment.Service.Storage.Device.Validation
{
    public class DevicesModifyValidator : AbstractValidator<DevicesModifyArguments>
    {
        public DevicesModifyValidator()
        {
            RuleFor(dto => dto.Items).NotEmpty();
        }
    }
}
