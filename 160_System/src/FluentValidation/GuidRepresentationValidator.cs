/*
 * FluentValidation string rule that accepts only text TryToGuid can parse; null or whitespace
 * fails before parsing is tried.
 */
using System.FluentValidation.Resources;
using FluentValidation.Results;
using FluentValidation.Validators;

namespace FluentValidation
{
    public class GuidRepresentationValidator<T> : FluentValidation.Validators.PropertyValidator<T, string>
    {
        public override string Name => "GuidRepresentationValidator";

        /// <summary>
        /// The failure message comes from the MessageTemplate resource entry.
        /// </summary>
        protected override string GetDefaultMessageTemplate(string errorCode) => MessageTemplate.GuidRepresentationValidator;

        public override bool IsValid(ValidationContext<T> context, string value)
            => value.IsNotNullOrWhitespace() && value.TryToGuid(out _);
    }
}
