/*
 * Validates a tasks_modify request: Items must be non-null and non-empty, and each item is checked
 * by TasksModifyDtoValidator.
 */
using FluentValidation;
using Brivimex.Service.TaskManager.Commands.TaskManager;
using Brivimex.Service.TaskManager.Resources;

namespace Brivimex.Service.TaskManager.Validation
{
    public class TasksModifyArgumentsValidator : AbstractValidator<TasksModifyArguments>
    {
        public TasksModifyArgumentsValidator()
        {
            RuleFor(dto => dto.Items).NotEmpty();
            RuleForEach(dto => dto.Items).SetValidator(new TasksModifyDtoValidator());
        }
    }
}
