using NodaTime;

using Brivimex.Segment.Service.Storage.Subject.Dto;

using System.Collections.Generic;
using System.Collections.Immutable;

namespace Brivimex.Segment.Service.Storage.Subject.Events
{
    /// <summary>
    /// Represents the <see cref="SubjectDto"/> added event.
    /// It is used for the synchronization of the subjects within all machines in the distributed system.
    /// </summary>
    [Name("subjects_added")]
    public class SubjectsAddedEvent : EntityItems<SubjectDto>
    {
        /// <summary>
        /// Parameterless so that a deserializer can rebuild the event.
        /// </summary>
        public SubjectsAddedEvent() : base()
        {
        }

        public SubjectsAddedEvent(SubjectDto item) : base(item)
        {
        }

        /// <summary>
        /// A batch becomes one event, so every receiving machine applies the whole set from a
        /// single message.
        /// </summary>
        public SubjectsAddedEvent(IEnumerable<SubjectDto> items) : base(items)
        {
        }
    }
}
