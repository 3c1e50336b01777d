/*
 * Paged query response with page position, page size, totals and the returned card formats.
 */
namespace dralaria.driver.ixdalin.module.api.responses.card_format;
public record CardFormatInfosQueryResponse : BaseResponse
{
    public int Page { get; set; }
    public int PageMaxNum { get; set; }
    public int Count { get; set; }
    public int TotalPage { get; set; }
    /// <summary>
    /// Starts as an empty array, so it is not null unless null is assigned.
    /// </summary>
    public CardFmtInfo[] CardFmtInfos { get; set; } = [];
}
