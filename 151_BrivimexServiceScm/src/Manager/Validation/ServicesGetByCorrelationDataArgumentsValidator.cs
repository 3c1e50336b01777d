/*
 * Validates ServicesGetByCorrelationDataArguments solely through Include of the shared
 * EntityCorrelationDataValidator's rules, adding no rules of its own.
 */
using FluentValidation;

using Brivimex.Service.Scm.Manager.Commands;
using Brivimex.Validation;

namespace Brivimex.Service.Scm.Manager.Validation
{
    public class ServicesGetByCorrelationDataArgumentsValidator :
            AbstractValidator<ServicesGetByCorrelationDataArguments>
    {
        public ServicesGetByCorrelationDataArgumentsValidator()
        {
            Include(new EntityCorrelationDataValidator());
        }
    }
}
