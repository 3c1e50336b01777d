/*
 * Holds a localized title, description and list of data items that verbalize an event, and stores
 * them inside a JObject under one reserved key. EventDataGet and EventDataSet read and write that
 * key, so an object can carry this data beside its other fields.
 */
using System;
using System.Collections.Generic;
using System.Json.Serialization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Brivimex.Data;

namespace Brivimex.Event.Verbalized
{
    public class EventData
        : IEquatable<EventData>,
          ICloneable
    {
        /// <summary>
        /// Also the JSON name PayloadWithEventData uses, so both places share one key.
        /// </summary>
        public const string ElementName = "@event_data";

        [JsonProperty(PropertyName = "title")]
        public LocalizedString Title { get; set; } = new LocalizedString();

        [JsonProperty(PropertyName = "description")]
        public LocalizedString Description { get; set; } = new LocalizedString();

        [JsonProperty(PropertyName = "items")]
        public List<DataItem> Items { get; set; } = new List<DataItem>();

        public bool Equals(EventData other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Items are compared element by element, so two distinct lists
            // holding equal items in the same order are equal.
            return !other.IsNull() &&
                Equals(Title, other.Title) &&
                Equals(Description, other.Description) &&
                Enumerator.SequenceEqual(Items, other.Items);
        }

        public override bool Equals(object obj) => obj is EventData other && Equals(other);

        /// <summary>
        /// Hashes the same three members Equals compares, the items through their stable sequence
        /// hash.
        /// </summary>
        public override int GetHashCode() =>
            HashCodeStable.Builder
                .With(Title)
                .With(Description)
                .With(Items.GetHashCodeStable());

        /// <summary>
        /// Each item is cloned on its own, so the copy shares no items with the source; a null
        /// Items list stays null.
        /// </summary>
        public EventData Clone() => new EventData
        {
            Title = Title?.Clone(),
            Description = Description?.Clone(),
            Items = Items?.Select(item => item.Clone()).ToList()
        };

        object ICloneable.Clone() => Clone();
    }

    public static class Xtensions
    {
        /// <summary>
        /// Returns null when the key is absent, not an empty EventData.
        /// </summary>
        public static EventData EventDataGet(this JObject @this) =>
            @this.ContainsKey(EventData.ElementName)
                ? @this[EventData.ElementName].FromJson<EventData>()
                : default;

        /// <summary>
        /// A null value removes the key, so setting null and then reading gives null again.
        /// </summary>
        public static void EventDataSet(this JObject @this, EventData value)
        {
            if (value.IsNotNull()) @this[EventData.ElementName] = value.ToJson();
            else @this.Remove(EventData.ElementName);
        }
    }
}
