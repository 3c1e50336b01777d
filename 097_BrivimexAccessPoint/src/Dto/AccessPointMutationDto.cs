using JetBrains.Annotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.AccessPoint.Dto
{
    /// <summary>
    /// Zmiany do wykonania na urządzeniu.
    /// </summary>
    [PublicAPI]
    public class AccessPointMutationDto
    {
        /// <summary>
        /// Nazwa wyświetlana punktu przejścia.
        /// </summary>
        [JsonProperty(PropertyName = "title")]
        public OptionalValue<string> Title { get; set; }

        /// <summary>
        /// Opis punktu przejścia.
        /// </summary>
        [JsonProperty(PropertyName = "description")]
        public OptionalValue<string> Description { get; set; }

        /// <summary>
        /// Stan aktywności punktu przejścia.
        /// </summary>
        [JsonProperty(PropertyName = "enabled")]
        public OptionalValue<bool> Enabled { get; set; }
        
        /// <summary>
        /// Pomocnicze dane punktu przejścia wewnętrznego usługodawcy
        /// </summary>
        [JsonProperty(PropertyName = "correlation_data")]
        public OptionalValue<JToken> CorrelationData { get; set; }

        /// <summary>
        /// Ustawienia urządzenia
        /// </summary>
        [JsonProperty(PropertyName = "configuration")]
        public OptionalValue<JObject> Configuration { get; set; }
    }
}
