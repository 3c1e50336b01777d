/*
 * Holds the extra metadata that each schema item serializes under its "$prs-meta" key: input type,
 * order, a list of groups or one group name, block type and free-form component properties. The
 * DefaultValueHandling settings keep an Undefined input type, an order of 0, null groups and the
 * default block type out of the JSON. ComponentProperties has no such setting.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.UISchema
{
    public class UISchemaBrivimexMetadata
    {
        [JsonProperty(PropertyName = "inputType", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        [DefaultValue(UIControlInputType.Undefined)]
        public UIControlInputType UIControlInputType { get; set; }

        [JsonProperty(PropertyName = "order", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int Order { get; set; }

        [JsonProperty("groups", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        public List<UISchemaGroup> Groups { get; set; }

        [JsonProperty("group", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        public string Group { get; set; }

        [JsonProperty(PropertyName = "blockType", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public UIBlockType BlockType { get; set; }

        [JsonProperty(PropertyName = "componentProps")]
        public JObject ComponentProperties { get; set; }
    }
}
