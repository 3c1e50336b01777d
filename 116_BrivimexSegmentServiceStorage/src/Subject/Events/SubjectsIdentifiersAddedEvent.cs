using NodaTime;

using Brivimex.Segment.Service.Storage.Identifier.Dto;

using System.Collections.Generic;
using System.Collections.Immutable;

namespace Brivimex.Segment.Service.Storage.Subject.Events
{
    /// <summary>
    /// Represents the <see cref="SubjectIdentifierDto"/> added event.
    /// It is used for the synchronization of the subject identifiers within all machines in the distributed system.
    /// </summary>
    [Name("subjects_identifiers_added")]
    public class SubjectsIdentifiersAddedEvent : EntityItems<SubjectIdentifierDto>
    {
        public SubjectsIdentifiersAddedEvent() : base()
        {
        }

        /// <summary>
        /// Carries the subject to identifier link, not a whole subject.
        /// </summary>
        public SubjectsIdentifiersAddedEvent(SubjectIdentifierDto item) : base(item)
        {
        }

        /// <summary>
        /// Several identifiers added in one operation travel as one event.
        /// </summary>
        public SubjectsIdentifiersAddedEvent(IEnumerable<SubjectIdentifierDto> items) : base(items)
        {
        }
    }
}
