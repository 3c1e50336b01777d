/*
 * Takes all its rules from the shared EntityQueryByStringValidator and adds none of its own.
 */
using FluentValidation;
using Brivimex.Validation;

namespace Brivimex.Service.Informer.Validation
{
	public class EntriesQueryArgumentsValidator : AbstractValidator<Commands.EntriesQueryArguments>
	{
		public EntriesQueryArgumentsValidator() : base()
		{
			this.Include(new EntityQueryByStringValidator());
		}
	}
}
