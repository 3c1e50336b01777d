/*
 * Validates a tasks_delete request by including the rules of EntityIDsValidator<string>, so the
 * request's task IDs are strings.
 */
using FluentValidation;
using Brivimex.Service.TaskManager.Commands.TaskManager;
using Brivimex.Validation;
using Brivimex.Service.TaskManager.Resources;

namespace Brivimex.Service.TaskManager.Validation
{
    public class TasksDeleteArgumentsValidator : AbstractValidator<TasksDeleteArguments>
    {
        public TasksDeleteArgumentsValidator()
        {
            Include(new EntityIDsValidator<string>());
        }
    }
}
