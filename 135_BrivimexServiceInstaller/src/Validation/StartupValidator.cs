/*
 * FluentValidation rules for Startup. They reject a null, empty or whitespace-only Target and
 * check nothing else.
 */
using FluentValidation;

namespace Brivimex.Service.Installer.Validation
{
    public class StartupValidator : AbstractValidator<Startup>
    {
        public StartupValidator()
        {
            RuleFor(x => x.Target).NotEmpty();
        }
    }
}
