/*
 * Defines both the JSON body sent to fetch events and the shape of the reply. FetchEventsRoot
 * wraps an AxlogFetchEvents under the axlog:FetchEvents key, which carries the limit and the sort
 * order. FetchEventsResponse receives a list of AxisEvent records, each holding KeyValue entries,
 * plus a More flag.
 */
using System.Text.Json.Serialization;
using System;
using System.Collections.Generic;

namespace dralaria.driver.axis.module.api.requests.EventLoggerService
{

    public record AxlogFetchEvents
    {
        [JsonPropertyName("Limit")]
        public int Limit { get; set; }
        [JsonPropertyName("Descending")]
        public bool Descending { get; set; } = true;

        public AxlogFetchEvents(int limit, bool descending)
        {
            Limit = limit;
            Descending = descending;
        }
    }

    public record FetchEventsRoot
    {
        [JsonPropertyName("axlog:FetchEvents")]
        public AxlogFetchEvents axlogFetchEvents { get; set; }

        /// <summary>
        /// The default limit here is 0, but FetchEvents passes its own Limit and Descending, so its
        /// default of 1 applies on that path.
        /// </summary>
        public FetchEventsRoot(int limit = 0, bool descending = true)
        {
            axlogFetchEvents = new AxlogFetchEvents(limit, descending);
        }
    }

    public record AxisEvent
    {
        [JsonPropertyName("rowid")]
        public int RowID { get; set; }
        [JsonPropertyName("token")]
        public string Token { get; set; }
        [JsonPropertyName("UUID")]
        public string UUID { get; set; }
        [JsonPropertyName("UtcTime")]
        public DateTime UtcTime { get; set; }
        [JsonPropertyName("KeyValues")]
        public List<KeyValue> KeyValues { get; set; }
        [JsonPropertyName("Tags")]
        public List<object> Tags { get; set; }

        /// <summary>
        /// Empty strings and lists keep these fields non-null when the reply omits them.
        /// </summary>
        public AxisEvent()
        {
            Token = string.Empty;
            UUID = string.Empty;
            KeyValues = new List<KeyValue>();
            Tags = new List<object>();
        }
    }

    public record KeyValue
    {
        public string Key { get; set; }
        public string Value { get; set; }
        public List<string> Tags { get; set; }

        public KeyValue()
        {
            Key = string.Empty;
            Value = string.Empty;
            Tags = new List<string>();
        }
    }

    public class FetchEventsResponse
    {
        /// <summary>
        /// The reply key Event fills Events; More has no attribute, so it binds by its own name.
        /// </summary>
        [JsonPropertyName("Event")]
        public List<AxisEvent> Events { get; set; } = new List<AxisEvent> { };
        public bool More { get; set; } = false;
    }
}
