/*
 * Declares the FluentValidation rules for the SCM command arguments. Argument types built on names
 * or a query reuse shared validators through Include, which the language accepts because each
 * argument class derives from the type those validators check. Argument types built on items
 * require a non-empty Items list and then check every item, either with a dedicated item validator
 * or, for modify, only for non-emptiness.
 */
using FluentValidation;
using Brivimex.Service.Scm.Manager.Commands;
using Brivimex.Service.Scm.Dto.Validation;
using Brivimex.Validation;

namespace Brivimex.Service.Scm.Manager.Validation
{
    public class ServicesGetByPackagesArgumentsValidator : AbstractValidator<ServicesGetByPackagesArguments>
    {
        public ServicesGetByPackagesArgumentsValidator()
        {
            Include(new EntityNamesValidator());
        }
    }

    public class ServicesModifyArgumentsValidator : AbstractValidator<ServicesModifyArguments>
    {
        public ServicesModifyArgumentsValidator()
        {
            // NotEmpty fails when Items is null or has no elements.
            RuleFor(x => x.Items).NotEmpty();
            // For each item, NotEmpty rejects a null entry; no field-level rules for
            // ServiceMutationDto are applied here.
            RuleForEach(x => x.Items).NotEmpty();
        }
    }   

    public class ServicesQueryArgumentsValidator : AbstractValidator<ServicesQueryArguments>
    {
        public ServicesQueryArgumentsValidator()
        {
            Include(new EntityQueryByStringValidator());
        }
    }

    public class ServicesRegisterArgumentsValidator : AbstractValidator<ServicesRegisterArguments>
    {
        public ServicesRegisterArgumentsValidator()
        {
            RuleFor(x => x.Items).NotEmpty();
            // Every element is also run through ServiceRegisterDtoValidator, and its errors are
            // reported together with any error from the list rule.
            RuleForEach(x => x.Items).SetValidator(new ServiceRegisterDtoValidator());
        }
    }  

    public class ServicesStartArgumentsValidator : AbstractValidator<ServicesStartArguments>
    {
        public ServicesStartArgumentsValidator()
        {
            RuleFor(x => x.Items).NotEmpty();
            RuleForEach(x => x.Items).SetValidator(new ServiceStartDtoValidator());
        }
    }

    public class ServicesStopArgumentsValidator : AbstractValidator<ServicesStopArguments>
    {
        public ServicesStopArgumentsValidator()
        {
            RuleFor(x => x.Items).NotEmpty();
            RuleForEach(x => x.Items).SetValidator(new ServiceStopDtoValidator());
        }
    }  

    public class ServicesUnregisterArgumentsValidator : AbstractValidator<ServicesUnregisterArguments>
    {
        public ServicesUnregisterArgumentsValidator()
        {
            Include(new EntityNamesValidator());
        }
    }
}
