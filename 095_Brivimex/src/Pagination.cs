using Newtonsoft.Json;

namespace Brivimex
{
  /// <summary>A pagination object.</summary>
  public class Pagination
  {
    /// <summary>Zero-based page index.</summary>
    [JsonProperty(PropertyName = "page_index")]
    public int PageIndex { get; set; } = 0;

    /// <summary>Page size, always greater than 0.</summary>
    [JsonProperty(PropertyName = "page_size")]
    [JsonRequired]
    public int PageSize { get; set; }

    /// <summary>Number of items/records to skip before this page.</summary>
    [JsonIgnore]
    public int Skip => PageSize * PageIndex;

    /// <summary>Maximum number of items/records in this page.</summary>
    [JsonIgnore]
    public int Limit => PageSize;

    /// <summary>Default constructor.</summary>
    public Pagination() { }

    /// <summary>Constructor for the case when all records are in a single page.</summary>
    /// <param name="pageSize">Page size, always equal to the total item/record count.</param>
    public Pagination(int pageSize)
    {
      // With this constructor the index stays 0, so all records fit on the first page.
      PageSize = pageSize;
    }
    /// <summary>Constructor.</summary>
    /// <param name="pageSize">Page size, always greater than 0.</param>
    /// <param name="pageIndex">Zero-based page index.</param>
    public Pagination(int pageSize, int pageIndex)
    {
      // The values are stored unchecked; PaginationValidator enforces index of 0 or more and size
      // above 0.
      PageSize = pageSize;
      PageIndex = pageIndex;
    }
  }
}
