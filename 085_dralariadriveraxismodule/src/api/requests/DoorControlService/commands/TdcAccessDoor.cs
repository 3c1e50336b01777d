/*
 * Serializable body of an access-door command. It holds the door token and, in the timed form,
 * three durations written as ISO 8601 text.
 */
using System.Text.Json.Serialization;
using dralaria.driver.axis.module.api.requests.interfaces;

namespace dralaria.driver.axis.module.api.requests.DoorControlService.commands;


    public record TdcAccessDoor
    {
        public TdcAccessDoor()
        {
        }
        public  TdcAccessDoor(string token)
        {
            Token = token;
        }
        public  TdcAccessDoor(string token, uint accessTime, uint openTooLongTime, uint preAlarmTime)
        {
            Token = token;
            // Seconds become duration text, so 30 gives "PT30S" and 0 gives "PT0S".
            AccessTime = $"PT{accessTime}S";
            OpenTooLongTime = $"PT{openTooLongTime}S";
            PreAlarmTime = $"PT{preAlarmTime}S";
        }
        
        [JsonPropertyName("Token")]
        public string Token { get; set; } = string.Empty; 
        
        
        /// <summary>
        /// The other two constructors leave these three values null, so WhenWritingNull drops their
        /// keys from the JSON, while Token is always written.
        /// </summary>
        [JsonPropertyName("AccessTime")]
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public string AccessTime { get; set; }
        
        [JsonPropertyName("OpenTooLongTime")]
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public string OpenTooLongTime { get; set; }
        
        [JsonPropertyName("PreAlarmTime")]
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public string PreAlarmTime { get; set; }
    }
