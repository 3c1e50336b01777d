/*
 * Nests a TdcAccessDoor under the JSON key "tdc:AccessDoor", using the token-only or timed form to
 * match the constructor called.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.DoorControlService.commands;

public record AccessDoorRoot 
{
    public AccessDoorRoot(string token)
    {
        tdcAccessDoor = new(token);
    }
    
    public AccessDoorRoot(string token, uint accessTime, uint openTooLongTime, uint preAlarmTime)
    {
        tdcAccessDoor = new(token, accessTime, openTooLongTime, preAlarmTime);
    }
   
    /// <summary>
    /// The empty object from the initializer is replaced by whichever constructor runs.
    /// </summary>
    [JsonPropertyName("tdc:AccessDoor")]
    public TdcAccessDoor tdcAccessDoor { get; set; } = new ();
}
