/*
 * Describes a card format record and can build or recognise the default 32-bit format through one
 * shared pair of constants. The delete and update replies add no members of their own and take
 * everything from AddCardFormatInformationResponse.
 */
namespace dralaria.driver.ixdalin.module.api.responses.card_format;

public record CardFmtInfo()
{
    public const int TOTAL_LENGTH_32CSN = 32;
    /// <summary>
    /// Is32CSN compares this text by exact, case-sensitive string equality, so a record whose data
    /// differs by even one character is not treated as this format.
    /// </summary>
    public const string CARD_FMT_DATA_32CSN = "00000000000000000000000000000000|11111111111111111111111111111111|00000000000000000000000000000000|00000000000000000000000000000000|00000000000000000000000000000000|00000000000000000000000000000000|00000000000000000000000000000000|00000000000000000000000000000000|0|0|";

    public int ID { get; set; }

    public string CardFmtName { get; set; } = string.Empty;

    public int TotalLen { get; set; }

    public string CardFmtData { get; set; } = string.Empty;

    public string Description { get; set; }

    public static bool Is32CSN(CardFmtInfo checkCardFmt)
    {
        if (checkCardFmt is null)
        {
            throw new System.ArgumentNullException(nameof(checkCardFmt));
        }

        // Only the length and the data string are checked; ID, name and description are ignored,
        // so a renamed copy still matches.
        return checkCardFmt.TotalLen == TOTAL_LENGTH_32CSN && checkCardFmt.CardFmtData == CARD_FMT_DATA_32CSN;
    }

    public static CardFmtInfo Create32CSN()
    {
        // ID stays 0, and the result passes Is32CSN because it is built from the same two
        // constants that the check compares.
        return new CardFmtInfo
        {
            TotalLen = TOTAL_LENGTH_32CSN,
            CardFmtData = CARD_FMT_DATA_32CSN,
            CardFmtName = "32CSN_dralaria",
            Description = "Default 32bit format, created by dralaria"
        };
    }
}

[System.Serializable]
public record DeleteCardFormatInformationResponse: AddCardFormatInformationResponse;

[System.Serializable]
public record UpdateCardFormatInformationResponse: AddCardFormatInformationResponse;
