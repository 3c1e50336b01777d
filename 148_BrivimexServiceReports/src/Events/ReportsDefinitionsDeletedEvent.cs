using Newtonsoft.Json;
using Brivimex.Event;
using Brivimex.Service.Reports.Dto;
using System.Collections.Generic;

namespace Brivimex.Service.Reports.Events
{
    /// <summary>
    /// Describes that one or more report definitions were deleted.
    /// </summary>
    [Name("report_definitions_deleted")]
    public class ReportsDefinitionsDeletedEvent : EntityItems<ReportDefinitionDto>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReportsDefinitionsDeletedEvent" /> class.
        /// </summary>
        public ReportsDefinitionsDeletedEvent() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportsDefinitionsDeletedEvent" /> class.
        /// </summary>
        public ReportsDefinitionsDeletedEvent(ReportDefinitionDto item) : base(item) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportsDefinitionsDeletedEvent" /> class.
        /// </summary>
        public ReportsDefinitionsDeletedEvent(IEnumerable<ReportDefinitionDto> items) : base(items) { }
    }
}
