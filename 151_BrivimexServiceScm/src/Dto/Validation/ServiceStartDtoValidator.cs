using FluentValidation;


namespace Brivimex.Service.Scm.Dto.Validation
{
    /// <summary>
    /// Service start DTO validator
    /// </summary>
    public class ServiceStartDtoValidator: AbstractValidator<ServiceStartDto>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ServiceStartDtoValidator()
        {
            // A start request needs the name of the service.
            RuleFor(x => x.Name).NotEmpty();
        }
    }
}
