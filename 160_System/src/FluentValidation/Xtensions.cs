/*
 * Extension methods that attach the Guid and uniqueness validators to rule builders and run
 * validators under a chosen UI culture. Validate switches the thread's CurrentUICulture for the
 * call, and both ValidateAndThrow overloads go through it, turning any failures into one
 * ValidationException.
 */
using System.Collections.Generic;
using System.FluentValidation;
using System.FluentValidation.Resources;
using System.Globalization;
using System.Threading;
using FluentValidation.Results;
using FluentValidation.Validators;

// ReSharper disable once CheckNamespace
namespace FluentValidation
{
    public static partial class Xtensions
    {
        public static IRuleBuilderOptions<T, string> GuidRepresentation<T>(this IRuleBuilder<T, string> @this)
        {
            return @this.SetValidator(new GuidRepresentationValidator<T>());
        }

        public static IRuleBuilderOptions<T, IEnumerable<TValue>> Unique<T, TValue>(this IRuleBuilder<T, IEnumerable<TValue>> @this, string validatingPropertyName = null)
        {
            return @this.SetValidator(new UniqueValidator<T, TValue>(validatingPropertyName));
        }

        /// <summary>
        /// A null culture leaves the thread untouched; otherwise the previous UI culture is saved
        /// first and restored after validation. The inner Validate(value) binds to the IValidator
        /// instance method, because instance methods take precedence over extensions, so it does
        /// not recurse.
        /// </summary>
        public static ValidationResult Validate<T>(this IValidator<T> @this, T value, CultureInfo culture = default)
        {
            var currentUiCulture = CultureInfo.CurrentUICulture;
            if (culture != null)
                Thread.CurrentThread.CurrentUICulture = culture;

            var result = @this.Validate(value);
            if (culture != null)
                Thread.CurrentThread.CurrentUICulture = currentUiCulture;

            return result;
        }

        /// <summary>
        /// Validates each value of the sequence and throws once for all errors.
        /// </summary>
        public static void ValidateAndThrow<T>(this IValidator<T> @this, IEnumerable<T> values, CultureInfo culture = default)
        {
            // ToList runs every validation before the check, so one exception carries all
            // failures; an empty sequence throws nothing.
            var errors = values.SelectMany(value => @this.Validate(value, culture).Errors).ToList();
            if (errors.IsNotEmpty())
                throw new ValidationException(errors);
        }

        public static void ValidateAndThrow<T>(this IValidator<T> @this, T value, CultureInfo culture = default)
        {
            var errors = @this.Validate(value, culture).Errors;
            if (errors.IsNotEmpty())
                throw new ValidationException(errors);
        }
    }
}
