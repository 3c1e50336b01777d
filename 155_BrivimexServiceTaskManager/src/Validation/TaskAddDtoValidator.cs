/*
 * FluentValidation rules for one new task: the title and actions must be non-empty, and each
 * trigger is checked by TaskTriggerValidator.
 */
using FluentValidation;
using Brivimex.Service.TaskManager.Dto;
using Brivimex.Service.TaskManager.Resources;

namespace Brivimex.Service.TaskManager.Validation
{
    public class TaskAddDtoValidator : AbstractValidator<TaskAddDto>
    {
        public TaskAddDtoValidator()
        {
            RuleFor(x => x.Title).NotEmpty();
            RuleFor(x => x.Actions).NotEmpty();
            // A null Triggers collection skips this rule.
            RuleForEach(x => x.Triggers).SetValidator(new TaskTriggerValidator()).When(x=>x.Triggers.IsNotNull());
        }
    }
}
