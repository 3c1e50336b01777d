/*
 * Validates a modify request: titles being set must not repeat within the batch, and each item
 * gets per-item rules.
 */
using FluentValidation;
using Brivimex.Segment.Service.Storage.OperatorGroup.Commands;
using Brivimex.Segment.Service.Storage.OperatorGroup.Dto;
using System.Linq;

namespace Brivimex.Segment.Service.Storage.OperatorGroup.Validation
{
    /// <summary>
    /// Проверка модификации Групп операторов
    /// </summary>
    public class OperatorGroupsModifyArgumentsValidator : AbstractValidator<OperatorGroupsModifyArguments>
    {
        /// <inheritdoc />
        public OperatorGroupsModifyArgumentsValidator()
        {
            // Only items whose Title is set take part, so items A and B both setting "Ops" fail,
            // while items that leave Title unset never collide with each other.
            RuleFor(dto => dto.Items.Where(x => x.Title.HasValue).Select(x => x.Title.Value)).Unique("Title");
            RuleForEach(dto => dto.Items).SetValidator(new OperatorGroupModifyDtoValidator());
        }
    }
}
