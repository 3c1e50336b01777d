using FluentValidation;
using System.Linq;


namespace Brivimex.Service.Scm.Dto.Validation
{
    /// <summary>
    /// Service mutation DTO validator
    /// </summary>
    public class MutationDtoValidator: AbstractValidator<MutationDto>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MutationDtoValidator()
        {
            // A mutation must change something: at least one of title, description, startup,
            // configuration or correlation data has to be given.
            RuleFor(x => new object[] { x.Title, x.Description, x.Startup, x.Configuration, x.CorrelationData }).Must(propertyGroup => propertyGroup.Any(x => x.IsNotNull()));

            // Null means "leave unchanged", but a given value must not be empty.
            RuleFor(x => x.Title).NotEmpty().When(x => x.Title.IsNotNull());
            RuleFor(x => x.Description).NotEmpty().When(x => x.Description.IsNotNull());
            RuleFor(x => x.Startup).IsInEnum().When(x => x.Startup.IsNotNull());
        }
    }
}
