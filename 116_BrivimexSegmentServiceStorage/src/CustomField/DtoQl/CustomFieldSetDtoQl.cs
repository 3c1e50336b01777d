/*
 * Field-set record built on DtoQl, which takes this class as its own type argument, adding only a
 * title.
 */
using Newtonsoft.Json;

using Brivimex.Segment.Service.Storage.DtoQl;

namespace Brivimex.Segment.Service.Storage.CustomField.DtoQl {
    public class CustomFieldSetDtoQl : DtoQl<CustomFieldSetDtoQl> {
        /// <summary>
        /// Наименование набора полей.
        /// </summary>
        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }
    }
}
