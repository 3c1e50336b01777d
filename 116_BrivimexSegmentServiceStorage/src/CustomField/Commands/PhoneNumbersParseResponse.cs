/*
 * Result of phone_numbers_parse: PhoneNumberParseResultDto items, with no constructors beyond the
 * implicit parameterless one.
 */
using Brivimex.Segment.Service.Storage.CustomField.Dto;

namespace Brivimex.Segment.Service.Storage.CustomField.Commands
{
    [Name("phone_numbers_parse")]
    public class PhoneNumbersParseResponse : EntityItems<PhoneNumberParseResultDto>
    {
    }
}
