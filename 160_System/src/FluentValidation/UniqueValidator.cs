/*
 * FluentValidation rule on a collection property that fails when HasDuplicates reports repeated
 * values. It names the failing property in the message through a configurable placeholder.
 */
using System.Collections.Generic;
using System.FluentValidation.Resources;

namespace System.FluentValidation
{
    public class UniqueValidator<TProperty, TValue> : global::FluentValidation.Validators.PropertyValidator<TProperty, Collections.Generic.IEnumerable<TValue>>
    {
        private readonly string _validatingPropertyName;

        public override string Name => "UniqueValidator";

        protected override string GetDefaultMessageTemplate(string errorCode) => MessageTemplate.UniqueValidator;

        public UniqueValidator()
        {
        }

        public UniqueValidator(string validatingPropertyName)
        {
            _validatingPropertyName = validatingPropertyName;
        }

        public override bool IsValid(global::FluentValidation.ValidationContext<TProperty> context, Collections.Generic.IEnumerable<TValue> value)
        {
            // Fills the DynamicPropertyName placeholder for the message template. It uses the
            // constructor's name, or the rule's own PropertyName when that name is null or blank,
            // as it is with the parameterless constructor.
            if (_validatingPropertyName.IsNotNullOrWhitespace())
                context.MessageFormatter.AppendArgument("DynamicPropertyName", _validatingPropertyName);
            else
                context.MessageFormatter.AppendArgument("DynamicPropertyName", context.PropertyName);
            return !value.HasDuplicates();
        }
    }
}
