using NodaTime;

using Brivimex.Segment.Service.Storage.Identifier.Dto;

using System.Collections.Generic;
using System.Collections.Immutable;

namespace Brivimex.Segment.Service.Storage.Subject.Events
{
    /// <summary>
    /// Represents the <see cref="SubjectIdentifierDto"/> deleted event.
    /// It is used for the synchronization of the subject identifiers within all machines in the distributed system.
    /// </summary>
    [Name("subjects_identifiers_deleted")]
    public class SubjectsIdentifiersDeletedEvent : EntityItems<SubjectIdentifierDto>
    {
        public SubjectsIdentifiersDeletedEvent() : base()
        {
        }

        /// <summary>
        /// Carries the subject to identifier link that was removed.
        /// </summary>
        public SubjectsIdentifiersDeletedEvent(SubjectIdentifierDto item) : base(item)
        {
        }

        /// <summary>
        /// Several identifiers removed in one operation travel as one event.
        /// </summary>
        public SubjectsIdentifiersDeletedEvent(IEnumerable<SubjectIdentifierDto> items) : base(items)
        {
        }
    }
}
