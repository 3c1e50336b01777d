using FluentValidation;


namespace Brivimex.Service.Scm.Dto.Validation
{
    /// <summary>
    /// Service mutation DTO validator
    /// </summary>
    public class ServiceMutationDtoValidator: AbstractValidator<ServiceMutationDto>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ServiceMutationDtoValidator()
        {
            // The name picks the service to change and is always required.
            RuleFor(x => x.Name).NotEmpty();

            // The shared mutation rules apply on top of the name check.
            Include(new MutationDtoValidator());
        }
    }
}
