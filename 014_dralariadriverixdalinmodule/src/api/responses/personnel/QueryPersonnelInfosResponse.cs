/*
 * Extends BaseResponse with an array of PersonnelInfo records and the paging values Count, Page,
 * PageMaxNum and TotalPage, which default to zero.
 */
namespace dralaria.driver.ixdalin.module.api.responses.personnel;

public record QueryPersonnelInfosResponse : BaseResponse
{
    public PersonnelInfo[]? PersonnelInfos { get; set; }
    public string? Custom1 { get; set; }
    public int Count { get; set; }
    public int Page { get; set; }
    public int PageMaxNum { get; set; }
    public int TotalPage { get; set; }
}
