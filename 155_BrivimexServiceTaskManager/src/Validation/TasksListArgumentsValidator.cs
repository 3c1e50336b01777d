/*
 * Validates tasks_list arguments: pagination, when supplied, must satisfy PaginationValidator.
 */
using FluentValidation;
using Brivimex.Service.TaskManager.Commands.TaskManager;
using Brivimex.Service.TaskManager.Resources;
using Brivimex.Validation;

namespace Brivimex.Service.TaskManager.Validation
{
    public class TasksListArgumentsValidator : AbstractValidator<TasksListArguments>
    {
        public TasksListArgumentsValidator()
        {
            // A null Pagination skips the rule, so a request without pagination passes.
            RuleFor(x => x.Pagination).SetValidator(new PaginationValidator()).When(x=>x.Pagination.IsNotNull());
        }
    }
}
