using FluentValidation;

namespace Brivimex.Service.Scm.Dto.Validation
{
    /// <summary>
    /// Service stop DTO validator
    /// </summary>
    public class ServiceStopDtoValidator: AbstractValidator<ServiceStopDto>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ServiceStopDtoValidator()
        {
            // The name of the service to stop is always required.
            RuleFor(x => x.Name).NotEmpty();

            // Without an instance ID the request names no single instance; a given ID must not be
            // empty.
            RuleFor(x => x.InstanceID).NotEmpty().When(x => x.InstanceID.IsNotNull());
        }
    }
}
