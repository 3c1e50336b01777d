/*
 * Validates task query arguments. The only rules it applies are pagination rules, and only when
 * pagination is supplied.
 */
using FluentValidation;
using Brivimex.Service.TaskManager.Commands.TaskManager;
using Brivimex.Validation;

namespace Brivimex.Service.TaskManager.Validation
{
    public class TasksQueryArgumentsValidator : AbstractValidator<TasksQueryArguments>
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public TasksQueryArgumentsValidator()
        {
            // When the IsNotNull check is false, the nested rules are skipped, so a query without
            // pagination passes.
            When(x => x.Pagination.IsNotNull(), 
                () =>
                {
                    // Applies the PaginationValidator rules to the pagination object.
                    RuleFor(x => x.Pagination).SetValidator(new PaginationValidator());
                }
            );
        }
        #endregion
    }
}
