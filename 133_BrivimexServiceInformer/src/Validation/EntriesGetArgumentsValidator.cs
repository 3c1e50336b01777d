/*
 * Takes all its rules from the shared EntityNamesValidator and adds none of its own.
 */
using FluentValidation;
using Brivimex.Validation;

namespace Brivimex.Service.Informer.Validation
{
	public class EntriesGetArgumentsValidator : AbstractValidator<Commands.EntriesGetArguments>
	{
		public EntriesGetArgumentsValidator() : base()
		{
			this.Include(new EntityNamesValidator());
		}
	}
}
