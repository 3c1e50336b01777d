/*
 * Validates a tasks_add request: at least one item, with each item checked by TaskAddDtoValidator.
 */
using FluentValidation;
using Brivimex.Service.TaskManager.Commands.TaskManager;
using Brivimex.Service.TaskManager.Resources;

namespace Brivimex.Service.TaskManager.Validation
{
    public class TasksAddArgumentsValidator : AbstractValidator<TasksAddArguments>
    {
        public TasksAddArgumentsValidator()
        {
            // NotEmpty rejects both a null and an empty Items list.
            RuleFor(dto => dto.Items).NotEmpty();
            RuleForEach(dto => dto.Items).SetValidator(new TaskAddDtoValidator());

        }
    }
}
