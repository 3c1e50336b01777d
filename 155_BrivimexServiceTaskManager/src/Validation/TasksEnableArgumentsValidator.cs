/*
 * Validates a tasks_enable request using only the included EntityIDsValidator<string> rules for
 * its string task IDs.
 */
using FluentValidation;
using Brivimex.Service.TaskManager.Commands.TaskManager;
using Brivimex.Validation;
using Brivimex.Service.TaskManager.Resources;

namespace Brivimex.Service.TaskManager.Validation
{
    public class TasksEnableArgumentsValidator : AbstractValidator<TasksEnableArguments>
    {
        public TasksEnableArgumentsValidator()
        {
           Include(new EntityIDsValidator<string>());
        }
    }
}
