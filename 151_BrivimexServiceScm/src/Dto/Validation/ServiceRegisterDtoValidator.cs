/*
 * Checks a service registration request: the package name must be non-blank, optional texts may be
 * left out but not blank, and the startup must be a declared value.
 */
using FluentValidation;


namespace Brivimex.Service.Scm.Dto.Validation
{
    /// <summary>
    /// Service register DTO validator
    /// </summary>
    public class ServiceRegisterDtoValidator: AbstractValidator<ServiceRegisterDto>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ServiceRegisterDtoValidator()
        {
            RuleFor(x => x.PackageName).NotEmpty();

            // A null value skips the rule, while a present empty or whitespace-only string fails
            // it.
            RuleFor(x => x.DesiredServiceName).NotEmpty().When(x => x.DesiredServiceName.IsNotNull());
            RuleFor(x => x.Title).NotEmpty().When(x => x.Title.IsNotNull());
            RuleFor(x => x.Description).NotEmpty().When(x => x.Description.IsNotNull());

            // An omitted startup keeps its Manual default and passes; a number outside the
            // declared values, such as 7, fails.
            RuleFor(x => x.Startup).IsInEnum();
        }
    }
}
