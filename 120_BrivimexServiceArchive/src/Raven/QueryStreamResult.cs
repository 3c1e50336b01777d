/*
 * Holds a streamed RavenDB query result: index status fields plus the raw result documents as a
 * JArray.
 */
using System;
using Newtonsoft.Json.Linq;

namespace Raven;

public class QueryStreamResult
{
  public long ResultEtag { get; set; }
  public bool IsStale { get; set; }
  public string IndexName { get; set; }
  public int TotalResults { get; set; }
  public DateTime IndexTimestamp { get; set; }
  public JArray Results { get; set; }
}
