/*
 * Subscription body whose parameterless constructor sends * for both event types and object types
 * and turns on server states.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.apacs.module.models.requests;

public record SubscribeToNativeSdkRequest
{
    [JsonPropertyName("eventTypes")] public string EventTypes { get; set; }
    
    [JsonPropertyName("objTypes")] public string ObjTypes { get; set; }

    [JsonPropertyName("srvStates")] public bool SrvStates { get; set; }

    [JsonPropertyName("srvStates_stillOnline")] public bool SrvStatesStillOnline { get; set; }

    [JsonPropertyName("localEventBuffer")] public int LocalEventBuffer { get; set; }

    public SubscribeToNativeSdkRequest()
    {
        EventTypes = "*";
        ObjTypes = "*";
        // Server states are on, still-online reports are off, and the local event buffer is set to
        // 1000.
        SrvStates = true;
        SrvStatesStillOnline = false;
        LocalEventBuffer = 1000;
    }
}
