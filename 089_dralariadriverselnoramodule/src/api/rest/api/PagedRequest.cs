/*
 * Paging records: the request gives page number, page size, ordering and filter text, and the
 * response returns one page of results with the ordering used and a total record count.
 */
namespace dralaria.driver.selnora.module.api.rest.api;


public record PagedRequest
{
    public int PageNumber { get; set; }
    public int PerPage { get; set; }
    public string OrderBy { get; set; }
    public string Filter { get; set; }

    public PagedRequest()
    {
        // Ordering and filter default to empty strings, not null.
        OrderBy = String.Empty;
        Filter = String.Empty;
    }
}

public record PagedResponse<T>: BaseResponse
{
    public string OrderedBy { get; set; }
    public List<T> Results { get; set;  }
    public int TotalRecords { get; set; }
    
    public PagedResponse()
    {
        OrderedBy = String.Empty;
        Results = new List<T>();
        TotalRecords = 0;
    }
}
