/*
 * Extends the report output parameters with JSON-mapped fields: an optional Ttl span and two
 * flags, HTTPS and authentication, that default to required.
 */
using Newtonsoft.Json;
using System;

namespace Brivimex.Report
{
    public class ReportOutputParametersDto : ReportOutputParameters
    {
        [JsonProperty(PropertyName = "ttl")]
        public TimeSpan? Ttl { get; set; }

        /// <summary>
        /// Both flags start as true, so a payload that omits them keeps the requirement in force.
        /// </summary>
        [JsonProperty(PropertyName = "is_required_https")]
        public bool IsRequiredHttps { get; set; } = true;

        [JsonProperty(PropertyName = "is_required_auth")]
        public bool IsRequiredAuth { get; set; } = true;

        public ReportOutputParametersDto() : base() { }
    }
}
