/*
 * Validates ServicesGetByCategoriesArguments solely through Include of the shared
 * EntityCategoriesValidator's rules, adding no rules of its own.
 */
using FluentValidation;

using Brivimex.Service.Scm.Manager.Commands;
using Brivimex.Validation;

namespace Brivimex.Service.Scm.Manager.Validation
{
    public class ServicesGetByCategoriesArgumentsValidator :
            AbstractValidator<ServicesGetByCategoriesArguments>
    {
        public ServicesGetByCategoriesArgumentsValidator()
        {
            Include(new EntityCategoriesValidator());
        }
    }
}
