/*
 * Declares the events for added, deleted and modified worktime modifications. Added and deleted
 * events carry full WorktimeModificationDto items through EntityItems. The modified event builds a
 * change set through EntityModifications, in the same way as the modify response, and its event
 * names use past-tense forms separate from the command names.
 */
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.WorktimeModification.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.WorktimeModification.Events
{
    [Name("worktime_modifications_added")]
    public class WorktimeModificationsAddedEvent : EntityItems<WorktimeModificationDto>
    {
        public WorktimeModificationsAddedEvent() { }

        public WorktimeModificationsAddedEvent(WorktimeModificationDto item) : base(item) { }

        public WorktimeModificationsAddedEvent(IEnumerable<WorktimeModificationDto> items) : base(items) { }
    }

    [Name("worktime_modifications_deleted")]
    public class WorktimeModificationsDeletedEvent : EntityItems<WorktimeModificationDto>
    {
        public WorktimeModificationsDeletedEvent() { }

        public WorktimeModificationsDeletedEvent(WorktimeModificationDto item) : base(item) { }

        public WorktimeModificationsDeletedEvent(IEnumerable<WorktimeModificationDto> items) : base(items) { }
    }

    [Name("worktime_modifications_modified")]
    public class WorktimeModificationsModifiedEvent : EntityModifications<WorktimeModificationDto>
    {
        public WorktimeModificationsModifiedEvent() { }

        /// <summary>
        /// As in the modify response, GetChanges receives Id as the key for relating current and
        /// old records, and its result is stored as a list in Changes.
        /// </summary>
        public WorktimeModificationsModifiedEvent(IEnumerable<WorktimeModificationDto> current, IEnumerable<WorktimeModificationDto> old)
        {
            Changes = GetChanges(current, old, x => x.Id).ToList();
        }
    }
}
