using Newtonsoft.Json;

namespace Brivimex
{
  /// <summary>A paging of big amount of some typed records.</summary>
  public class PagedResult
  {
    /// <summary>Zero-based page index.</summary>
    [JsonProperty(PropertyName = "page_index")]
    public int PageIndex { get; set; }

    /// <summary>Page size, always equal or greater than number of items in the collection.</summary>
    [JsonProperty(PropertyName = "page_size")]
    [JsonRequired]
    public int PageSize { get; set; }

    /// <summary>Total number of items/records in the paging. Always equal or greater than number of items in the collection.</summary>
    [JsonProperty(PropertyName = "total_count")]
    public int TotalCount { get; set; }

    /// <summary>Calculated total number of pages, always greater than 0.</summary>
    [JsonIgnore]
    public int TotalPages => ((PageSize > 0 ? (TotalCount - 1) / PageSize : 0) + 1);

    /// <summary>
    /// True while pages remain after this one; with 25 records and size 10 there are 3 pages, so
    /// indexes 0 and 1 have more data.
    /// </summary>
    [JsonIgnore]
    public bool HasMoreData => PageIndex < TotalPages - 1;

    /// <summary>Default constructor.</summary>
    public PagedResult() { }

    /// <summary>Constructor.</summary>
    /// <param name="totalCount">Total number of records in the result collection.</param>
    /// <param name="pageSize">Maximum page size.</param>
    /// <param name="pageIndex">Zero-based page index.</param>
    public PagedResult(int totalCount, int pageSize, int pageIndex = 0)
    {
      // Values are taken as given; a zero page size makes TotalPages 1.
      TotalCount = totalCount;
      PageSize = pageSize;
      PageIndex = pageIndex;
    }

    /// <summary>Constructor; without pagination data all records are in a single page.</summary>
    /// <param name="totalCount">Total number of records in the result collection.</param> 
    /// <param name="pagination">Pagination data.</param>
    public PagedResult(int totalCount, Pagination pagination)
    {
      // Without pagination everything fits one page: page size equals the total and the index
      // stays 0.
      TotalCount = totalCount;
      if(pagination.IsNotNull())
      {
        PageSize = pagination.PageSize;
        PageIndex = pagination.PageIndex;
      }
      else PageSize = totalCount;
    }
  }
}
