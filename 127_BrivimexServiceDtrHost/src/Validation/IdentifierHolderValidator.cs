/*
 * Validates an IdentifierHolder in two rules: the gender must be a defined enum value, and the
 * holder's fields are copied into a Holder, serialized with Encoding.Default and rejected if the
 * result exceeds 48 bytes.
 */
using FluentValidation;
using Brivimex.AccessControl;
using Brivimex.Protocol.Dtr;
using System.Linq.Expressions;
using System.Text;

namespace Brivimex.Service.DtrHost.Validation;

public class IdentifierHolderValidator : AbstractValidator<IdentifierHolder>
{
    public IdentifierHolderValidator()
    {
        RuleFor(x => x.Gender).IsInEnum();

        RuleFor(x => x).Must(identifierHolder =>
        {
            // Null or empty text fields stay null instead of being converted, and any gender other
            // than Male or Female maps to None.
            Holder holder = new ()
            {
                LastName = identifierHolder.LastName.IsNotNullOrEmpty() ? identifierHolder.LastName.Convert() : null,
                FirstName = identifierHolder.FirstName.IsNotNullOrEmpty() ? identifierHolder.FirstName.Convert() : null,
                Gender = identifierHolder.Gender switch
                {
                    IdentifierHolder.GenderType.Male => Holder.GenderType.Male,
                    IdentifierHolder.GenderType.Female => Holder.GenderType.Female,
                    _ => Holder.GenderType.None,
                },
                Data = identifierHolder.Data.IsNotNullOrEmpty() ? identifierHolder.Data.Convert() : null
            };

            var buffer = holder.ToArray(Encoding.Default);

            // The limit counts encoded bytes, not characters, so a character that encodes to
            // several bytes uses several.
            return buffer.Length is <= 48;
        }).WithMessage("The total number of characters in the fields must not exceed 44");
    }
}
