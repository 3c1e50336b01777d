/*
 * Validates stop-task arguments by reusing the shared rules for a list of string entity IDs.
 */
using FluentValidation;

using Brivimex.Service.TaskManager.Commands.TaskManager;
using Brivimex.Validation;

namespace Brivimex.Service.TaskManager.Validation
{
    public class TasksStopArgumentsValidator : AbstractValidator<TasksStopArguments>
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public TasksStopArgumentsValidator()
        {
            // Include merges the EntityIDsValidator<string> rules into this validator rather than
            // nesting them.
            Include(new EntityIDsValidator<string>());
        }
        #endregion
    }
}
