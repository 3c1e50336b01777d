/*
 * Json.NET model of an access card whose identity, exposed through IIdentifiable, is its code.
 */
using System.Collections.Generic;
using Newtonsoft.Json;


namespace dralaria.driver.rubezh_strazh.api
{
    public class RubezhCard : IIdentifiable
    {
        /// <summary>
        /// Read from Code, so it changes whenever Code changes and is null until Code is set.
        /// </summary>
        public string Uuid => Code;

        [JsonProperty("code", Required = Required.Always)]
        public string Code { get; set; }

        [JsonProperty("privilege", Required = Required.Always)]
        public int Privilege { get; set; }

        [JsonProperty("disposable", Required = Required.Always)]
        public bool Disposable { get; set; }

        [JsonProperty("expire", Required = Required.Always)]
        public long Expire { get; set; }

        /// <summary>
        /// Optional links and extras are left out of serialized output when null instead of being
        /// written as null.
        /// </summary>
        [JsonProperty("user_uuid", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string UserUuid { get; set; }

        [JsonProperty("comment", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Comment { get; set; }

        [JsonProperty("ext_privileges", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> ExtPrivileges { get; set; }
    }
}
