using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Brivimex.Report;
using System;
using System.Json.Serialization.ISO8601;

namespace Brivimex.Service.Reports.Dto
{
    /// <summary>
    /// Report definition DTO.
    /// </summary>
    [Name("report_definition")]
    public class ReportDefinitionDto
    {
        /// <summary>
        /// Report definition ID uniquely represents a report definition.
        /// </summary>
        [JsonProperty(PropertyName = "id"), JsonRequired]
        public string ID { get; set; }

        /// <summary>
        /// Timestamp of when the report definition was created.
        /// </summary>
        [JsonProperty(PropertyName = "created_at")]
        [JsonConverter(typeof(DateTimeOffsetWithMillisecondsConverter))]
        public DateTimeOffset CreatedAt { get; set; }

        /// <summary>
        /// User creating the report defintion.
        /// </summary>
        [JsonProperty(PropertyName = "created_by"), JsonRequired]
        public EntityNameTitle CreatedBy { get; set; }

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
        /// Categories and parts the report is related to.
        /// </summary>
        [JsonProperty(PropertyName = "categories"), JsonRequired]
        public LocalizedCategoriesSet Categories { get; set; }

        /// <summary>
        /// Which parameters pass to the report template as provided from external source (limit by JSON schema).
        ///
        /// The parameters are defined later on the report generation (report_definitions_get params_schema may be used to
        /// check for a format of the parameters.
        /// </summary>
        [JsonProperty(PropertyName = "parameters")]
        public JObject Parameters { get; set; } = null;

        /// <summary>
        /// Parameters schema (check report_templates_get).
        /// </summary>
        [JsonProperty(PropertyName = "parameters_schema")]
        public JObject ParametersSchema { get; set; } = null;

        /// <summary>
        /// Describes full report output parameters.
        /// </summary>
        [JsonProperty(PropertyName = "output_parameters"), JsonRequired]
        public ReportOutputParametersDto OutputParameters { get; set; } = new ReportOutputParametersDto();
    }
}
