/*
 * Validates ServicesGetArguments solely by including the rules of the shared EntityNamesValidator,
 * adding none of its own.
 */
using FluentValidation;

using Brivimex.Service.Scm.Manager.Commands;
using Brivimex.Validation;

namespace Brivimex.Service.Scm.Manager.Validation
{
    public class ServicesGetArgumentsValidator :
            AbstractValidator<ServicesGetArguments>
    {
        public ServicesGetArgumentsValidator()
        {
            Include(new EntityNamesValidator());
        }
    }
}
