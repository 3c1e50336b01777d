using NodaTime;

using Brivimex.Segment.Service.Storage.Subject.Dto;

using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Segment.Service.Storage.Subject.Events
{
    /// <summary>
    /// Represents the <see cref="SubjectDto"/> modified event.
    /// It is used for the synchronization of the subjects within all machines in the distributed system.
    /// </summary>
    [Name("subjects_modified")]
    public class SubjectsModifiedEvent : EntityModifications<SubjectDto>
    {
        /// <summary>
        /// Parameterless so that a deserializer can rebuild the event from its name and payload.
        /// </summary>
        public SubjectsModifiedEvent() : base()
        {
        }

        /// <summary>
        /// Old and current snapshots are paired by subject Id, so both lists need the same Ids for
        /// each change to have a before and after.
        /// </summary>
        public SubjectsModifiedEvent(IEnumerable<SubjectDto> current, IEnumerable<SubjectDto> old) : base()
        {
            // ToList materializes the pairing now, so later changes to the input sequences do not
            // alter the event.
            this.Changes = GetChanges(current, old, x => x.Id).ToList();
        }
    }
}
