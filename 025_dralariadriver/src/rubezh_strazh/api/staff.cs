/*
 * Json.NET models for a staff record and its dated links to access profiles. Optional fields use
 * Ignore handling, so absent or default values are left out of serialized requests.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace dralaria.driver.rubezh_strazh.api
{
    public class StaffAccessProfile
    {
        [JsonProperty("uuid", Required = Required.Always)]
        public string Uuid { get; set; }

        /// <summary>
        /// With DefaultValueHandling.Ignore, a From or To of zero is omitted on write, and a
        /// missing one reads back as 0.
        /// </summary>
        [JsonProperty("from", Required = Required.Default, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public long From { get; set; }

        [JsonProperty("to", Required = Required.Default, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public long To { get; set; }
    }

    public class Staff : IIdentifiable

    {
        [JsonProperty("uuid", Required = Required.Always)]
        public string Uuid { get; set; }

        /// <summary>
        /// Required fields start non-null, a single space for the names and an empty string for the
        /// access point, so a record built in code still meets Required.Always when serialized.
        /// </summary>
        [JsonProperty("surname", Required = Required.Always)]
        public string Surname { get; set; } = " ";

        [JsonProperty("name", Required = Required.Always)]
        public string Name { get; set; } = " ";

        [JsonProperty("second_name", Required = Required.Default, DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public string SecondName { get; set; }

        [JsonProperty("access_point", Required = Required.Always)]
        public string AccessPoint { get; set; } = "";

        [JsonProperty("cards", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> Cards { get; set; }

        /// <summary>
        /// A single-profile field kept beside the AccessProfiles list; each is sent only when
        /// non-null.
        /// </summary>
        [JsonProperty("access_profile", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AccessProfile { get; set; }

        [JsonProperty("access_profiles", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<StaffAccessProfile> AccessProfiles { get; set; }

        [JsonProperty("pin", Required = Required.Default, DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public string PIN { get; set; }
    }
}
