/*
 * Answer to a pending request, made of the request uuid and a resolution string; both must be
 * non-null to serialize or read.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace dralaria.driver.rubezh_strazh_driver.module.models;

public class Confirmation
{
  [JsonProperty("request_uuid", Required = Required.Always)]
  public string RequestUuid { get; set; }
  [JsonProperty("resolution", Required = Required.Always)]
  public string Resolution { get; set; }
}
