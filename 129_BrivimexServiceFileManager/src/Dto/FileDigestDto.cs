/*
 * Reduced file record, serialized under the name file, that FilesDownloadedEvent carries. It
 * shares name, description, registered_by, url, categories and metadata with FileDto, but it has
 * no path, expiry, traits or correlation data. Json.NET rejects it unless name, registered_by, url
 * and metadata are present and non-null.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System.Json.Serialization.ISO8601;

namespace Brivimex.Service.FileManager.Dto
{
    [Name("file")]
    public class FileDigestDto
    {
        [JsonProperty(PropertyName = "name", Required = Required.Always)]
        public String Name
        {
            get; set;
        }

        [JsonProperty(PropertyName = "description")]
        public String Description
        {
            get; set;
        }



        [JsonProperty(PropertyName = "registered_by", Required = Required.Always)]
        public EntityNameTitle RegisteredBy
        {
            get; set;
        }



        [JsonProperty(PropertyName = "url", Required = Required.Always)]
        public String Url
        {
            get; set;
        }



        [JsonProperty(PropertyName = "categories")]
        public LocalizedCategoriesSet Categories
        {
            get; set;
        }



        [JsonProperty(PropertyName = "metadata", Required = Required.Always)]
        public FileMetadata Metadata
        {
            get; set;
        }
    }
}
