using dralaria.driver.ixdalin.module.api.responses.card_format;

namespace dralaria.driver.ixdalin.module.api.requests.card_format;

/// <summary>
/// Add the request message information of the card format.
/// </summary>
public record AddCardFormatInformationRequest : BaseRequest
{
    /// <summary>
    /// Instantiates <see cref="AddCardFormatInformationRequest"/>.
    /// </summary>
    /// <param name="token">Authorization token.</param>
    public AddCardFormatInformationRequest(string token) : base(token)
    {
    }

    /// <summary>
    /// Instantiates <see cref="AddCardFormatInformationRequest"/> with <see cref="CardFmtInfo"/>.
    /// </summary>
    /// <param name="token">Authorization token.</param>
    /// <param name="cardFmtInfo">Will copy properties.</param>
    public AddCardFormatInformationRequest(string token, CardFmtInfo cardFmtInfo) : this (token)
    {
        // Only these four fields are copied. The token is already set by this(token), so a null
        // cardFmtInfo throws here before any field is copied.
        CardFmtName = cardFmtInfo.CardFmtName;
        // Copied without checking against the bit lengths listed on TotalLen.
        TotalLen = cardFmtInfo.TotalLen;
        CardFmtData = cardFmtInfo.CardFmtData;
        // Description is the only string that defaults to null rather than empty, so the
        // token-only constructor leaves it null.
        Description = cardFmtInfo.Description;
    }

    /// <inheritdoc/>
    public override string Url => "/Api/CardFormat/AddCardFmtInfo";

    /// <summary>
    /// The name of card format.
    /// </summary>
    public string CardFmtName { get; set; } = string.Empty;

    /// <summary>
    /// The number of card bits. Optional fields: 26, 32, 34, 35.
    /// </summary>
    public int TotalLen { get; set; }

    /// <summary>
    /// Card encoding.
    /// </summary>
    public string CardFmtData { get; set; } = string.Empty;

    /// <summary>
    /// Description.
    /// </summary>
    public string Description { get; set; } = null!;
}
