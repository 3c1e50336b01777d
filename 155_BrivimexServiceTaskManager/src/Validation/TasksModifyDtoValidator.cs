/*
 * Validates a partial task update whose fields are optional wrappers; each rule runs only when
 * that field's HasValue is true.
 */
using FluentValidation;
using Brivimex.Service.TaskManager.Dto;
using Brivimex.Service.TaskManager.Resources;

namespace Brivimex.Service.TaskManager.Validation
{
    public class TasksModifyDtoValidator : AbstractValidator<TaskMutationDto>
    {
        public TasksModifyDtoValidator()
        {
            // An absent Title passes, but a supplied empty or whitespace title fails.
            RuleFor(x => x.Title.Value).NotEmpty().When(dto => dto.Title.HasValue);
            RuleFor(x => x.Actions.Value).NotEmpty().When(dto => dto.Actions.HasValue);
            RuleForEach(x => x.Triggers.Value).SetValidator(new TaskTriggerValidator()).When(x => x.Triggers.HasValue);
        }
    }
}
