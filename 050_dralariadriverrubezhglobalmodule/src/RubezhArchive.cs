/*
 * Immutable record pairing an archive filter with a page number, serialized under the PascalCase
 * names in the attributes; the constructor and Deconstruct handle both values in the same order.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_global.module.models
{
  public record RubezhArchive
  {
    [JsonPropertyName("ArchiveFilter")]
    public ArchiveFilter ArchiveFilter { get; init; }
    [JsonPropertyName("Page")]
    public int Page { get; init; }

    public RubezhArchive(ArchiveFilter ArchiveFilter, int Page)
    {
      this.ArchiveFilter = ArchiveFilter;
      this.Page = Page;
    }

    public void Deconstruct(out ArchiveFilter ArchiveFilter, out int Page)
    {
      ArchiveFilter = this.ArchiveFilter;
      Page = this.Page;
    }
  }
}
