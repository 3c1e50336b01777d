/*
 * Validates correlation-data lookup arguments only through the included
 * EntityCorrelationDataValidator rules; no task-specific rules are added.
 */
using FluentValidation;
using Brivimex.Service.TaskManager.Commands.TaskManager;
using Brivimex.Service.TaskManager.Resources;
using Brivimex.Validation;

namespace Brivimex.Service.TaskManager.Validation
{
    public class TasksGetByCorrelationDataArgumentsValidator : AbstractValidator<TasksGetByCorrelationDataArguments>
    {
        public TasksGetByCorrelationDataArgumentsValidator()
        {
            Include(new EntityCorrelationDataValidator());
        }
    }
}
