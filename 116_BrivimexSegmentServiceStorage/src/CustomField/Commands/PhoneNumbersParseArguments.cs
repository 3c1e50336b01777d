/*
 * Argument of phone_numbers_parse: PhoneNumberParseDto items, with only the implicit parameterless
 * constructor.
 */
using Brivimex.Segment.Service.Storage.CustomField.Dto;

namespace Brivimex.Segment.Service.Storage.CustomField.Commands
{
    [Name("phone_numbers_parse")]
    public class PhoneNumbersParseArguments : EntityItems<PhoneNumberParseDto>
    {
    }
}
