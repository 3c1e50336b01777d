/*
 * Describes a named group for builder metadata. Its title equals its name, its block type becomes
 * Titled when Undefined is passed, and all values are fixed at construction.
 */
using Newtonsoft.Json;

namespace Brivimex.UISchema
{
    public class UISchemaGroup
    {
        public UISchemaGroup(string name, UIBlockType blockType = UIBlockType.Undefined)
        {
            Name = name;
            Title = name;
            UIBlockType = blockType == UIBlockType.Undefined ? UIBlockType.Titled : blockType;
        }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; }
        
        [JsonProperty(PropertyName = "title")]
        public string Title { get; }
        
        [JsonProperty(PropertyName = "type")]
        public UIBlockType UIBlockType { get; }
    }
}
