using NodaTime;

using Newtonsoft.Json;

using Brivimex.Segment.Service.Storage.Subject.Dto;

using System.Collections.Generic;
using System.Collections.Immutable;

namespace Brivimex.Segment.Service.Storage.Subject.Events
{
    /// <summary>
    /// Represents the <see cref="SubjectDto"/> deleted event.
    /// It is used for the synchronization of the subjects within all machines in the distributed system.
    /// </summary>
    [Name("subjects_deleted")]
    public class SubjectsDeletedEvent : EntityItems<SubjectDto>
    {
        public SubjectsDeletedEvent() : base()
        {
        }

        /// <summary>
        /// The removed subject travels in full, so receivers can match it by its data.
        /// </summary>
        public SubjectsDeletedEvent(SubjectDto item) : base(item)
        {
        }

        /// <summary>
        /// A batch deletion becomes one event rather than one per subject.
        /// </summary>
        public SubjectsDeletedEvent(IEnumerable<SubjectDto> items) : base(items)
        {
        }
    }
}
