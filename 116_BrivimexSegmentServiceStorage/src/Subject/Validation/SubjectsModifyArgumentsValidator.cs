/*
 * Applies the same duplicate-identifier rule to the Items of subject-modify arguments through the
 * SubjectModifyDto overload, which skips items that leave identifiers unset.
 */
using FluentValidation;
using Brivimex.Segment.Service.Storage.Subject.Commands;
using Brivimex.Segment.Service.Storage.Subject.Dto;
using Brivimex.Segment.Service.Storage.Subject.Validation.Resources;

namespace Brivimex.Segment.Service.Storage.Subject.Validation {
    public class SubjectsModifyArgumentsValidator : AbstractValidator<SubjectsModifyArguments> {
        public SubjectsModifyArgumentsValidator() {
            RuleFor(dtos => dtos.Items)
                .ValidateDuplicateIdentifiers();
        }
    }
}
