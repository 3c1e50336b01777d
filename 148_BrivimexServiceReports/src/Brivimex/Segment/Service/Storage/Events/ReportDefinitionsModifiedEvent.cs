using Newtonsoft.Json;
using Brivimex.Event;
using Brivimex.Service.Reports.Dto;
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Segment.Service.Storage.Events
{
    /// <summary>
    /// Describes that items were modified.
    /// </summary>
    [Name("report_definitions_modified")]
    public class ReportDefinitionsModifiedEvent : EntityModifications<ReportDefinitionDto>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReportDefinitionsModifiedEvent" /> class.
        /// </summary>
        public ReportDefinitionsModifiedEvent() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportDefinitionsModifiedEvent" /> class.
        /// </summary>
        public ReportDefinitionsModifiedEvent(IEnumerable<ReportDefinitionDto> current, IEnumerable<ReportDefinitionDto> old)
        {
            // Definitions are matched by ID when computing changes, so an ID must stay fixed
            // across a modification or the change shows up as an unrelated removal and addition.
            this.Changes = GetChanges(current, old, x => x.ID).ToList();
        }
    }
}
