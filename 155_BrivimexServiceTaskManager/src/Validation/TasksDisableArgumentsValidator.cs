/*
 * Validates a tasks_disable request using only the included EntityIDsValidator<string> rules for
 * its string task IDs.
 */
using FluentValidation;
using Brivimex.Service.TaskManager.Commands.TaskManager;
using Brivimex.Validation;
using Brivimex.Service.TaskManager.Resources;

namespace Brivimex.Service.TaskManager.Validation
{
    public class TasksDisableArgumentsValidator : AbstractValidator<TasksDisableArguments>
    {
        public TasksDisableArgumentsValidator()
        {
            Include(new EntityIDsValidator<string>());
        }
    }
}
