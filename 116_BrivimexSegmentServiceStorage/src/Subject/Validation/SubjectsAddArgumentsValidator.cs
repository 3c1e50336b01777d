/*
 * Checks the Items of subject-add arguments with the duplicate-identifier rule from Extension; the
 * SubjectAddDto overload is chosen by the list's element type.
 */
using FluentValidation;
using Brivimex.AccessControl;
using Brivimex.Segment.Service.Storage.Identifier.Dto;
using Brivimex.Segment.Service.Storage.Subject.Commands;
using Brivimex.Segment.Service.Storage.Subject.Dto;
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.Subject.Validation.Resources;

namespace Brivimex.Segment.Service.Storage.Subject.Validation {
    public class
        SubjectsAddArgumentsValidator : AbstractValidator<SubjectsAddArguments> {
        public SubjectsAddArgumentsValidator() {
            RuleFor(dtos => dtos.Items)
                .ValidateDuplicateIdentifiers();
        }
    }
}
