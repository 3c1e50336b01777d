using FluentValidation;
using Brivimex.Segment.Service.Storage.AccessGroup.Commands;

namespace Brivimex.Segment.Service.Storage.AccessGroup.Commands.Validation
{
    /// <summary>
    /// Applies the per-item modify checks to every entry in Items.
    /// </summary>
    public class AccessGroupModifyArgumentsValidator : AbstractValidator<AccessGroupsModifyArguments>
    {
        public AccessGroupModifyArgumentsValidator()
        {
            RuleForEach(dto => dto.Items).SetValidator(new AccessGroupModifyDtoValidator());
        }
    }
}
