/*
 * Defines the JSON schema node serialized with Newtonsoft. UISchemaItem maps to $id, type, items,
 * title, $ref, description, default, $prs-meta, required, definitions and properties, and nests
 * itself through Definitions and Properties. The small parameter classes carry string length and
 * numeric limits for control attributes.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.UISchema
{
    public class UISchemaItemsType
    {
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }
    }

    public class UISchemaStringFieldParameters
    {
        public uint? MaxLength { get; set; }
    }

    public class UISchemaNumberFieldParameters
    {
        public decimal? Max { get; set; }
        public decimal? Min { get; set; }
    }

    public class UISchemaItem
    {
        [JsonProperty(PropertyName = "$id")]
        public string Id { get; set; }
        
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }
        
        [JsonProperty(PropertyName = "items")]
        public UISchemaItemsType Items { get; set; }
        
        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }
        
        [JsonProperty(PropertyName = "$ref")]
        public string Ref { get; set; }
        
        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }
        
        [JsonProperty(PropertyName = "default")]
        public OptionalValue<JToken> Default { get; set; }
        
        [JsonProperty(PropertyName = "$prs-meta")]
        public UISchemaBrivimexMetadata BrivimexMetadata { get; set; }
        
        /// <summary>
        /// These collections start empty rather than null, so the generator adds to Required,
        /// Definitions and Properties without checks; they are null only if someone sets them so.
        /// </summary>
        [JsonProperty(PropertyName = "required")]
        public List<string> Required { get; set; } = new();
        
        [JsonProperty(PropertyName = "definitions")]
        public Dictionary<string, UISchemaItem> Definitions { get; set; } = new();
            
        [JsonProperty(PropertyName = "properties")]
        public Dictionary<string, UISchemaItem> Properties { get; set; } = new();
    }
}
