/*
 * Describes an identifier as JSON. JsonRequired makes reading fail when code or type is missing,
 * while ID, subject, validity interval and data are optional.
 */
using System;
using Newtonsoft.Json;
using NodaTime;

namespace Brivimex.AccessControl
{
    [Name("identifier")]
    public class Identifier
    {
        [JsonProperty(PropertyName = "id")]
        public string ID { get; set; }

        [JsonProperty(PropertyName = "code")]
        [JsonRequired]
        public IdentifierCode Code { get; set; }

        [JsonProperty(PropertyName = "type")]
        [JsonRequired]
        public IdentifierType Type { get; set; }

        [JsonProperty(PropertyName = "subject_id")]
        public string SubjectID { get; set; }

        [JsonProperty(PropertyName = "validity")]
        public LocalDateTimeInterval? Validity { get; set; }

        [JsonProperty(PropertyName = "data")]
        public IdentifierData Data { get; set; }

        /// <summary>
        /// Key is left out of JSON. The getter builds a fresh IdentifierKey from Code and Type, and
        /// the setter writes both parts back in one step.
        /// </summary>
        [JsonIgnore]
        public IdentifierKey Key
        {
            get => new IdentifierKey { Code = Code, Type = Type };

            set
            {
                var (code, type) = (value.Code, value.Type);

                Code = code;
                Type = type;
            }
        }

        #region Constructors

        /// <inheritdoc />
        public Identifier()
        {
        }

        #endregion
    }
}
