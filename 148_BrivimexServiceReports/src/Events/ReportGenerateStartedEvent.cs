using Newtonsoft.Json;
using Brivimex.Event;
using Brivimex.Service.Reports.Dto;

namespace Brivimex.Service.Reports.Events
{
    /// <summary>
    /// Describes that a report is about to be generated.
    /// </summary>
    [Name("report_generate_started")]
    public class ReportGenerateStartedEvent : ReportGenerateDto
    {
        /// <summary>
        /// Job ID.
        /// </summary>
        [JsonProperty(PropertyName = "job_id"), JsonRequired]
        public string JobID { get; set; }

        /// <summary>
        /// Title of report.
        /// </summary>
        [JsonProperty(PropertyName = "title"), JsonRequired]
        public string Title { get; set; }

        /// <summary>
        /// JobID and Title are marked JsonRequired, so both must be set before serializing or
        /// deserializing this event, or Newtonsoft.Json throws.
        /// </summary>
        public ReportGenerateStartedEvent() { }
    }
}
