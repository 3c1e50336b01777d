/*
 * Validates report definition modify arguments by applying the item-list rule to Items, so a set
 * but empty title fails.
 */
using FluentValidation;
using Brivimex.Service.Reports.Commands;
using Brivimex.Service.Reports.Extension;

namespace Brivimex.Service.Reports.Validation
{
    public class ReportDefinitionsModifyArgumentsValidator : AbstractValidator<ReportDefinitionsModifyArguments>
    {
        public ReportDefinitionsModifyArgumentsValidator()
        {
            this.RuleFor(dto => dto.Items).ValidateItems();
        }
    }
}
