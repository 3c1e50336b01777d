/*
 * Adds a FluentValidation rule for lists of report definition mutations. Each item whose title is
 * set, and for which IsNullOrEmpty holds, appends one resource message line to a shared buffer.
 */
using FluentValidation;
using Brivimex.Service.Reports.Dto;
using System.Collections.Generic;
using System.Text;

namespace Brivimex.Service.Reports.Extension
{
    public static class ReportDefinitionsValidatorExtension
    {
        public static IRuleBuilderOptions<T, List<ReportDefinitionMutationDto>> ValidateItems<T>(this IRuleBuilder<T, List<ReportDefinitionMutationDto>> ruleBuilder)
        {
            return ruleBuilder.Must((dtos) => ValidateItems(dtos));
        }

        private static bool ValidateItems(List<ReportDefinitionMutationDto> dtos)
        {
            var errors = new StringBuilder();

            foreach (var dto in dtos)
            {
                if (dto.Title.HasValue)
                {
                    if (dto.Title.Value.IsNullOrEmpty())
                        errors.AppendLine(Resources.ReportDefinitionValidationErrors.TitleMustNotBeEmptyIfSet);
                }
            }

            // Throwing instead of returning false puts every bad item into one exception. An empty
            // list, or one with no set titles, returns true.
            if (errors.Length > 0)
                throw new ValidationException(errors.ToString());

            return true;
        }
    }
}
