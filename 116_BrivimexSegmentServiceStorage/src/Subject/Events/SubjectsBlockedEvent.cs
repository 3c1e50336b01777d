using NodaTime;

using Newtonsoft.Json;

using Brivimex.Segment.Service.Storage.Subject.Dto;

using System.Collections.Generic;
using System.Collections.Immutable;

namespace Brivimex.Segment.Service.Storage.Subject.Events
{
    /// <summary>
    /// Represents the <see cref="SubjectDto"/> blocked event.
    /// It is used for the synchronization of the subjects within all machines in the distributed system.
    /// </summary>
    [Name("subjects_blocked")]
    public class SubjectsBlockedEvent : EntityItems<SubjectDto>
    {
        public SubjectsBlockedEvent() : base()
        {
        }

        /// <summary>
        /// Creates an event with no subjects but a reason, for callers that add items afterwards.
        /// </summary>
        public SubjectsBlockedEvent(string reason) : base()
        {
            this.Reason = reason;
        }

        public SubjectsBlockedEvent(SubjectDto item, string reason) : base(item)
        {
            this.Reason = reason;
        }

        /// <summary>
        /// The same reason applies to every subject in the batch.
        /// </summary>
        public SubjectsBlockedEvent(IEnumerable<SubjectDto> items, string reason) : base(items)
        {
            this.Reason = reason;
        }

        /// <summary>
        /// Serialized as "reason"; it may be null when the parameterless constructor is used.
        /// </summary>
        [JsonProperty(PropertyName = "reason")]
        public string Reason { get; set; }
    }
}
