/*
 * Adds the $schema key to the root schema node; the generator clears it on nested group schemas.
 */
using Newtonsoft.Json;

namespace Brivimex.UISchema
{
    public class UISchemaSpecification : UISchemaItem
    {
        [JsonProperty(PropertyName = "$schema")]
        public string Schema { get; set; } = "https://json-schema.org/draft/2020-12/schema";
    }
}
