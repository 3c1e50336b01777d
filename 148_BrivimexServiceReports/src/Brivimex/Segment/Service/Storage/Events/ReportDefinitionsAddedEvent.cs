using Newtonsoft.Json;
using Brivimex.Event;
using Brivimex.Service.Reports.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Events
{
    /// <summary>
    /// Describes that items were added.
    /// </summary>
    [Name("report_definitions_added")]
    public class ReportDefinitionsAddedEvent : EntityItems<ReportDefinitionDto>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReportDefinitionsAddedEvent" /> class.
        /// </summary>
        public ReportDefinitionsAddedEvent() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportDefinitionsAddedEvent" /> class.
        /// </summary>
        public ReportDefinitionsAddedEvent(ReportDefinitionDto item) : base(item) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportDefinitionsAddedEvent" /> class.
        /// </summary>
        public ReportDefinitionsAddedEvent(IEnumerable<ReportDefinitionDto> items) : base(items) { }
    }
}
