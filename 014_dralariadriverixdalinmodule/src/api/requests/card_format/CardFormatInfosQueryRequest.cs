namespace dralaria.driver.ixdalin.module.api.requests.card_format;

/// <summary>
/// Query the card format information.
/// </summary>
public record CardFormatInfosQueryRequest : BaseRequest
{
    /// <summary>
    /// Instantiates <see cref="CardFormatInfosQueryRequest"/>.
    /// </summary>
    /// <param name="token">Authorization token.</param>
    public CardFormatInfosQueryRequest(string token) : base(token)
    {
    }

    /// <inheritdoc/>
    public override string Url => "/Api/CardFormat/QueryCardFmtInfos";

    /// <summary>
    /// Page (Start from 1).
    /// </summary>
    public int Page { get; set; }

    /// <summary>
    /// The maximum number of data entries per page.
    /// </summary>
    public int PageMaxNum { get; set; }

    /// <summary>
    /// One or more card format IDs.
    /// </summary>
    public int[]? CardFmtID { get; set; }

    /// <summary>
    /// On or more card format bit lengths.
    /// </summary>
    public int[]? TotalLen { get; set; }
}
