/*
 * Argument of custom_fields_types_list, carrying only a Pagination under the pagination JSON key.
 * The parameterless constructor leaves it null.
 */
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.CustomField.Commands
{
    [Name("custom_fields_types_list")]
    public class CustomFieldsTypesListArguments
    {
        public CustomFieldsTypesListArguments() { }
        public CustomFieldsTypesListArguments(Pagination pagination) { Pagination = pagination; }

        [JsonProperty(PropertyName = "pagination")]
        public Pagination Pagination { get; set; }
    }
}
