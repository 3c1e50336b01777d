/*
 * Holds the archive service settings, read from JSON under snake_case keys; any key left out keeps
 * the default assigned here.
 */
using System;
using Newtonsoft.Json;

namespace Brivimex.Service.Archive;

/// <summary>
/// Archive service configuration
/// </summary>
public class ArchiveServiceConfiguration
{
  [JsonProperty(PropertyName="url")]
  public string URL { get; set; } = "http://localhost:29400/";

  [JsonProperty(PropertyName="data_directory")]
  public string DataDirectory { get; set; } = "db/archive";

  [JsonProperty(PropertyName="database_name")]
  public string DatabaseName { get; set; } = "archive";
  
  /// <summary>
  /// Newtonsoft reads and writes a TimeSpan as a string such as 00:10:00, the ten-minute default.
  /// </summary>
  [JsonProperty(PropertyName="wait_for_non_stale_results_interval")]
  public TimeSpan WaitForNonStaleResultsInterval { get; set; } = TimeSpan.FromMinutes(10);
  
  [JsonProperty(PropertyName="unspecified_page_limit")]
  public int UnspecifiedPageLimit { get; set; } = 5000;

}
