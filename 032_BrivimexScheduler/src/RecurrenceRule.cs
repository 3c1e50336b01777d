/*
 * Pairs a recurrence rule string with a local start time, maps them to the JSON names "dtstart"
 * and "rrule", and compares, hashes and copies instances by those two values.
 */
using System;
using static System.Xtensions;
using NodaTime;
using Newtonsoft.Json;

namespace Brivimex.Scheduler
{
    public class RecurrenceRule : IEquatable<RecurrenceRule>, ICloneable
    {
        [JsonProperty(PropertyName = "dtstart")]
        public LocalDateTime StartAt { get; set; } = new LocalDateTime(2018, 1, 1, 0, 0);

        /// <summary>
        /// Deserialization throws when "rrule" is missing.
        /// </summary>
        [JsonRequired]
        [JsonProperty(PropertyName = "rrule")]
        public string Rule { get; set; }

        public bool Equals(RecurrenceRule other)
        {
            if (other.IsNull()) return false;
            if (object.ReferenceEquals(this, other)) return true;
            return this.StartAt == other.StartAt
                && this.Rule == other.Rule;
        }

        /// <summary>
        /// A non-RecurrenceRule argument becomes null through "as" and is rejected by the null
        /// check in Equals.
        /// </summary>
        public override bool Equals(object obj) => this.Equals(obj as RecurrenceRule);

        /// <summary>
        /// Hashes the same two fields Equals compares, so equal rules give equal hashes.
        /// </summary>
        public override int GetHashCode() => (this.StartAt, this.Rule).GetHashCodeStable();

        public RecurrenceRule Clone() => new RecurrenceRule()
        {
            StartAt = this.StartAt,
            Rule = this.Rule
        };
        object ICloneable.Clone() => this.Clone();
    }
}
