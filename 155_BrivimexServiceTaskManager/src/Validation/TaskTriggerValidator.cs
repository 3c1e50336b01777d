/*
 * Validates a task trigger DTO as one whole object by handing it to a single extension check.
 */
using FluentValidation;
using Brivimex.Service.TaskManager.Dto;

namespace Brivimex.Service.TaskManager.Validation
{
    public class TaskTriggerValidator : AbstractValidator<TaskTriggerDto>
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public TaskTriggerValidator()
        {
            // The rule passes only when Xtensions.Validate returns true for the entire DTO.
            RuleFor(x => x).Must(x => Dto.Xtensions.Validate(x));
        }
        #endregion
    }
}
