using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Schema;
using Brivimex.Report;
using System.Json.Serialization.ISO8601;

namespace Brivimex.Service.Reports.Dto
{
    /// <summary>
    /// Report definition DTO.
    /// </summary>
    [Name("report_definition_mutation")]
    public class ReportDefinitionMutationDto
    {
        /// <summary>
        /// Report definition ID uniquely represents a report definition.
        /// </summary>
        [JsonProperty(PropertyName = "id"), JsonRequired]
        public string ID { get; set; }

        /// <summary>
        /// Report title.
        /// </summary>
        [JsonProperty(PropertyName = "title")]
        public OptionalValue<string> Title { get; set; }

        /// <summary>
        /// Report description.
        /// </summary>
        [JsonProperty(PropertyName = "description")]
        public OptionalValue<string> Description { get; set; }

        /// <summary>
        /// Which parameters pass to the report template as provided from external source (limit by JSON schema).
        ///
        /// The parameters are defined later on the report generation (report_definitions_get params_schema may be used to
        /// check for a format of the parameters.
        /// </summary>
        [JsonProperty(PropertyName = "parameters")]
        public OptionalValue<JObject> Parameters { get; set; }

        /// <summary>
        /// Describes full report output parameters.
        /// </summary>
        [JsonProperty(PropertyName = "output_parameters")]
        public OptionalValue<ReportOutputParametersDto> OutputParameters { get; set; }
    }
}
