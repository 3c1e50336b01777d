/*
 * Pairs an access point uuid, sent under the plain "uuid" key, with a schedule uuid; AccessProfile
 * keeps a list of these pairs.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace dralaria.driver.rubezh_strazh_driver.module.models;

public class AccessPointSchedule
{
  [JsonProperty("uuid", Required = Required.Always)]
  public string AccessPointUuid { get; set; }
  [JsonProperty("schedule_uuid", Required = Required.Always)]
  public string ScheduleUuid { get; set; }
}
