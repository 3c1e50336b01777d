using Newtonsoft.Json;
using Brivimex.Event;
using Brivimex.Service.Reports.Dto;
using System.Collections.Generic;

namespace Brivimex.Service.Reports.Events
{
    /// <summary>
    /// Describes that one or more reports were deleted.
    /// </summary>
    [Name("reports_deleted")]
    public class ReportsDeletedEvent : EntityItems<ReportDto>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReportsDeletedEvent" /> class.
        /// </summary>
        public ReportsDeletedEvent() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportsDeletedEvent" /> class.
        /// </summary>
        public ReportsDeletedEvent(ReportDto item) : base(item) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportsDeletedEvent" /> class.
        /// </summary>
        public ReportsDeletedEvent(IEnumerable<ReportDto> items) : base(items) { }
    }
}
