/*
 * Checks the validator for a reader's personalize arguments against the card's limits. Pacs()
 * builds PACS numbers at the largest values the test accepts, and each test runs arguments through
 * Invalid to collect the error messages. One case stays within every limit and expects no
 * messages. The other pushes three numbers past their digits and pushes the Cyrillic issuer and
 * holder texts past their lengths, which are counted after transliteration.
 */
using Brivimex.AccessControl;
using Brivimex.LogicalDevice.Commands;
using Brivimex.Service.DtrHost.Validation;

namespace Brivimex.Service.DtrHost.Tests;

/// <summary>
/// What the DTR host lets a reader write to a card when it personalizes one: the PACS numbers, a
/// holder record that fits the card's holder sector and an issuer, both measured as the Latin text
/// written.
/// </summary>
public class ValidationTests
{
    private static readonly InputReaderIdentifierPersonalizeArgumentsValidator Validator = new();

    private static IdentifierPACS Pacs() => new()
    {
        IdentifierCode = new IdentifierCode("2386F26FC0FFFF"), IdentifierCodeShort = new IdentifierCode("5F5E0FF"), IssueCode = 99, TerritoryID = 9999999999, Pin = 99999999
    };

    /// <summary>
    /// Returns only the messages, so an empty sequence means the arguments pass.
    /// </summary>
    private static IEnumerable<string> Invalid(InputReaderIdentifierPersonalizeArguments arguments) =>
        Validator.Validate(arguments).Errors.Select(error => error.ErrorMessage);

    [Fact]
    public void PersonalizationWithinTheCardsLimitsIsValid()
    {
        var arguments = new InputReaderIdentifierPersonalizeArguments
        {
            Issuer = new string('Ж', 24),
            PACS = Pacs(),
            Holder = new IdentifierHolder { LastName = "Щукина", FirstName = "Анна", Gender = IdentifierHolder.GenderType.Female, Data = new string('x', 31) }
        };

        Assert.Empty(Invalid(arguments));
    }

    [Fact]
    public void NumbersPastTheirDigitsHolderPastTheSectorAndLongIssuerAreRefused()
    {
        var pacs = Pacs();
        // Each of these three becomes one greater than the value Pacs() sets. TerritoryID stays at
        // its largest, so exactly three number errors are expected.
        pacs.IdentifierCode = new IdentifierCode("2386F26FC10000");
        pacs.IssueCode = 100;
        pacs.Pin = 100000000;
        var transliteratedTooLong = new InputReaderIdentifierPersonalizeArguments
        {
            Issuer = new string('Щ', 13),
            Holder = new IdentifierHolder { LastName = "Щукина", FirstName = "Анна", Data = new string('x', 32) }
        };

        var numbers = Invalid(new InputReaderIdentifierPersonalizeArguments { PACS = pacs }).ToList();
        var texts = Invalid(transliteratedTooLong).ToList();

        Assert.Equal(3, numbers.Count);
        Assert.Contains(numbers, message => message.Contains("9999999999999999"));
        // A message naming 9999999999999999 also contains 999 and 99999999, so these exclusions
        // keep one message from satisfying two checks.
        Assert.Contains(numbers, message => message.Contains("more then 99") && !message.Contains("999"));
        Assert.Contains(numbers, message => message.Contains("99999999") && !message.Contains("hex"));
        // PACS is unset here, and the exact list shows that this adds no message. The holder total
        // comes before the issuer length.
        Assert.Equal(["The total number of characters in the fields must not exceed 44", "Length 52 of Issuer invalid"], texts);
    }
}
