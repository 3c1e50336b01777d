/*
 * Holds a photo body as a JSON string on top of the DtoQl<PhotoDtoQl> base.
 */
using Newtonsoft.Json;

using Brivimex.Segment.Service.Storage.DtoQl;

namespace Brivimex.Segment.Service.Storage.Subject.DtoQl
{
    public class PhotoDtoQl : Brivimex.Segment.Service.Storage.DtoQl.DtoQl<PhotoDtoQl>
    {
        /// <summary>
        /// A string here, where PhotoDto uses bytes.
        /// </summary>
        [JsonProperty(PropertyName = "body")]
        public string Body { get; set; }

        public PhotoDtoQl(): base()
        {
        }
    }
}
