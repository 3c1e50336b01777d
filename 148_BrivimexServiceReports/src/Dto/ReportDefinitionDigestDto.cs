using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Json.Serialization.ISO8601;

namespace Brivimex.Service.Reports.Dto
{
    /// <summary>
    /// Report definition DTO (including only metadata, not full object).
    /// </summary>
    [Name("report_definition")]
    public class ReportDefinitionDigestDto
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
        [JsonProperty(PropertyName = "description", Required = Required.AllowNull)]
        public string Description { get; set; }

        /// <summary>
        /// Categories and parts the report is related to.
        /// </summary>
        [JsonProperty(PropertyName = "categories"), JsonRequired]
        public LocalizedCategoriesSet Categories { get; set; }
    }
}
