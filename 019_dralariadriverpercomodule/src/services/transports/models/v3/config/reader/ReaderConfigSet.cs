/*
 * Builds a "set" request for a reader settings record, always writing "reader" as the Set value.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.config.reader
{
    public record struct ReaderConfigSet
    {
        [JsonPropertyName("set")]
        public string Set => "reader";
        
        [JsonPropertyName("reader")]
        public ReaderConfig Reader { get; set; }
    }
}
