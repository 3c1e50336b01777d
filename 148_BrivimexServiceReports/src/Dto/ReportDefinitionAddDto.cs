using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Brivimex.Report;

namespace Brivimex.Service.Reports.Dto
{
    /// <summary>
    /// Report definition addition DTO.
    /// </summary>
    [Name("report_definition_add")]
    public class ReportDefinitionAddDto
    {
        /// <summary>
        /// Template name to generate report from.
        /// </summary>
        [JsonProperty(PropertyName = "template_name"), JsonRequired]
        public string TemplateName { get; set; }

        /// <summary>
        /// Report title.
        /// </summary>
        [JsonProperty(PropertyName = "title"), JsonRequired]
        public string Title { get; set; }

        /// <summary>
        /// Report description.
        /// </summary>
        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        /// <summary>
        /// Which parameters pass to the report template as provided from external source (limit by JSON schema).
        ///
        /// The parameters are defined later on the report generation (report_definitions_get params_schema may be used to
        /// check for a format of the parameters.
        /// </summary>
        [JsonProperty(PropertyName = "parameters")]
        public JObject Parameters { get; set; } = null;

        /// <summary>
        /// Describes full report output parameters.
        /// </summary>
        [JsonProperty(PropertyName = "output_parameters"), JsonRequired]
        public ReportOutputParametersDto OutputParameters { get; set; } = new ReportOutputParametersDto();
    }
}
