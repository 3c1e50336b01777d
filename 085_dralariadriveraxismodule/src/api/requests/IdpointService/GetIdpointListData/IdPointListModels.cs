/*
 * Models the JSON body for listing id points: serializing GetIdPointListRoot gives one
 * "axtid:GetIdPointList" key whose value is an empty object.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.IdpointService.GetIdpointListData;

public class AxtidGetIdPointList
{
  public AxtidGetIdPointList()
  {
  }
}

public class GetIdPointListRoot
{
  [JsonPropertyName("axtid:GetIdPointList")]
  public AxtidGetIdPointList axtidGetIdPointList { get; set; } =  new AxtidGetIdPointList();
}
