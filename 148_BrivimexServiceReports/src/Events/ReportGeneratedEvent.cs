using Newtonsoft.Json;
using Brivimex.Event;
using Brivimex.Service.Reports.Dto;

namespace Brivimex.Service.Reports.Events
{
    /// <summary>
    /// Describes that a report has just beed generated.
    /// </summary>
    [Name("report_generated")]
    public class ReportGeneratedEvent : ReportGeneratedDto
    {
        /// <summary>
        /// Adds nothing to the generated data; it exists so the data is published under the event
        /// name "report_generated".
        /// </summary>
        public ReportGeneratedEvent() : base() { }
    }
}
