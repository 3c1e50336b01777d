/*
 * Base request contract: a Service name plus a Content object, both kept out of JSON.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.interfaces;

public interface IAxisBaseRequest
{
    [JsonIgnore]
    string Service { get; }

    [JsonIgnore]
    object Content { get; }
}
