/*
 * Validates access group add arguments by checking each item against AccessGroupAddDtoValidator.
 */
using FluentValidation;
using Brivimex.Segment.Service.Storage.AccessGroup.Commands;
using Brivimex.Segment.Service.Storage.AccessGroup.Dto.Validation;

namespace Brivimex.Segment.Service.Storage.Commands.Validation
{
    public class AccessGroupAddArgumentsValidator : AbstractValidator<AccessGroupsAddArguments>
    {
        public AccessGroupAddArgumentsValidator()
        {
            // RuleForEach runs the item validator once for each element of Items, so an empty list
            // yields no item errors. A single validator instance serves all elements.
            RuleForEach(dto => dto.Items).SetValidator(new AccessGroupAddDtoValidator());
        }
    }
}
